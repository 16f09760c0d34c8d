/*
 * Moves a frog upward in separate hops. A timer with a random interval starts each hop. Jump then
 * raises the local y by _maxDis over about _aniTime seconds and stores the new height as the base
 * for the next hop. Nothing runs while GameMain is paused.
 */
using UnityEngine;

public class Prop06_frogJump : MonoBehaviour {

    public float _maxDis = 2f;
    public float _minInterval = 1f;
    public float _maxInterval = 2f;
    public float _aniTime = 0.4f;

    public Animator _ani;

    private float _y;
    private float _dis;
    private Vector3 _currentVector3;
    private ITime _time = new ITime();
    private float _randomTime;
    private bool _isJump;

    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio;

    void Start() {
        // _y is the base height of the current hop, and each finished hop raises it by _maxDis.
        this._y = transform.localPosition.y;
        this._dis = 0f;
        this._currentVector3 = Vector3.zero;
        this._randomTime = Random.Range(this._minInterval, this._maxInterval);

        this._audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        this._audio = new CALNELIA.Audio.mAudio(this.gameObject, false, this._audioData.Croak, false);
        this._audio.SetVolume(0.5f);
    }

    void Update() {
        if (ControllerSingleton<GameMain>.Instance.mPause) {
            return;
        }
        this.Timer();

        if (this._isJump) {
            this.Jump();
        }
    }

    private void Jump() {
        if (this._dis > this._maxDis) {
            this._currentVector3 = new Vector3(0f, this._maxDis + this._y, 0f);
            this._dis = 0f;
            this._y = this._currentVector3.y;
            this._isJump = false;
        } else {
            // The step per frame is _maxDis * deltaTime / _aniTime. With the defaults 2 and 0.4 at
            // 60 fps this is about 0.083, so a hop takes about 24 frames. Once _dis passes
            // _maxDis, the position snaps to exactly _y + _maxDis.
            this._dis += this._maxDis / (this._aniTime / Time.deltaTime);
            this._currentVector3 = new Vector3(0f, this._dis + this._y, 0f);
        }

        transform.localPosition = this._currentVector3;
    }

    /// <summary>
    /// Each time the timer fires, this starts a hop, sets the jump animation trigger, picks the
    /// next interval between _minInterval and _maxInterval, and plays the croak.
    /// </summary>
    private bool Timer() {
        if (this._time.mDeltaTime(this._randomTime)) {
            this._isJump = true;
            this._ani.SetTrigger("jump");
            this._randomTime = Random.Range(this._minInterval, this._maxInterval);
            this._audio.Play();
            return true;
        }

        return false;
    }
}
