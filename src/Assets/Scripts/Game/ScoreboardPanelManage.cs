/*
 * Runs the game-over score panel: it freezes the run, shows score, best and gold, reports the best
 * to the leaderboard, then animates the player's gold flowing into the current prop's unlock cost,
 * unlocking props in order. UpdatePropScore and UnlockPropEffect restart each other and carry
 * leftover gold through prefs until the gold runs out or every prop is unlocked. The animation
 * keeps its counts in locals and saves them only when it stops, so StopUpdate settles the same
 * transfer at once when the player leaves, watches an ad or the app pauses.
 */
using CALNELIA.Audio;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CALNELIA.Common;

public class ScoreboardPanelManage : ControllerSingleton<ScoreboardPanelManage>
{
    public Text _txtScore;
    public Text _txtBest;
    public Text _txtGold;
    public Text _txtPropGold;
    public Text _txtAdsGold;
    public Image _imgProp;
    public Animator _aniFreeGoldPanel;
    /// <summary>
    /// Starts true in Awake and becomes false in SetAttributeForGameOver or Btn_PlayAds; while it
    /// is true, Update skips ad polling.
    /// </summary>
    public bool _isPause { get; set; }
    Sprite _propSprite;
    /// <summary>
    /// Index of the next prop to unlock into the price, sprite and name arrays; it follows
    /// mPropUnlockData.
    /// </summary>
    int _unlockPropID;
    int _propPrice;
    BaseDatas _baseData;
    IPrefsManage _prefs;
    LeaderboardsManager _leaderboards;
    PanelOpenAudioManager _menuAudio;

    /// <summary>
    /// Frame counter that spaces the number tick sound to every fourth frame of the transfer.
    /// </summary>
    int _audioCount;
    CALNELIA.Audio.AudioDatas _audioData;
    mAudio _audio_resultGold;
    mAudio _audio_resultNumber;
    mAudio _audio_giftAvatar;

    private void Awake()
    {
        _isPause = true;
        _baseData = ManageTemplate<BaseDatas>.Instance;
        _prefs = ManageTemplate<IPrefsManage>.Instance;
        _leaderboards = ControllerSingleton<LeaderboardsManager>.Instance;
        _menuAudio = ManageTemplate<PanelOpenAudioManager>.Instance;
        
        // Clamps a counter that reached or passed the last prop and marks everything unlocked, so
        // the flag and counter agree before anything reads them.
        if (_prefs.mPropUnlockData >= BaseDatas.mMaximumProp)
        {
            _prefs.mPropUnlockData = BaseDatas.mMaximumProp;
            _prefs.mIsAllPropsUnlocked = true;
        }
        if (_prefs.mIsAllPropsUnlocked == true)
        {
            // When everything is unlocked, the price and sprite come from the fixed index 31
            // rather than from the counter.
            _unlockPropID = BaseDatas.mMaximumProp;
            _propPrice = _baseData.mPropPriceArray[31];
            _propSprite = PropGlobal.sprites[31];
        }
        else
        {
            _unlockPropID = _prefs.mPropUnlockData;
            _propPrice = _baseData.mPropPriceArray[_unlockPropID];
            _propSprite = PropGlobal.sprites[_unlockPropID];
        }

        _audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        _audio_resultGold = new mAudio(gameObject, true, _audioData.Results[0], false);
        _audio_resultNumber = new mAudio(gameObject, false, _audioData.Results[1], false);
        _audio_giftAvatar = new mAudio(gameObject, false, _audioData.GiftAvatar, false);
    }

    private void Update()
    {
        if (_isPause) return;

        // Any state other than Null is an ad result; PlayAds sets it back to Null, so each result
        // is handled once.
        if (ControllerSingleton<GameAdsManage>.Instance.mPlayADState != GameAdsManage.PlayAdsState.Null)
        {
            PlayAds();
        }
    }

    private void OnApplicationPause(bool pause)
    {
        // Going to the background commits any running gold transfer to prefs immediately.
        if (pause)
        {
            print("The game has paused!");
            StopUpdate();
        }
    }

    #region 按钮事件

