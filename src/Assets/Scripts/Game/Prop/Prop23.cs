/*
 * A one-shot pickup. When the player head touches it, it leaves the prop list, loses its collider,
 * spawns a blue arrow prefab and plays a zoom-in animation. PlayOther then ends it with no delay.
 */
using UnityEngine;


public class Prop23:PropBase<Prop23>
{
    private GameObject _arrow;
    private Animator _ani;
    private AudioGameManager _audioMng;
    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio_start;
    void Awake()
    {
        // The arrow prefab is loaded when the object wakes, so a pickup can spawn it without
        // delay.
        _arrow = Resources.Load<GameObject>("Prefabs/Props/Props/z_prop23_blueArrow");
        _ani = gameObject.GetComponent<Animator>();
        _audioMng = ControllerSingleton<AudioGameManager>.Instance;
        _audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        // The sound is hosted on the audio manager's object and played once on spawn and again on
        // pickup.
        _audio_start = new CALNELIA.Audio.mAudio(_audioMng.gameObject, false, _audioData.PropDrop);
        _audio_start.Play();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger")
        {
            DeleteInList(gameObject);
            // Removing the collider makes sure the pickup fires only once.
            DestroyCollider<CircleCollider2D>(GetComponent<CircleCollider2D>());
            Instantiate(_arrow);
            _ani.SetTrigger("zoomin");
            _audio_start.Play();
            _audioMng.AddAudioList(_audio_start);
        }
    }
    public void PlayOther()
    {
        Event_Destroy(0);
    }
}
