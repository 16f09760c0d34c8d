/*
 * Runs the gift box panel: Event_FreeGift grants the gift type FreeGiftManage chose, either a
 * random hero or 5000 gold, and briefly shows the matching panel; the other handlers play one of
 * three sounds or close the box.
 */
using UnityEngine;
using System.Collections;
using CALNELIA.Audio;

/// <summary>
/// manage the prize box and unlock the prize display panel
/// </summary>
public class GiftPanelManage : ControllerSingleton<GiftPanelManage>
{
    #region UIVariable
    public Animator _aniFreeGoldPanel;
    public Animator _aniFreeHeroPanel;
    #endregion

    #region PrivateVariable
    private Animator _aniMine;

    private FreeGiftManage _fg;

    private AudioDatas _audioData;
    private mAudio[] _audios;
    #endregion

    #region UnityEvents
    void Start()
    {
        _aniMine = gameObject.GetComponent<Animator>();
        _fg = ManageTemplate<FreeGiftManage>.Instance;

        _audioData = ManageTemplate<AudioDatas>.Instance;
        // Event_PlayAudio indexes this array, so ids 0 to 2 are valid.
        _audios = new mAudio[]
        {
            //free gift
            new mAudio(gameObject,false,_audioData.GiftPackage[0],false),
            //unlock panel
            new mAudio(gameObject,false,_audioData.GiftPackage[1],false),
            //destory
            new mAudio(gameObject,false,_audioData.GiftPackage[2],false),
        };
    }
    #endregion

    #region PublicMethods
    public void Event_PlayAudio(int id = 0)
    {
        _audios[id].Play();
    }
    #endregion

    #region UIEvents
    /// <summary>
    /// button,free winning
    /// </summary>
    public void Event_FreeGift()
    {
        // A Null gift type does nothing.
        if(_fg.mGiftType == FreeGiftManage.GiftType.Hero)
        {
            FreeHeroPanelManage.Instance.mUnlockRandHero();
            StartCoroutine(ExitFreeGift(_aniFreeHeroPanel));
        }else if(_fg.mGiftType == FreeGiftManage.GiftType.Golds)
        {
            // Free gold here is a fixed 5000, independent of mGoldOfLevel.
            FreeGoldPanelManage.Instance.mGoldNum(5000);
            StartCoroutine(ExitFreeGift(_aniFreeGoldPanel));
        }
    }

    /// <summary>
    /// button,close the panel
    /// </summary>
    public void Btn_ExitGiftPanel()
    {
        // Only the animator flag closes the box; gift state is untouched.
        _aniMine.SetBool("IsOpen", false);
    }
    #endregion

    #region Coroutine
    /// <summary>
    /// exit animation from unlock panel
    /// </summary>
    IEnumerator ExitFreeGift(Animator ani)
    {
        // The panel opens, stays for one second of scaled time, closes, and then the scoreboard
        // refreshes its prop score.
        ani.SetBool("IsOpen", true);
        yield return new WaitForSeconds(1f);
        ani.SetBool("IsOpen", false);
        ControllerSingleton<ScoreboardPanelManage>.Instance.OnUpdatePropScore();
    }
    #endregion
}
