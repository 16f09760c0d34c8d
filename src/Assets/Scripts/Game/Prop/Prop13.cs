/*
 * On player head contact it spawns _gridFloors at the origin, removes _ob from the list, plays the
 * state animation, and switches the music with SetMusic(3, true). Event_Delete later destroys _ob.
 */
using UnityEngine;

public class Prop13 : PropBase<Prop13> {
    public Transform _gridFloors;
    public GameObject _ob;

    private MusicManager _music;

    private CALNELIA.Audio.AudioDatas _audioData;

    void Awake() {
        this._music = ManageTemplate<MusicManager>.Instance;

        this._audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;

        new CALNELIA.Audio.mAudio(this.gameObject, false, this._audioData.PropDrop, false).Play();
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "PlayerHeadTrigger") {
            Instantiate(this._gridFloors, Vector3.zero, Quaternion.identity);
            this.CameraShake();
            // The list entry removed is _ob, which Event_Delete also destroys, not necessarily
            // this object.
            this.DeleteInList(this._ob);
            this.DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());
            gameObject.GetComponent<Animator>().SetTrigger("state");

            this._music.SetMusic(3, true);
        }
    }

    void Event_Delete() {
        Destroy(this._ob);
    }
}
