/*
 * Buttons for a message box: load a scene by build index, close the box, switch to the score
 * panel, or swap the box for the guide panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// message box management
/// </summary>
public class MessageBoxManage : MonoBehaviour
{
    #region UIEvent
    /// <summary>
    /// load scene
    /// </summary>
    public void Btn_LoadScene(int sceneID)
    {
        SceneManager.LoadScene(sceneID);
    }
    /// <summary>
    /// close the box
    /// </summary>
    public void Btn_CloseBox()
    {
        gameObject.GetComponent<Animator>().SetBool("IsOpen", false);
    }

    public void Btn_OpenScorePanel()
    {
        // Hides the active panel object, then opens the score panel and lets it receive raycasts.
        ControllerSingleton<PanelBehaviour>.Instance.gameObject.SetActive(false);
        ControllerSingleton<ScoreboardPanelManage>.Instance.Event_OpenScrose();

        UIGlobal.mScorePanel.SetBool("IsOpen", true);
        UIGlobal.mScorePanel.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

    public void Btn_OpenGuidesPanel()
    {
        Btn_CloseBox();

        GuidePanelManage.Instance.gameObject.GetComponent<Animator>().SetBool("IsOpen", true);
    }
    #endregion
}
