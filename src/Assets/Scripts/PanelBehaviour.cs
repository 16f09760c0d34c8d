using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// base of the menu panels (login, option, purchase)
/// </summary>
public class PanelBehaviour : ControllerSingleton<PanelBehaviour>
{
    #region UIEvent
    /// <summary>
    /// load the scene in the background
    /// </summary>
    public void Btn_LoadLevelAsync(int sceneID)
    {
        SceneManager.LoadSceneAsync(sceneID);
    }

    /// <summary>
    /// open a panel
    /// </summary>
    public void Btn_Open(Animator ani)
    {
        ani.SetBool("IsOpen", true);
    }

    /// <summary>
    /// close a panel
    /// </summary>
    public void Btn_Close(Animator ani)
    {
        ani.SetBool("IsOpen", false);
    }
    #endregion
}
