/*
 * A sponge pickup. On player head contact it leaves the list, loses its collider, spawns the
 * _arrow prefab, and plays zoomin with the sponge sound. PlayOther then destroys it at once.
 */
using UnityEngine;

public class Prop11 : PropBase<Prop11> {
    public GameObject _arrow;
    public Animator _ani;

    private AudioGameManager _audioMng;
    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio_start;

    void Start() {
        this._audioMng = ControllerSingleton<AudioGameManager>.Instance;
        this._audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        // Created on the audio manager's object and registered there after it plays, while the
        // drop sound below plays on this object.
        this._audio_start = new CALNELIA.Audio.mAudio(this._audioMng.gameObject, false, this._audioData.Sponge, false);

        new CALNELIA.Audio.mAudio(this.gameObject, false, this._audioData.PropDrop, false).Play();
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "PlayerHeadTrigger") {
            this.DeleteInList(gameObject);
            this.DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());
            // Spawned with the prefab's own position and rotation and with no parent.
            Instantiate<GameObject>(this._arrow);
            this._ani.SetTrigger("zoomin");

            this._audio_start.Play();
            this._audioMng.AddAudioList(this._audio_start);
        }
    }

    public void PlayOther() {
        this.Event_Destroy(0f);
    }
}
