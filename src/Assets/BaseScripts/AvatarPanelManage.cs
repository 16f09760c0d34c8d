/*
 * Drives the avatar scene's panel. Awake caches the prefs, purchase and panel-audio managers and
 * starts the scroll and purchasing managers, and Start then starts the scroll effect and calls
 * SetImageSwitch for PlayerGlobal.mRoleID. PurchaseAndroidManager.Buy sets its State before it
 * returns, so Update picks up a store result on its next run. Finished calls mPurchaseFinished,
 * while Failded only logs the hero's name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CALNELIA.Common;
using MK.Purchase;

/// <summary>
/// the panel of the avatar scene: starts its managers, play / buy / back buttons
/// </summary>
public class AvatarPanelManage : ControllerSingleton<AvatarPanelManage>
{
    #region UIVariables
    public Image mImgPrice;
    public Image mImgPlay;
    public Material mMaterial;
    public AnimationCurve mScaleCurve;
    #endregion

    #region PrivateVariables
    /// <summary>
    /// PurchaseAndroidManager's Reward gives nothing for index 7, so this hero is unlocked only
    /// through mPurchaseFinished when Update sees Finished.
    /// </summary>
    private const int _heroProductID = 7;   // PurchaseAndroidManager: one hero

    private IPrefsManage _prefs;
    private PurchaseAndroidManager _purchase;
    private PanelOpenAudioManager _menuAudio;
    #endregion

    #region UnityEvent
    void Awake()
    {
        _prefs = ManageTemplate<IPrefsManage>.Instance;
        _purchase = PurchaseAndroidManager.Instance;
        _menuAudio = ManageTemplate<PanelOpenAudioManager>.Instance;

        ManageTemplate<IScrollInit>.Instance.mAwake();
        // AvatarPurchasing is started here, ahead of Start, which calls its SetImageSwitch.
        ManageTemplate<AvatarPurchasing>.Instance.mAwake();
    }

    void Start()
    {
        // after IScrollAvatarManage.Awake (its ScrollRect)
        ManageTemplate<IScrollAvatarEffect>.Instance.mAwake();
        ManageTemplate<AvatarPurchasing>.Instance.SetImageSwitch(PlayerGlobal.mRoleID);
    }

    void Update()
    {
        ManageTemplate<IScrollAvatarEffect>.Instance.mUpdate();

        if (_purchase.State == PurchaseAndroidManager.PurchaseState.Finished)
        {
            // Cleared before handling, so the result reaches mPurchaseFinished once and not again
            // on every later frame.
            _purchase.State = PurchaseAndroidManager.PurchaseState.Null;
            ManageTemplate<AvatarPurchasing>.Instance.mPurchaseFinished();
        }
        else if (_purchase.State == PurchaseAndroidManager.PurchaseState.Failded)
        {
            _purchase.State = PurchaseAndroidManager.PurchaseState.Null;
            Debug.Log("Purchase failed: " + ManageTemplate<BaseDatas>.Instance.mAvatarNameArray[PlayerGlobal.mRoleID]);
        }
    }
    #endregion

    #region UIEvent
    /// <summary>
    /// play with the chosen hero, if bought
    /// </summary>
    public void Btn_Play()
    {
        // Btn_Buy has the opposite check, so for a given hero only one of the two buttons acts.
        if (!_prefs.mGetHeroPurchaseData(PlayerGlobal.mRoleID))
            return;

        _prefs.mCurrentHero = PlayerGlobal.mRoleID;
        _menuAudio.ButtonDown();
        SceneManager.LoadSceneAsync(SceneName.GameScene);
    }

    /// <summary>
    /// buy the chosen hero
    /// </summary>
    public void Btn_Buy()
    {
        if (_prefs.mGetHeroPurchaseData(PlayerGlobal.mRoleID))
            return;

        _menuAudio.ButtonDown();
        _purchase.Buy(_heroProductID);
    }

    /// <summary>
    /// back to the menu
    /// </summary>
    public void Btn_Back()
    {
        _menuAudio.ButtonDown();
        _menuAudio.OpenPanel(0.1f);
        SceneManager.LoadSceneAsync(SceneName.LoginScene);
    }
    #endregion
}
