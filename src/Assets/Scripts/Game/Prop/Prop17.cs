/*
 * A prop the head can touch. On contact it leaves the prop list, loses its collider and plays
 * "zoomout". It then starts the countdown panel's HP lock at the head position, spawns _eyeRs at
 * its own position and plays a drip sound. PlayOther destroys the prop with zero delay.
 */
using UnityEngine;

using CALNELIA.Audio;

public class Prop17 : PropBase<Prop17>
{
    public Transform _eyeRs;

    //audio
    private AudioGameManager _audioMng;
    private AudioDatas _audioData;
    private mAudio _audio_drip;

    void Start()
    {
        _audioMng = ControllerSingleton<AudioGameManager>.Instance;
        _audioData = ManageTemplate<AudioDatas>.Instance;
        // The drip sound is attached to the audio manager's GameObject rather than this prop, and
        // it is registered there with AddAudioList after playing.
        _audio_drip = new mAudio(_audioMng.gameObject, false, _audioData.DripBomb);

        new mAudio(this.gameObject, false, _audioData.PropDrop).Play();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger")
        {
            CameraShake();
            DeleteInList(this.gameObject);
            DestroyCollider(this.gameObject.GetComponent<PolygonCollider2D>());
            this.gameObject.GetComponent<Animator>().SetTrigger("zoomout");
            ControllerSingleton<CountdownPanel>.Instance.mHPLockStart(other.transform.position);

            Instantiate(_eyeRs, this.transform.position, Quaternion.identity);

            _audio_drip.Play();
            _audioMng.AddAudioList(_audio_drip);
        }
    }

    public void PlayOther()
    {
        Event_Destroy(0f);
    }
}
