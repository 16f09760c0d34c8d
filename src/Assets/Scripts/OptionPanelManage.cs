/*
 * Runs the options panel: toggles for music and sound seeded from saved settings, buttons for the
 * guide, credits, exit box and purchase restore, and a return to the paused main scene. Update
 * polls PurchaseAndroidManager each frame; a finished restore closes the loading panel and loads
 * the avatar scene, a failed one shows the failure panel. Resetting the state to Null after either
 * outcome makes each result handled once.
 */
using UnityEngine;
using CALNELIA.Common;

using UnityEngine.UI;
using MK.Purchase;

/// <summary>
/// this script of panel option
/// </summary>
public class OptionPanelManage : PanelBehaviour
{
    #region UIVariables
    public Animator _ani_GuidePanel;
    public Animator _ani_CreditsPanel;
    public Animator _loadingPanel;
    public Animator _Failedpanel;

    public Text mMusicText;
    public Text mSoundText;
    #endregion

    #region PrivateVariables
    private bool _musicIsOn;
    private bool _soundIsOn;

    private IPrefsManage _prefs;
    private PurchaseAndroidManager _purchase;

    private PanelOpenAudioManager _menuAudio;
    #endregion

    #region PublicAttribute
    /// <summary>
    /// These properties only read and write the local flags; they change neither the labels nor the
    /// saved settings.
    /// </summary>
    public bool mMusicIsOn
    {
        get { return _musicIsOn; }
        set { _musicIsOn = value; }
    }

    public bool mSoundIsOn
    {
        get { return _soundIsOn; }
        set { _soundIsOn = value; }
    }
    #endregion

    #region UnityEvents
    void Awake()
    {
        _prefs = ManageTemplate<IPrefsManage>.Instance;
        _purchase = PurchaseAndroidManager.Instance;
        _menuAudio = ManageTemplate<PanelOpenAudioManager>.Instance;

        //set the value of two buttons
        _musicIsOn = _prefs.mIsMusic;
        // The labels show the saved state when the panel wakes.
        _soundIsOn = _prefs.mIsSound;

        if (_musicIsOn)
            mMusicText.text = "on";
        else
            mMusicText.text = "off";

        if (_soundIsOn)
            mSoundText.text = "on";
        else
            mSoundText.text = "off";
    }

    void Update()
    {
        if (_purchase.State == PurchaseAndroidManager.PurchaseState.Finished)
        {
            _loadingPanel.SetBool("IsOpen", false);
            // Without this reset the scene load would repeat every frame.
            _purchase.State = PurchaseAndroidManager.PurchaseState.Null;
            Btn_LoadLevelAsync(SceneName.AvatarScene);
        }else if(_purchase.State == PurchaseAndroidManager.PurchaseState.Failded)
        {
            _Failedpanel.SetTrigger("start");
            _loadingPanel.SetBool("IsOpen", false);
            _purchase.State = PurchaseAndroidManager.PurchaseState.Null;
        }
    }
    #endregion

    #region UIEvent
    /// <summary>
    /// resume the main scene
    /// </summary>
    public void Btn_Back()
    {
        // Back resumes the main scene through GameMainLoop's state.
        GameMainLoop.Instance.mMainSceneState = GameMainLoop.MainSceneState.UnPause;

        _menuAudio.ButtonDown();
        _menuAudio.OpenPanel(0.1f);
    }

    /// <summary>
    /// Closes the given panel animator through PanelBehaviour before playing the sounds.
    /// </summary>
    public void Btn_Back_Close(Animator ani)
    {
        base.Btn_Close(ani);

        _menuAudio.ButtonDown();
        _menuAudio.OpenPanel(0.1f);
    }

    /// <summary>
    /// Music switch
    /// </summary>
    public void Btn_Music()
    {
        if (_musicIsOn == true)
        {
            _musicIsOn = false;
            mMusicText.text = "off";
            // SoundSwitch gets true when music turns off and false when it turns on.
            MusicManager.Instance.SoundSwitch(true);
        }
        else
        {
            _musicIsOn = true;
            mMusicText.text = "on";
            MusicManager.Instance.SoundSwitch(false);
        }

        _menuAudio.ButtonDown();
    }

    /// <summary>
    /// Sound switch
    /// </summary>
    public void Btn_Sound()
    {
        if (_soundIsOn == true)
        {
            _soundIsOn = false;
            mSoundText.text = "off";
            // Sound effects are gated through the global AudioGlobal flag rather than a manager
            // call.
            AudioGlobal.IsPlaySound = false;
        }
        else
        {
            _soundIsOn = true;
            mSoundText.text = "on";
            AudioGlobal.IsPlaySound = true;
        }

        _menuAudio.ButtonDown();
    }

    /// <summary>
    /// to load guides panel
    /// </summary>
    public void Btn_Instructions()
    {
        // Guides open with the IsOpen flag, the same one other panels here use.
        _ani_GuidePanel.SetBool("IsOpen", true);
        _menuAudio.ButtonDown();
        _menuAudio.OpenPanel(0.1f);
    }

    /// <summary>
    /// to load exit box
    /// </summary>
    public void Btn_Exit()
    {
        UIGlobal.mExitBox.SetBool("IsOpen", true);
        GameMainLoop.Instance.mMainSceneState=GameMainLoop.MainSceneState.Null;
        _menuAudio.ButtonDown();
    }

    public void Btn_Credits()
    {
        // Credits open by trigger; CreditsPanelManage closes them with its end trigger.
        _ani_CreditsPanel.SetTrigger("start");
        _menuAudio.ButtonDown();
    }

    /// <summary>
    /// open the loading panel
    /// </summary>
    public void Btn_RestPurchase()
    {
        _loadingPanel.SetBool("IsOpen", true);
        // The loading panel stays open until Update sees Finished or Failded.
        _purchase.Restore();
        _menuAudio.ButtonDown();
    }
    #endregion
}
