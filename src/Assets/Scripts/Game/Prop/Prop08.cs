/*
 * A prop that spirals outward in a growing square. It moves _speed per frame and turns at corners
 * that get wider each time. Each turn takes 10 from the starting score of 200, and hitting the
 * player head or a wall awards whatever remains. Movement stops while the game is paused and after
 * contact. Sounds go through AudioChuzzleManager by ID.
 */
using UnityEngine;

public class Prop08 : PropBase<Prop08> {

    /// <summary>
    /// This is a distance per frame, not per second, so the actual speed depends on frame rate.
    /// </summary>
    public float _speed = .1f;
    public float _increase = .6f;

    private float _counter;

    private CALNELIA.Common.Dir _dir;
    private int _score;
    private bool _isTrigger;

    private AudioChuzzleManager _audioMng;

    void Awake() {
        // _counter scales the corner limit: a leg ends at plus or minus (_counter * _increase),
        // and each turn adds one to it.
        this._counter = 1f;
        this._dir = CALNELIA.Common.Dir.Down;
        this._score = 200;
        this._isTrigger = false;

        this._audioMng = ControllerSingleton<AudioChuzzleManager>.Instance;
        this._audioMng.Play(AudioChuzzleManager.ID.Drop, true);
        this._audioMng.Play(AudioChuzzleManager.ID.Move, true);
    }

    void Update() {
        if (this._isTrigger || ControllerSingleton<GameMain>.Instance.mPause) {
            return;
        }

        // The direction cycle is Down, Left, Up, Right. With _increase 0.6 in world coordinates,
        // the legs end at y -0.6, x -1.2, y 1.8, x 2.4, y -3.0, so each leg reaches 0.6 further
        // than the one before.
        if (this._dir == CALNELIA.Common.Dir.Down) {
            transform.position = new Vector2(transform.position.x, transform.position.y - this._speed);
            if (transform.position.y <= -(this._counter * this._increase)) {
                // Clamps the position to the limit, dropping any overshoot from _speed before
                // turning.
                transform.position = new Vector2(transform.position.x, -(this._counter * this._increase));
                transform.rotation = ManageTemplate<CALNELIA.Common.mGetQuaternion>.Instance.mDirToAngle(CALNELIA.Common.Dir.Right);
                this._dir = CALNELIA.Common.Dir.Left;

                this.TurnCorner();
            }
        } else if (this._dir == CALNELIA.Common.Dir.Left) {
            transform.position = new Vector2(transform.position.x - this._speed, transform.position.y);
            if (transform.position.x <= -(this._counter * this._increase)) {
                transform.position = new Vector2(-(this._counter * this._increase), transform.position.y);
                transform.rotation = ManageTemplate<CALNELIA.Common.mGetQuaternion>.Instance.mDirToAngle(CALNELIA.Common.Dir.Down);
                this._dir = CALNELIA.Common.Dir.Up;

                this.TurnCorner();
            }
        } else if (this._dir == CALNELIA.Common.Dir.Up) {
            transform.position = new Vector2(transform.position.x, transform.position.y + this._speed);
            if (transform.position.y >= (this._counter * this._increase)) {
                transform.position = new Vector2(transform.position.x, (this._counter * this._increase));
                transform.rotation = ManageTemplate<CALNELIA.Common.mGetQuaternion>.Instance.mDirToAngle(CALNELIA.Common.Dir.Left);
                this._dir = CALNELIA.Common.Dir.Right;

                this.TurnCorner();
            }
        } else {
            transform.position = new Vector2(transform.position.x + this._speed, transform.position.y);
            if (transform.position.x >= (this._counter * this._increase)) {
                transform.position = new Vector2((this._counter * this._increase), transform.position.y);
                transform.rotation = ManageTemplate<CALNELIA.Common.mGetQuaternion>.Instance.mDirToAngle(CALNELIA.Common.Dir.Up);
                this._dir = CALNELIA.Common.Dir.Down;

                this.TurnCorner();
            }
        }
	}

    /// <summary>
    /// 转弯
    /// </summary>
    private void TurnCorner() {
        // The score has no floor. After 20 turns it is 0, and later turns make it negative, and
        // that value is awarded as it stands on contact.
        this._counter++;
        this.PopupScore(transform.position, -10);
        this._score -= 10;
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "PlayerHeadTrigger" || other.tag == "WallCollider") {
            // Set first so that Update stops moving the prop during the die animation.
            this._isTrigger = true;
            this.CameraShake();
            this.DeleteInList(transform.parent.gameObject);
            gameObject.GetComponent<Animator>().SetTrigger("die");
            this.DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());
            this.PopupScore(transform.position, this._score);
            this.SetScore(1, this._score);
            // The parent is destroyed after 1 second, and false turns off the looping Move sound.
            this.Event_Destroy(transform.parent.gameObject, 1f);
            this._audioMng.Play(AudioChuzzleManager.ID.Die, true);
            this._audioMng.Play(AudioChuzzleManager.ID.Move, false);
        }
    }
}
