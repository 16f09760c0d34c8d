/*
 * A bomb prop. When the player head touches it, it plays a vanish effect, and TimeCounterDestroy
 * then tries _num tail removals, playing an explosion effect near each one that succeeds. All
 * effects are created in Awake, and _num sets both how many explosion effects exist and how many
 * removals are tried. A looping lead sound runs until contact, and then the bomb sound is handed
 * to the audio manager.
 */
using UnityEngine;
using System.Collections;

public class Prop07 : PropBase<Prop07> {

    public int _num;
    public Transform _eff_Point;

    private Animator _ani;
    private GameObject _res;
    private GameObject _eff_xiaoshi;
    private GameObject _eff_baozha;
    private EffectsBase _effectBase;
    private EffectsBase[] _effectBases;

    private AudioGameManager _audioMng;
    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio_bomb;
    private CALNELIA.Audio.mAudio _audio_lead;

    void Awake() {
        this._res = Resources.Load("Prefabs/Effects/eff_xiaoshi1") as GameObject;
        // The vanish effect is placed at _eff_Point, which must be assigned before Awake runs.
        this._eff_xiaoshi = Instantiate(this._res, this._eff_Point.position, Quaternion.identity);
        this._effectBase = this._eff_xiaoshi.GetComponent<EffectsBase>();
        this._effectBase.SetScale(5f);

        // One explosion effect per removal attempt. With _num 0 the array is empty and no segments
        // are removed.
        this._effectBases = new EffectsBase[this._num];
        this._res = Resources.Load("Prefabs/Effects/eff_baozha4") as GameObject;
        for (int i = 0; i < this._num; i++) {
            this._eff_baozha = Instantiate<GameObject>(this._res);
            this._effectBases[i] = this._eff_baozha.GetComponent<EffectsBase>();
            this._effectBases[i].SetScale(4f);
            this._effectBases[i].SetColor(new Color(0.98f, 1f, 0.56f));
        }
        this._ani = gameObject.GetComponent<Animator>();

        this._audioMng = ControllerSingleton<AudioGameManager>.Instance;
        this._audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        this._audio_bomb = new CALNELIA.Audio.mAudio(this._audioMng.gameObject, false, this._audioData.Bomb, false);
        // Created on this object with true as the second argument, unlike the bomb sound. It is
        // stopped when the head hits.
        this._audio_lead = new CALNELIA.Audio.mAudio(this.gameObject, true, this._audioData.Bomb_lead, false);
        this._audio_lead.Play();
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "PlayerHeadTrigger") {
            this.CameraShake();
            this._effectBase.PlayAnimation();
            this._ani.SetTrigger("null");
            this.DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());
            StartCoroutine(TimeCounterDestroy());
            this._audio_lead.Stop();
            this._audio_bomb.Play();
            this._audioMng.AddAudioList(this._audio_bomb);
        }
    }

    /// <summary>
    /// 倒数制消除身体
    /// </summary>
    IEnumerator TimeCounterDestroy() {
        for (int i = 0; i < this._num; i++) {
            // Each pass asks PlayerManage to delete the last body with 2f. Only when that returns
            // true is an effect moved to the entry four from the end of mSnakeList and played, so
            // the list must hold at least four entries. All removals happen in one frame, before
            // the wait.
            if (ManageTemplate<PlayerManage>.Instance.mDeleteBody_last(2f)) {
                this._effectBases[i].transform.position = ManageTemplate<PlayerManage>.Instance.mSnakeList[ManageTemplate<PlayerManage>.Instance.mSnakeList.Count - 4].position;
                this._effectBases[i].PlayAnimation();
            }
        }

        // Leaving the list and destruction happen half a second after the removals.
        yield return new WaitForSeconds(.5f);
        this.DeleteInList(gameObject);
        this.Event_Destroy(0f);
    }
}
