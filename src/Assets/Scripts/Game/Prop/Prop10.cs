/*
 * A large prop that shrinks away when the player head hits it. Its public PlayOther, which is not
 * called from this class, destroys it and launches sixteen chuzzle emitters toward the four edges
 * of the grid. Each emitter starts from this prop's position and gets a direction chosen by its
 * place in _points.
 */
using UnityEngine;

public class Prop10 : PropBase<Prop10> {
    public GameObject _chuzzle;
    public Sprite _chuzzleSprite;

    private GameObject _res;
    private GameObject _propEffect;

    private AudioChuzzleManager _audioMng;

    /// <summary>
    /// Four groups of four targets, in order: y 11, y -11, x -11, x 11. PlayOther relies on this
    /// order, because it picks the launch direction by index.
    /// </summary>
    private CALNELIA.Common.IPoint[] _points = {
        new CALNELIA.Common.IPoint(-7, 11),
        new CALNELIA.Common.IPoint(-3, 11),
        new CALNELIA.Common.IPoint(1, 11),
        new CALNELIA.Common.IPoint(5, 11),
        new CALNELIA.Common.IPoint(7, -11),
        new CALNELIA.Common.IPoint(3, -11),
        new CALNELIA.Common.IPoint(-1, -11),
        new CALNELIA.Common.IPoint(-5, -11),
        new CALNELIA.Common.IPoint(-11, 7),
        new CALNELIA.Common.IPoint(-11, 3),
        new CALNELIA.Common.IPoint(-11, -1),
        new CALNELIA.Common.IPoint(-11, -5),
        new CALNELIA.Common.IPoint(11, 5),
        new CALNELIA.Common.IPoint(11, 1),
        new CALNELIA.Common.IPoint(11, -3),
        new CALNELIA.Common.IPoint(11, -7),
    };

    private CALNELIA.Common.Dir _dir = CALNELIA.Common.Dir.Up;

    void Awake() {
        this._res = Resources.Load<GameObject>("Prefabs/Props/PropParaCurve");

        this._audioMng = ControllerSingleton<AudioChuzzleManager>.Instance;
        this._audioMng.Play(AudioChuzzleManager.ID.BigDrop, true);
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "PlayerHeadTrigger") {
            this.CameraShake();
            this.DeleteInList(gameObject);
            this.DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());
            gameObject.GetComponent<Animator>().SetTrigger("zoomout");

            this._audioMng.Play(AudioChuzzleManager.ID.Die, true);
        }
    }

    public void PlayOther() {
        // Destruction is requested first with zero delay, but the launches below still run within
        // this call.
        this.Event_Destroy(0f);
        for (int i = 0, max = this._points.Length; i < max; i++) {
            // Indices 0-3 launch Up, 4-7 Down, 8-11 Left, and 12 or more Right. For example, index
            // 9 targets (-11, 3) and launches Left. Any point added after index 15 would also go
            // Right.
            if (i >= 4 && i <= 7) {
                this._dir = CALNELIA.Common.Dir.Down;
            } else if (i >= 8 && i <= 11) {
                this._dir = CALNELIA.Common.Dir.Left;
            } else if (i >= 12) {
                this._dir = CALNELIA.Common.Dir.Right;
            } else {
                this._dir = CALNELIA.Common.Dir.Up;
            }

            this.LaunchGold(this._points[i], this._dir);

            // BigHit plays once per launch, so sixteen times in this loop.
            this._audioMng.Play(AudioChuzzleManager.ID.BigHit, true);
        }
    }

    /// <summary>
    /// Overwrites _propEffect on each call. The emitter starts at this prop's position and is given
    /// the world position that IGrid.mGetPos returns for the point, plus the given direction.
    /// </summary>
    private void LaunchGold(CALNELIA.Common.IPoint point, CALNELIA.Common.Dir dir) {
        this._propEffect = Instantiate(this._res, transform.position, Quaternion.identity);
        this._propEffect.GetComponent<PropEmitter>().mStart(
            this._chuzzle,
            this._chuzzleSprite,
            transform.position,
            ManageTemplate<IGrid>.Instance.mGetPos(point),
            dir,
            5.5f,
            1.5f
            );
    }
}
