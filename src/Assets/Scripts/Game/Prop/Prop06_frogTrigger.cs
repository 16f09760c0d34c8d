/*
 * A scoring collider on a frog. Touching the player's head or body awards the full gold amount and
 * one body segment. Touching a wall awards a quarter of the gold and no body. Both paths remove
 * the parent from the list, drop this collider, and set die on the parent's animator.
 */
using UnityEngine;

public class Prop06_frogTrigger : PropBase<Prop06_frogTrigger> {

    public int _increaseGoldNumber = 40;
    public int _increaseScore = 1;
    public int _increaseBody = 1;

    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio;

    void Start() {
        this._audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        this._audio = new CALNELIA.Audio.mAudio(this.gameObject, false, this._audioData.PropDie, false);
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "PlayerHeadTrigger" || other.tag == "PlayerBody") {
            this.PopupScore(transform.position, this._increaseGoldNumber);
            this.SetScore(this._increaseScore, this._increaseGoldNumber);
            this.AddSnakeBody(this._increaseBody);
            // The list entry is the parent object, not this trigger child.
            this.DeleteInList(transform.parent.gameObject);
            this.DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());
            transform.GetComponentInParent<Animator>().SetTrigger("die");
        } else if (other.tag == "WallCollider") {
            // Integer division: 40 / 4 gives 10, and any value below 4 gives 0.
            this.PopupScore(transform.position, this._increaseGoldNumber / 4);
            this.SetScore(this._increaseScore, this._increaseGoldNumber / 4);
            this.DeleteInList(transform.parent.gameObject);
            this.DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());
            transform.GetComponentInParent<Animator>().SetTrigger("die");
        } else {
            // Any other tag returns early, so the die sound plays only in the two handled cases.
            return;
        }

        this._audio.Play();
    }
}