    public void Btn_PlayAds()
    {
        // Polling is switched on so Update can pick up the ad result, and StopUpdate first commits
        // the running transfer so that the reward later animates from saved values.
        _isPause = false;
        StopUpdate();
        ControllerSingleton<GameAdsManage>.Instance.mShowRewardedAd();
        UIGlobal.mLoadingPanel.SetBool("IsOpen", true);
        _menuAudio.ButtonDown();
    }
    public void Btn_Play(int sceneID)
    {
        // Leaving the panel commits the running transfer first, because its progress lives only in
        // coroutine locals until it ends.
        if (_prefs.mIsAllPropsUnlocked == false)
        {
            StopUpdate();
        }

        SceneManager.LoadSceneAsync(sceneID);
        _menuAudio.ButtonDown();
    }
    public void Btn_Share()
    {
        if (_prefs.mIsAllPropsUnlocked == false)
        {
            StopUpdate();
        }
        SceneManager.LoadSceneAsync(SceneName.AvatarScene);
        _menuAudio.ButtonDown();
    }
    public void Btn_Leaderboard()
    {
        if (_prefs.mIsAllPropsUnlocked == false)
        {
            StopUpdate();
        }

        _leaderboards.ShowLeaderboard();
        print("Open Leaderboard!");
        _menuAudio.OpenPanel(0.1f);
        _menuAudio.ButtonDown();
    }

    #endregion

    #region 成绩面板

    public void Event_OpenScrose()
    {
        // Shows the same level-based amount that PlayAds grants when an ad finishes.
        _txtAdsGold.text = "+" + ControllerSingleton<FreeGoldPanelManage>.Instance.mGoldOfLevel().ToString();
        _leaderboards.ReportScore(_prefs.mBest, "LEADERBOARD_ID_PLACEHOLDER");
        // Must run before any transfer starts: it pauses the game, turns on ad polling and fills
        // the panel with the saved values the animation begins from.
        SetAttributeForGameOver();

        ManageTemplate<MusicManager>.Instance.SetMusic(0, true);

        if (_prefs.mIsAllPropsUnlocked == false)
        {
            UIGlobal.mUnlockPropIcon.SetTrigger("IsOpen");
        }       
        // A due free gift opens the gift panel instead of starting the transfer. With every prop
        // and hero unlocked, neither happens.
        if (_prefs.mIsAllPropsUnlocked == false || _prefs.mIsAllHerosUnlocked == false)
        {
            if (ManageTemplate<FreeGiftManage>.Instance.mCalculationFreeGift() == true)
            {
                UIGlobal.mGiftPanel.SetBool("IsOpen", true);
            }
            else
            {
                StartCoroutine(UpdatePropScore());
            }
        }

    }

    IEnumerator UpdatePropScore()
    {
        if (_prefs.mIsAllPropsUnlocked == true) yield break;

        // Waits so the panel is visible before counting starts.
        yield return new WaitForSeconds(1);

        // Works on local copies and writes prefs only when the loop ends, which is why an
        // interrupted run must be recomputed from prefs by StopUpdate.
        int gottenGold = _prefs.mGold;
        int propGold = _prefs.mPropUnlockGold;

        int addNum = 1;
        // For price 500, progress 100 and gold 1000, 400 coins move at 4 per frame, taking 100
        // frames.
        int n = NumberOfTime(_propPrice, propGold, gottenGold);

        _audio_resultGold.Play();

        while (true)
        {
            // Moves up to n coins per frame, one at a time, checking before each move so propGold
            // can never pass the price.
            for (var i = 0; i < n; i++)
            {
                // Ends when the gold is used up or the price is met. If a frame finishes exactly
                // at the price, the first check of the next frame catches it.
                if (gottenGold <= 0 || propGold >= _propPrice)
                {
                    _txtGold.text = gottenGold.ToString();
                    _txtPropGold.text = propGold.ToString();

                    _prefs.mGold = gottenGold;
                    _prefs.mPropUnlockGold = propGold;

                    if (propGold >= _propPrice)
                    {
                        // Price met: start the unlock sequence, which restarts this coroutine for
                        // the next prop using the gold just saved.
                        StartCoroutine(UnlockPropEffect());
                        _imgProp.fillAmount = 1f;
                        UIGlobal.mUnlockPropIcon.transform.GetChild(3).gameObject.SetActive(false);
                        UIGlobal.mUnlockPropIcon.transform.GetChild(2).gameObject.SetActive(false);
                        UIGlobal.mUnlockPropIcon.transform.GetChild(4).GetComponent<Text>().text = _baseData.mPropNameArray[_unlockPropID];
                        UIGlobal.mUnlockPropIcon.transform.GetChild(4).gameObject.SetActive(true);
                    }

                    _audio_resultGold.Stop();
                    yield break;
                }
                _txtGold.text = gottenGold.ToString();
                _txtPropGold.text = propGold.ToString();
                _imgProp.fillAmount = (float)propGold / _propPrice;

                gottenGold -= addNum;
                propGold += addNum;
            }

            #region 动态音效
            // The counter climbs from 0 to 3, plays the tick and resets, so the sound plays every
            // fourth frame.
            if (this._audioCount > 2)
            {
                _audio_resultNumber.Play();
                this._audioCount = 0;
            }
            else
            {
                this._audioCount++;
            }

            #endregion

            yield return null;//每一帧执行一次
        }
    }

