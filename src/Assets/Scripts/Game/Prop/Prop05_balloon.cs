/*
 * Spawns a balloon that turns off a collider on the player's object, waits _maxTime seconds, then
 * turns that collider back on and plays its own death animation. While it is alive, a hit from
 * another prop only plays a hit animation and sound.
 */
using UnityEngine;

public class Prop05_balloon : PropBase<Prop05_balloon> {
    private ITime _time;
    private Transform _trigger;
    public float _maxTime = 20f;
    private Animator _ani;
    private bool _isDie;

    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio_start;
    private CALNELIA.Audio.mAudio _audio_hit;
    private CALNELIA.Audio.mAudio _audio_end;
    private AudioGameManager _audioMng;

    void Awake() {
        this._time = new ITime();
        // Takes the second child of the first mSnakeList entry. Its CircleCollider2D stays
        // disabled until the timer in Update fires.
        this._trigger = ManageTemplate<PlayerManage>.Instance.mSnakeList[0].GetChild(1);
        this._trigger.GetComponent<CircleCollider2D>().enabled = false;
        this._ani = gameObject.GetComponent<Animator>();
        this._isDie = false;

        this._audioMng = ControllerSingleton<AudioGameManager>.Instance;
        this._audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        this._audio_hit = new CALNELIA.Audio.mAudio(this._audioMng.gameObject, false, this._audioData.Balloon[1], false);
        this._audio_end = new CALNELIA.Audio.mAudio(this._audioMng.gameObject, false, this._audioData.Balloon[2], false);

        // The start sound is created and played once, and no field keeps it.
        new CALNELIA.Audio.mAudio(this._audioMng.gameObject, false, this._audioData.Balloon[0], false).Play();
    }

    void Update() {
        // mDeltaTime is polled every frame with _maxTime. Once it returns true, the collider is
        // enabled again and the die trigger is set, and _isDie then blocks any further hit
        // reactions.
        if (this._time.mDeltaTime(this._maxTime)) {
            this._trigger.GetComponent<CircleCollider2D>().enabled = true;
            this._ani.SetTrigger("die");
            this._isDie = true;
        }
    }

    protected virtual void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Prop" && !this._isDie) {
            this._ani.SetTrigger("hit");
            this._audio_hit.Play();
        }
    }

    /// <summary>
    /// Asks the base Event_Destroy to destroy this object with zero delay, then plays the end
    /// sound. Both the end and hit sounds were created on the audio manager's object, so both are
    /// handed to its list.
    /// </summary>
    public void Event_Destroy() {
        this.Event_Destroy(0f);
        this._audio_end.Play();
        this._audioMng.AddAudioList(this._audio_end);
        this._audioMng.AddAudioList(this._audio_hit);
    }
}
