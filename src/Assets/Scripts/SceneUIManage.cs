/*
 * Gates the pause button: mPause starts true so Btn_Pause does nothing until mIsPause runs a
 * one-second timer that clears it, after which a press sets GameMainLoop to Pause.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// the manege of scene main ui
/// </summary>
public class SceneUIManage : ControllerSingleton<SceneUIManage>
{
    #region VariablePublic
    public bool mPause;
    #endregion

    #region PrivateManage
    private PanelOpenAudioManager _menuAudio;
    #endregion
    #region UnityEvent
    void Start()
    {
        mPause = true;
        _menuAudio = ManageTemplate<PanelOpenAudioManager>.Instance;
    }
    #endregion

    #region UIEvent
    public void Btn_Pause()
    {
        if (mPause == false)
        {
            GameMainLoop.Instance.mMainSceneState = GameMainLoop.MainSceneState.Pause;
            _menuAudio.ButtonDown();
        }
    }
    #endregion

    #region PublicMethod
    /// <summary>
    /// play stop button delay
    /// </summary>
    public void mIsPause()
    {
        // Each call starts another timer; every one of them only clears the flag.
        StartCoroutine(Timer());
    }
    #endregion

    #region Coroutine
    IEnumerator Timer()
    {
        // WaitForSeconds uses scaled time.
        yield return new WaitForSeconds(1f);
        mPause = false;
    }
    #endregion
}