    /// <summary>
    /// 解锁当前Prop效果
    /// </summary>
    IEnumerator UnlockPropEffect()
    {
        // propGold stopped exactly at the price, so zeroing progress and advancing the counter
        // drops no gold.
        _txtPropGold.text = "0";

        _prefs.mPropUnlockData++;
        _prefs.mPropUnlockGold = 0;
        UIGlobal.mUnlockPropIcon.SetBool("Unlock", true);
        UIGlobal.mUnlockPropPanel.SetBool("IsOpen", true);

        _audio_giftAvatar.Play();
        _audio_resultGold.Stop();

        yield return new WaitForSeconds(1);

        UIGlobal.mUnlockPropIcon.SetBool("Unlock", false);
        UIGlobal.mUnlockPropPanel.SetBool("IsOpen", false);

        // Last prop reached: show the fixed label and hide the prop progress parts of the score
        // panel.
        if (_prefs.mPropUnlockData >= BaseDatas.mMaximumProp)
        {
            _prefs.mIsAllPropsUnlocked = true;
            _txtGold.text = ">> PLUTE <<";
            _txtGold.fontSize = 35;
            UIGlobal.mScorePanel.transform.GetChild(2).gameObject.SetActive(false);
            UIGlobal.mScorePanel.transform.GetChild(1).GetChild(2).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            // Otherwise, wait, load the next prop's sprite and price onto the icon, reset the fill
            // and restart the transfer, which reads the remaining gold from prefs.
            yield return new WaitForSeconds(0.6f);
            ControllerSingleton<AvatarButtonFlash>.Instance.Play();
            _unlockPropID = _prefs.mPropUnlockData;

            _propSprite = PropGlobal.sprites[_unlockPropID];
            _propPrice = _baseData.mPropPriceArray[_unlockPropID];
            UIGlobal.mUnlockPropIcon.transform.GetChild(0).GetComponent<Image>().sprite = _propSprite;
            UIGlobal.mUnlockPropIcon.transform.GetChild(1).GetComponent<Image>().sprite = _propSprite;
            UIGlobal.mUnlockPropIcon.transform.GetChild(2).GetComponent<Text>().text = _propPrice.ToString();
            UIGlobal.mUnlockPropIcon.transform.GetChild(2).gameObject.SetActive(true);
            UIGlobal.mUnlockPropIcon.transform.GetChild(3).gameObject.SetActive(true);
            UIGlobal.mUnlockPropIcon.transform.GetChild(4).gameObject.SetActive(false);

            _imgProp.fillAmount = 0;

            StartCoroutine(UpdatePropScore());

        }
    }

