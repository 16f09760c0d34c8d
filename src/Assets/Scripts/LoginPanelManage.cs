/*
 * Handles the login menu: each button plays the button and panel-open sounds, then loads a scene
 * or opens a panel through PanelBehaviour. The guide panel opens only while the saved login count
 * is zero or less, and both that check and starting a game record a login through SetLoginCounter.
 */
using UnityEngine;
using CALNELIA.Common;

public class LoginPanelManage : PanelBehaviour
{
    #region UIVariables
    public Animator _ani_GuidePanel;
    #endregion
    #region PrivateVariables
    private PanelOpenAudioManager _menuAudio;
    #endregion

    #region UnityEvent
    void Start()
    {
        _menuAudio = ManageTemplate<PanelOpenAudioManager>.Instance;
    }
    #endregion

    #region UIEvent
    /// <summary>
    /// open the guide panel on the first login
    /// </summary>
    public void Event_StartWind()
    {
        if (ManageTemplate<IPrefsManage>.Instance.mLoginNum <= 0)
        {
            _ani_GuidePanel.SetBool("IsOpen", true);
            ManageTemplate<IPrefsManage>.Instance.SetLoginCounter();
        }
    }
    /// <summary>
    /// Load Level
    /// </summary>
    public void Btn_PlayGame()
    {
        _menuAudio.ButtonDown();
        // The 0.1 argument goes to PanelOpenAudioManager.OpenPanel in every button here.
        _menuAudio.OpenPanel(0.1f);
        base.Btn_LoadLevelAsync(SceneName.GameScene);

        ManageTemplate<IPrefsManage>.Instance.SetLoginCounter();
    }

    /// <summary>
    /// Load scene for the shopping cart
    /// </summary>
    public void Btn_shopCart()
    {
        _menuAudio.ButtonDown();
        _menuAudio.OpenPanel(0.1f);
        base.Btn_LoadLevelAsync(SceneName.PurchaseScene);
    }

    /// <summary>
    /// Load the avatar of the scene
    /// </summary>
    public void Btn_avatar()
    {
        _menuAudio.ButtonDown();
        _menuAudio.OpenPanel(0.1f);
        base.Btn_LoadLevelAsync(SceneName.AvatarScene);
    }

    public void Btn_option(Animator ani)
    {
        _menuAudio.ButtonDown();
        _menuAudio.OpenPanel(0.1f);
        // Opens the given panel animator rather than loading a scene.
        base.Btn_Open(ani);
    }
    #endregion
}
