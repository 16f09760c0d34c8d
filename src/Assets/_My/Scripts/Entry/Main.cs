/*
 * Boots the game: it survives scene changes, caps frame rate at 60 and initializes the shared data
 * managers. It then loads the login scene in the background and activates it once progress reaches
 * 0.9, where Unity holds a load while activation is off, and the mLoadTime check passes.
 */
using UnityEngine;
using CALNELIA.Common;
using System.Collections;
using UnityEngine.UI;

public class Main : ControllerSingleton<Main>
{
    public Animator mLoadingBox;
    public float mLoadTime;

    AsyncOperation ao;
    ITime _time = new ITime();

    void Awake()
    {
        DontDestroyOnLoad(this);
        Application.targetFrameRate = 60;

        ManageTemplate<IPrefsManage>.Instance.mAwake();

        ManageTemplate<BaseDatas>.Instance.mAwake();
        ManageTemplate<BuyPrizeBase>.Instance.mAwake();
        ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance.mAwake();
    }

    void Start()
    {
        // StartCoroutine runs LoadSceneAsync up to its yield at once, so ao is already set when
        // the next line uses it.
        StartCoroutine(LoadSceneAsync());
        ao.allowSceneActivation = false;
    }

    void Update()
    {
        ProgressBar();
    }

    void ProgressBar()
    {
        if (ao.progress == 0.9f && _time.mDeltaTime(mLoadTime))
        {
            ao.allowSceneActivation = true;
        }
    }

    IEnumerator LoadSceneAsync()
    {
        ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(SceneName.LoginScene);
        yield return ao;
    }
}
