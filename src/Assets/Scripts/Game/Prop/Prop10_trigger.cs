/*
 * A falling collectible that moves down by _speed local units each frame until contact. Player
 * head contact awards _score, and wall contact awards a quarter of it. Both stop movement, remove
 * the parent from the list, play die, and destroy the parent after 1 second.
 */
using UnityEngine;

public class Prop10_trigger : PropBase<Prop10_trigger> {

    public float _speed = .1f;
    public int _score = 25;
    private bool _isTrigger;

    private AudioChuzzleManager _audioMng;

    void Awake() {
        this._isTrigger = false;

        this._audioMng = ControllerSingleton<AudioChuzzleManager>.Instance;
        this._audioMng.Play(AudioChuzzleManager.ID.Drop, true);
        this._audioMng.Play(AudioChuzzleManager.ID.Move, true);
    }

    void Update() {
        if (ControllerSingleton<GameMain>.Instance.mPause) {
            return;
        }
        if (this._isTrigger) {
            return;
        }

        // The step is per frame: at 60 fps the default 0.1 means 6 units per second.
        transform.localPosition = new Vector2(transform.localPosition.x, transform.localPosition.y - this._speed);
    }

    void OnTriggerEnter2D(Collider2D other) {

        if (other.tag == "PlayerHeadTrigger") {
            this._isTrigger = true;
            this.CameraShake();
            this.DeleteInList(transform.parent.gameObject);
            gameObject.GetComponent<Animator>().SetTrigger("die");
            this.DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());
            this.PopupScore(transform.position, this._score);
            this.SetScore(1, this._score);
            this.Event_Destroy(transform.parent.gameObject, 1f);
        } else if (other.tag == "WallCollider") {
            this._isTrigger = true;
            this.CameraShake();
            this.DeleteInList(transform.parent.gameObject);
            gameObject.GetComponent<Animator>().SetTrigger("die");
            this.DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());
            // Integer division: the default 25 / 4 gives 6.
            this.PopupScore(transform.position, this._score / 4);
            this.SetScore(1, this._score / 4);
            this.Event_Destroy(transform.parent.gameObject, 1f);
        } else {
            // Any other tag leaves _isTrigger false, so the prop keeps falling.
            return;
        }

        this._audioMng.Play(AudioChuzzleManager.ID.Die, true);
        this._audioMng.Play(AudioChuzzleManager.ID.Move, false);
    }
}
