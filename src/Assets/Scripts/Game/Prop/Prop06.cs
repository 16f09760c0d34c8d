/*
 * A bottle prop. When the player head trigger touches it, it shakes the camera, removes its
 * collider and its list entry, and switches animation. It then launches one frog emitter toward
 * each grid point in _points. Each launch creates the PropParaCurve prefab loaded in Awake and
 * gives it the frog prefab, the sprite, and the start and end positions. The bottle and arrow
 * sounds are created on the audio manager's object and registered with it after they play.
 */
using UnityEngine;

public class Prop06 : PropBase<Prop06> {
    public GameObject _frog;
    public Sprite _frogSprite;
    public Transform _frogEmitter;

    private GameObject _res;
    private GameObject _propEffect;

    private AudioGameManager _audioMng;
    private CALNELIA.Audio.mAudio _audio_bottle;
    private CALNELIA.Audio.mAudio _audio_shootArrow;
    private CALNELIA.Audio.AudioDatas _audioData;

    /// <summary>
    /// Ten target cells with x from -9 to 9 in steps of 2, all at y -11. One frog is launched per
    /// point.
    /// </summary>
    private CALNELIA.Common.IPoint[] _points = {
        new CALNELIA.Common.IPoint(-9, -11),
        new CALNELIA.Common.IPoint(-7, -11),
        new CALNELIA.Common.IPoint(-5, -11),
        new CALNELIA.Common.IPoint(-3, -11),
        new CALNELIA.Common.IPoint(-1, -11),
        new CALNELIA.Common.IPoint(1, -11),
        new CALNELIA.Common.IPoint(3, -11),
        new CALNELIA.Common.IPoint(5, -11),
        new CALNELIA.Common.IPoint(7, -11),
        new CALNELIA.Common.IPoint(9, -11)
    };

    void Awake() {
        // Loaded once here and created again for every target in LaunchGold. If the path does not
        // resolve under a Resources folder, Instantiate receives null.
        this._res = Resources.Load<GameObject>("Prefabs/Props/PropParaCurve");

        this._audioMng = ControllerSingleton<AudioGameManager>.Instance;
        this._audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        this._audio_bottle = new CALNELIA.Audio.mAudio(this._audioMng.gameObject, false, this._audioData.Bottle, false);
        this._audio_shootArrow = new CALNELIA.Audio.mAudio(this._audioMng.gameObject, false, this._audioData.ShootArrow, false);

        // The drop sound plays on this object when it spawns and is not kept.
        new CALNELIA.Audio.mAudio(this.gameObject, false, this._audioData.PropDrop, false).Play();
    }

    protected virtual void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "PlayerHeadTrigger") {
            print(other.name);
            this.CameraShake();
            // Removing the collider before the animation stops any further trigger events on this
            // prop.
            this.DestroyCollider<PolygonCollider2D>(this.gameObject.GetComponent<PolygonCollider2D>());
            this.DeleteInList(this.gameObject);
            this.gameObject.GetComponent<Animator>().SetTrigger("state");
            for (int i = 0, max = this._points.Length; i < max; i++) {
                this.LaunchGold(this._points[i]);
            }

            this._audio_bottle.Play();
            this._audio_shootArrow.Play();
            this._audioMng.AddAudioList(this._audio_bottle);
            this._audioMng.AddAudioList(this._audio_shootArrow);
        }
    }

    /// <summary>
    /// Each call overwrites _propEffect, so after the loop it refers only to the last emitter.
    /// mStart receives the frog prefab and sprite, the emitter position as the start, the grid
    /// point turned into a world position by IGrid.mGetPos, direction Up, and the values 5.5 and
    /// 1.5.
    /// </summary>
    private void LaunchGold(CALNELIA.Common.IPoint point) {
        this._propEffect = Instantiate(this._res, this._frogEmitter.position, Quaternion.identity);
        this._propEffect.GetComponent<PropEmitter>().mStart(
            this._frog,
            this._frogSprite,
            this._frogEmitter.position,
            ManageTemplate<IGrid>.Instance.mGetPos(point),
            CALNELIA.Common.Dir.Up,
            5.5f,
            1.5f
        );
    }
}
