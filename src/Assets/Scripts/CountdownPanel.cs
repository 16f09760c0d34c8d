/*
 * Drives a timed lock mode: the first mHPLockStart call opens the panel, stops the head collider
 * checks and switches music, and later calls while it runs award score, 1000 gold and a popup.
 * Each Event_Countdown press lowers the remaining count, and the press after it reaches zero
 * closes the panel, restores checks and music and marks the round ended. mGetStart and mGetEnd
 * expose the two flags.
 */
using UnityEngine;
using UnityEngine.UI;
using CALNELIA.Audio;

public class CountdownPanel : ControllerSingleton<CountdownPanel>
{
    #region Private
    private bool _isStart;
    private bool _isEnd;

    public Animator _ani;
    public Text _txt;
    public Image _img;
    private int _remaining;

    private AudioDatas _audioData;
    private MusicManager _music;
    private mAudio _audioCoin;
    #endregion

    #region Public
    public int _count = 20;

    private mAudio[] _audios;
    #endregion

    #region UnityEvent
    void Awake()
    {
        _isEnd = _isStart = false;
        _txt.text = _count.ToString();
        _remaining = _count;

        _audioData = ManageTemplate<AudioDatas>.Instance;
        _music = ManageTemplate<MusicManager>.Instance;

        _audioCoin = new mAudio(gameObject, false, _audioData.Coin[1], false);

        // Index 0 plays on each countdown tick, 1 when the lock opens and 2 when it ends.
        _audios = new mAudio[]
        {
            new mAudio(gameObject,false,_audioData.Lock[0],false),
            new mAudio(gameObject,false,_audioData.Lock[1],false),//开启
            new mAudio(gameObject,false,_audioData.Lock[2],false),//关闭
        };
    }

    #endregion

    #region UIEvent
    /// <summary>
    /// 按钮触发计时
    /// </summary>
    public void Event_Countdown()
    {
        //if game pause return
        if (GameMain.Instance.mPause)
            return;

        // The check uses the value before decrementing: from 20, the 20th press shows 0 and the
        // 21st ends the round. The end branch then resets both counters to 20, so an inspector
        // value of _count applies only to the first round.
        if (_remaining-- <= 0)
        {
            //when countdown finish restart the countdown
            _remaining = _count = 20;

            _isStart = false;
            _isEnd = true;
            _ani.SetBool("IsOpen", false);

            PlayerHeadCollider.Instance.mIsCheck = true;

            _music.SetToLastMusic(2);

            _audios[2].Play();
        }
        else
        {
            _txt.text = _remaining.ToString();
            // Fill shrinks with the count, for example 19 of 20 gives 0.95.
            _img.fillAmount = (float)_remaining / _count;

            _audios[0].Play();
        }
    }

    /// <summary>
    /// get countdown start
    /// </summary>
    public bool mGetStart()
    {
        return _isStart;
    }

    public bool mGetEnd()
    {
        return _isEnd;
    }

    public void mHPLockStart(Vector2 pos)
    {
        if (_isStart)
        {
            //score manager
            ManageTemplate<ScoreManage>.Instance.mSetScoreUI(1);

            //score manager
            ManageTemplate<ScoreManage>.Instance.mSetGoldUI(1000);

            //score manager
            ManageTemplate<ScoreManage>.Instance.mSetBest();

            //coin popup score
            ManageTemplate<PopupScoreManage>.Instance.mPopupScore(pos, 1000 * ManageTemplate<ScoreManage>.Instance.mIsDouble);

            _audioCoin.Play();
        }
        else
        {
            _isStart = true;
            _isEnd = false;
            _ani.SetBool("IsOpen", true);

            // Head collider checks stay off until the countdown ends.
            PlayerHeadCollider.Instance.mIsCheck = false;

            //music switch
            _music.SetMusic(2,true);

            //lock open audio
            _audios[1].Play();
        }
    }
    #endregion
}
