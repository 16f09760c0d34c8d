/*
 * Runs the purchase screen: Btn_Buy starts a purchase by id and opens the loading panel, and
 * Update polls the purchase state each frame, loading the avatar scene on success or showing the
 * failure panel, resetting the state to Null in both cases so each result is handled once.
 */
using UnityEngine;
using CALNELIA.Common;

using UnityEngine.UI;
using MK.Purchase;

/// <summary>
/// shopcart panel
/// </summary>

public class PurchasePanelManage : PanelBehaviour
{
                  
    #region UIVariables
    public Animator _loadingPanel;
    public Animator _FailedPanel;
    public Animator _PurchasedPanel;

    public Text _txt_faild;
    #endregion

    #region PrivateVariables   
    private PurchaseAndroidManager _purchase;

    private PanelOpenAudioManager _menuAudio;
    #endregion

    #region UnityEvent
    void Start()
    {
        _menuAudio = ManageTemplate<PanelOpenAudioManager>.Instance;

        _purchase = PurchaseAndroidManager.Instance;
    }

    void Update()
    {
        if (_purchase.State == PurchaseAndroidManager.PurchaseState.Finished)
        {
            _loadingPanel.SetBool("IsOpen", false);
            _purchase.State = PurchaseAndroidManager.PurchaseState.Null;
            Btn_LoadLevelAsync(SceneName.AvatarScene);
        }
        else if (_purchase.State == PurchaseAndroidManager.PurchaseState.Failded)
        {
            _FailedPanel.SetTrigger("start");
            _loadingPanel.SetBool("IsOpen", false);
            _purchase.State = PurchaseAndroidManager.PurchaseState.Null;
        }
    }
    #endregion

    #region AdsMethod
    public void Btn_Buy(int id)
    {
        // Buy runs before the loading panel opens; if it finishes within the call, Update closes
        // the panel on the next frame.
        _purchase.Buy(id);
        _loadingPanel.SetBool("IsOpen", true);
        _menuAudio.ButtonDown();
    }

    public void Btn_Back()
    {
        // Returns to the login scene.
        base.Btn_LoadLevelAsync(SceneName.LoginScene);
        _menuAudio.ButtonDown();
        _menuAudio.OpenPanel(0.1f);
    }
    #endregion 
}