    /// <summary>
    /// 当玩家没有将道具升级完毕马上退出而需要存储某些信息
    /// 用于退出游戏后，玩家看广告后还不能使用
    /// </summary>
    public void StopUpdate()
    {
        // With no gold to move or nothing left to unlock, there is nothing to settle.
        if (_prefs.mGold == 0)
        {
            return;
        }
        if (_prefs.mIsAllPropsUnlocked == true)
        {
            return;
        }

        // Stops the animated transfer and any unlock sequence; their unsaved local progress is
        // dropped and everything is recomputed from prefs.
        StopAllCoroutines();
        _unlockPropID = _prefs.mPropUnlockData;
        _propPrice = _baseData.mPropPriceArray[_unlockPropID];
        _audio_resultGold.Stop();
        // Unlocks each prop the gold can pay for, carries the remainder forward, then puts the
        // leftover gold into progress. With gold 700, progress 100 and price 500, 300 remains; if
        // the next price is 400, progress becomes 300 and gold 0.
        while (true)
        {
            if (_prefs.mGold + _prefs.mPropUnlockGold - _propPrice >= 0)
            {
                // At index 31 or beyond with enough gold, everything is marked unlocked and the
                // loop ends without deducting the price.
                if (_prefs.mPropUnlockData >= 31)
                {
                    _prefs.mPropUnlockData = BaseDatas.mMaximumProp;
                    _prefs.mIsAllPropsUnlocked = true;
                    _txtGold.text = ">> PLUTE <<";
                    _txtGold.fontSize = 35;
                    UIGlobal.mScorePanel.transform.GetChild(2).gameObject.SetActive(false);
                    UIGlobal.mScorePanel.transform.GetChild(1).GetChild(2).GetChild(1).gameObject.SetActive(false);
                    break;
                }
                else
                {
                    _prefs.mPropUnlockData += 1;
                    _prefs.mGold = _prefs.mGold + _prefs.mPropUnlockGold - _propPrice;
                    _prefs.mPropUnlockGold = 0;

                    _unlockPropID = _prefs.mPropUnlockData;
                    _propPrice = _baseData.mPropPriceArray[_unlockPropID];
                }
            }
            else
            {
                // Not enough for this prop: all remaining gold goes into its progress, and the
                // icon is updated to show this prop.
                _prefs.mPropUnlockGold += _prefs.mGold;
                _prefs.mGold = 0;

                _unlockPropID = _prefs.mPropUnlockData;
                _propSprite = PropGlobal.sprites[_unlockPropID];
                _propPrice = _baseData.mPropPriceArray[_unlockPropID];
                _txtGold.text = _prefs.mGold.ToString();

                _txtPropGold.text = _prefs.mPropUnlockGold.ToString();
                _imgProp.fillAmount = (float)_prefs.mPropUnlockGold / _propPrice;
                UIGlobal.mUnlockPropIcon.transform.GetChild(0).GetComponent<Image>().sprite = _propSprite;
                UIGlobal.mUnlockPropIcon.transform.GetChild(1).GetComponent<Image>().sprite = _propSprite;
                UIGlobal.mUnlockPropIcon.transform.GetChild(2).GetComponent<Text>().text = _propPrice.ToString();
                _imgProp.fillAmount = 0;
                break;
            }
        }

    }

    /// <summary>
    /// 当玩家在广告页面返回游戏后的操作
    /// </summary>
    public void OnUpdatePropScore()
    {
        StartCoroutine(UpdatePropScore());
    }

    void PlayAds()
    {
        // Finished: hide the loading panel, clear the state so Update stops calling here, grant
        // the reward, and show the gold panel before the transfer restarts.
        if (ControllerSingleton<GameAdsManage>.Instance.mPlayADState == GameAdsManage.PlayAdsState.Finished)
        {
            UIGlobal.mLoadingPanel.SetBool("IsOpen", false);
            UIGlobal.mScorePanel.transform.GetChild(2).gameObject.SetActive(false);
            ControllerSingleton<GameAdsManage>.Instance.mPlayADState = GameAdsManage.PlayAdsState.Null;
            ControllerSingleton<FreeGoldPanelManage>.Instance.mGoldNum(ControllerSingleton<FreeGoldPanelManage>.Instance.mGoldOfLevel());
            StartCoroutine(ExitFreeGift(_aniFreeGoldPanel));
        }
        else
        {
            // Any other state counts as a failure: show the failure box, let it block clicks, and
            // clear the state.
            UIGlobal.mLoadingPanel.SetBool("IsOpen", false);
            UIGlobal.mAdsFailedBox.SetBool("IsOpen", true);
            UIGlobal.mAdsFailedBox.GetComponent<CanvasGroup>().blocksRaycasts = true;
            ControllerSingleton<GameAdsManage>.Instance.mPlayADState = GameAdsManage.PlayAdsState.Null;
        }
       
    }
    IEnumerator ExitFreeGift(Animator ani)
    {
        // Holds the panel open for one second, then resumes the transfer, which picks up whatever
        // gold prefs now hold.
        ani.SetBool("IsOpen", true);
        yield return new WaitForSeconds(1);
        ani.SetBool("IsOpen", false);

        StartCoroutine(UpdatePropScore());
        yield break;
    }
    #endregion 

