/*
 * A slow zone. While the player head is inside, PlayerManage.Speed drops to a fifth and the music
 * pitch glides toward 0.5. Leaving the zone, or five seconds after the last entry, restores the
 * speed read in Awake and glides the pitch back to 1. After _destroyTime seconds the effect is
 * undone and this object and its parent are destroyed.
 */
using UnityEngine;
using System.Collections;

public class Prop11_trigger : PropBase<Prop11_trigger> {
    private Animator _ani;
    private ITime _time;
    private Transform _parent;
    private PlayerManage _pm;
    private float _playerSpeed;
    private MusicManager _music;

    public float _destroyTime = 30f;
    /// <summary>
    /// Starts at 1, which matches full pitch, so the first slowdown glides over the whole range.
    /// </summary>
    private float _audioTime = 1f;
    private float _audioCurrent;
    private bool _isAudioLerp;
    private bool _isPlus;
    private Coroutine _exitRound;

    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio_collide;

    void Awake() {
        this._ani = gameObject.GetComponent<Animator>();
        this._ani.SetBool("isStart", true);

        this._pm = ManageTemplate<PlayerManage>.Instance;
        // Speed is read only once. Any later change made to it elsewhere is overwritten whenever
        // Round runs.
        this._playerSpeed = this._pm.Speed;

        this._music = ManageTemplate<MusicManager>.Instance;

        this._audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        this._audio_collide = new CALNELIA.Audio.mAudio(this.gameObject, false, this._audioData.Sponge, false);
    }

    /// <summary>
    /// Start runs as a coroutine, so the wait begins on the first frame.
    /// </summary>
    IEnumerator Start() {
        yield return new WaitForSeconds(this._destroyTime);
        this.Round(false);
        this._ani.SetBool("isStart", false);
        this.Event_Destroy(gameObject, 1f);
        try {
            // Destroying the parent is wrapped in a try, and any exception only prints a message.
            this.Event_Destroy(transform.parent.gameObject, 1.2f);
        } catch {
            print("catch...............");
        }
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "PlayerHeadTrigger") {
            this.Round(true);
            // Entering again restarts the five-second fallback, so only the timer from the latest
            // entry can restore the speed.
            if (this._exitRound != null) StopCoroutine(this._exitRound);
            this._exitRound = StartCoroutine(this.ExitRound());
            this._ani.SetTrigger("hit");
            this._audio_collide.Play();
        }
    }

    void OnTriggerExit2D(Collider2D other) {
        if (other.tag == "PlayerHeadTrigger") {
            this.Round(false);
        }
    }

    IEnumerator ExitRound() {
        yield return new WaitForSeconds(5f);
        this.Round(false);
    }

    /// <summary>
    /// Example: with a captured speed of 5, true sets the speed to 1 and starts lowering the pitch,
    /// and false sets it back to 5 and raises the pitch.
    /// </summary>
    private void Round(bool isSlowly) {
        if (isSlowly) {
            this._pm.Speed = this._playerSpeed / 5f;
            this.StartAudioLerp(false);
        } else {
            this._pm.Speed = this._playerSpeed;
            this.StartAudioLerp(true);
        }
    }

    void Update() {
        if (this._isAudioLerp) {
            this.AudioLerp();
        }
    }

    /// <summary>
    /// _audioTime is a 0-to-1 position shared by both directions, so a reversal partway through a
    /// glide continues from the current pitch. Lowering from 1 takes one second, for example after
    /// 0.3 s _audioTime is 0.7 and the pitch is Lerp(0.5, 1, 0.7) = 0.85.
    /// </summary>
    private void AudioLerp() {
        if (this._isPlus) {
            this._audioTime += Time.deltaTime;
            this._audioCurrent = Mathf.Lerp(0.5f, 1f, this._audioTime);
            if (this._audioTime >= 1f) {
                this._audioTime = 1f;
                this._music.SetPitch(1f);
                this._isAudioLerp = false;
            } else {
                this._music.SetPitch(this._audioCurrent);
            }
        } else {
            this._audioTime -= Time.deltaTime;
            this._audioCurrent = Mathf.Lerp(0.5f, 1f, this._audioTime);
            if (this._audioTime <= 0) {
                this._audioTime = 0f;
                this._music.SetPitch(0.5f);
                this._isAudioLerp = false;
            } else {
                this._music.SetPitch(this._audioCurrent);
            }
        }
    }

    private void StartAudioLerp(bool isPlus) {
        this._isPlus = isPlus;
        this._isAudioLerp = true;
    }
}
