/*
 * Grants free gold: mGoldNum shows the amount, adds it to saved gold, refreshes the scoreboard and
 * plays a sound, and mGoldOfLevel picks the free amount from BaseDatas by how many props were
 * unlocked when Start ran.
 */
using UnityEngine;
using UnityEngine.UI;
using CALNELIA.Audio;

/// <summary>
/// free gold script
/// </summary>
public class FreeGoldPanelManage : ControllerSingleton<FreeGoldPanelManage>
{
    #region UIVariable
    public Text text;
    #endregion
    #region PrivateVariable
    private AudioDatas _audioData;
    private mAudio _audio;

    private int _prop;
    private int[] _coins;
    #endregion

    #region UnityEvent
    void Start()
    {
        _audioData = ManageTemplate<AudioDatas>.Instance;
        _audio = new mAudio(gameObject, false, _audioData.GiftGold, false);

        _prop = ManageTemplate<IPrefsManage>.Instance.mPropUnlockData;
        _coins = ManageTemplate<BaseDatas>.Instance.mFreeCoinArray;
    }
    #endregion

    public void mGoldNum(int num)
    {
        text.text = "+" + num.ToString();
        ManageTemplate<IPrefsManage>.Instance.mGold += num;

        //panel scoreboard gold ui
        ControllerSingleton<ScoreboardPanelManage>.Instance._txtGold.text = ManageTemplate<IPrefsManage>.Instance.mGold.ToString();

        //if gold greater than maxgold, is all purchased
        if (ManageTemplate<IPrefsManage>.Instance.mGold + ManageTemplate<IPrefsManage>.Instance.mPropUnlockGold > 999999)
        {
            // Over 999999 combined gold, saved gold becomes -1 and every prop counts as unlocked.
            ManageTemplate<IPrefsManage>.Instance.mGold = -1;
            ManageTemplate<IPrefsManage>.Instance.mPropUnlockGold = 0;
            ManageTemplate<IPrefsManage>.Instance.mIsAllPropsUnlocked = true;
        }

        _audio.Play();
    }

    /// <summary>
    /// judging gold of level
    /// </summary>
    public int mGoldOfLevel()
    {
        // Props 0 to 8 use entry 0, then each group of four moves up one entry: 9-12 entry 1,
        // 13-16 entry 2, up to 25-28 entry 5, and 29 or more entry 6. Example: 14 props give entry
        // 2.
        if(_prop<13 && _prop > 8)
        {
            return _coins[1];
        }else if(_prop < 17 && _prop > 12)
        {
            return _coins[2];
        }
        else if (_prop < 21 && _prop > 16)
        {
            return _coins[3];
        }
        else if (_prop < 25 && _prop > 20)
        {
            return _coins[4];
        }
        else if (_prop < 29 && _prop > 24)
        {
            return _coins[5];
        }else if(_prop >28)
        {
            return _coins[6];
        }
        return _coins[0];
    }
}