    #region 成绩面板子事件

    void SetAttributeForGameOver()
    {
        // Stops the run and hides its props and the doubling icon; mSetDouble(false) still keeps a
        // permanent doubling.
        ControllerSingleton<GameMain>.Instance.mPause = true;
        UIGlobal.mGameCanvas.gameObject.SetActive(false);

        foreach (GameObject p in ManageTemplate<PropGenerator>.Instance.mCurrentPropList)
        {
            p.SetActive(false);
        }
        UIGlobal.mX2Icon.SetBool("IsOpen", false);
        ManageTemplate<ScoreManage>.Instance.mSetDouble(false);

        _isPause = false;

        _txtScore.text = ManageTemplate<ScoreManage>.Instance.mGetScore.ToString();
        _txtBest.text = _prefs.mBest.ToString();

        if (_prefs.mIsAllPropsUnlocked == true)
        {
            _txtGold.text = ">> PLUTE <<";
            _txtGold.fontSize = 35;
            UIGlobal.mScorePanel.transform.GetChild(2).gameObject.SetActive(false);
            UIGlobal.mScorePanel.transform.GetChild(1).GetChild(2).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            _txtGold.text = _prefs.mGold.ToString();
            _txtPropGold.text = _prefs.mPropUnlockGold.ToString();

            UIGlobal.mUnlockPropIcon.transform.GetChild(0).GetComponent<Image>().sprite = _propSprite;
            UIGlobal.mUnlockPropIcon.transform.GetChild(1).GetComponent<Image>().sprite = _propSprite;
            UIGlobal.mUnlockPropIcon.transform.GetChild(2).GetComponent<Text>().text = _propPrice.ToString();
            UIGlobal.mUnlockPropIcon.transform.GetChild(0).GetComponent<Animator>().SetBool("Stop", true);
            UIGlobal.mUnlockPropIcon.transform.GetChild(1).GetComponent<Animator>().SetBool("Stop", true);
            // The cast comes before the division, so 250 of 500 fills half the bar instead of
            // integer division giving 0.
            _imgProp.fillAmount = (float)_prefs.mPropUnlockGold / _propPrice;
        }

    }

    /// <summary>
    /// Chooses how many coins move per frame from the amount that will actually move, which is the
    /// smaller of the remaining price and the available gold. Below 100 it moves 1 per frame;
    /// otherwise the formula reduces to about a hundredth of the amount, so 12345 gives 12345 /
    /// 10000 * 100 = 123.
    /// </summary>
    int NumberOfTime(int price, int propGold, int gottenGold)
    {
        int difference = price - propGold;
        if(difference > gottenGold)
        {
            int length = gottenGold.ToString().Length;
            if (length < 3)
            {
                return 1;
            }
            else
            {
                return (int)(gottenGold / Mathf.Pow(10, length - 1) * Mathf.Pow(10, length - 3));
            }
        }
        else
        {
            int length = difference.ToString().Length;
            if (length < 3)
            {
                return 1;
            }
            else
            {
                return (int)(difference / Mathf.Pow(10, length - 1) * Mathf.Pow(10, length - 3));
            }
        }
    }

    #endregion

    public SoundStartButton GetSoundStartButtonComponent()
    {
        // Returns null when this object has no SoundStartButton.
        return gameObject.GetComponent<SoundStartButton>();
    }
}
