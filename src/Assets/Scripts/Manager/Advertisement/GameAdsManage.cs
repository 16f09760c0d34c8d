/*
 * Shows a rewarded video ad on request and records how it ended in mPlayADState. mShowRewardedAd
 * pauses the music and arms _isStart, and Update then polls each frame until the "rewardedVideo"
 * placement is ready. When it is ready, Update shows the ad and disarms itself, and
 * HandleShowResult later resumes the music and stores the outcome. If the ad is still not ready
 * after more than 5 seconds of accumulated frame time, the state becomes LoadFaild and the music
 * resumes. Start must run before mShowRewardedAd, because it sets _music.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameAdsManage
    : ControllerSingleton<GameAdsManage>
{
    public enum PlayAdsState
    {
        Null,
        LoadFaild,
        Finished,
        Skipped,
        Failed
    }

    /// <summary>
    /// Stays Null while a request is pending; either HandleShowResult or the timeout in Update
    /// replaces it.
    /// </summary>
    PlayAdsState _playAdsState;
    public GameAdsManage.PlayAdsState mPlayADState
    {
        get { return _playAdsState; }
        set { _playAdsState = value; }
    }


    float _timer;
    bool _isStart;
    MusicManager _music;

	void Start ()
    {
        _music = MusicManager.Instance;

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
	}

    void Update()
    {
        if (!_isStart)
            return;
        
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // Music stays paused until this callback fires when the ad ends.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            // Clearing _isStart here stops Update from showing the ad again, and resetting _timer
            // keeps the timeout check below from firing.
            _isStart = false;
            _timer = 0;
        }
        else
        {
            _timer += Time.deltaTime;
        }

        // _timer grows only on frames where the ad is not ready. For example, at 60 fps about 300
        // unready frames trip this branch.
        if(_timer>5)
        {
            _playAdsState = PlayAdsState.LoadFaild;
            _isStart = false;
            _timer = 0;
            _music.Pause(false);
        }
    }

    public void mShowRewardedAd()
    {
        _isStart = true;
        _playAdsState = PlayAdsState.Null;
        _music.Pause(true);
    }

    void HandleShowResult(ShowResult result)
    {
        _music.Pause(false);
        
        switch (result)
        {
            case ShowResult.Finished:
                _playAdsState = PlayAdsState.Finished;
                Debug.Log("The Ads was successfully shown.");
                break;
            case ShowResult.Skipped:
                _playAdsState = PlayAdsState.Skipped;
                Debug.Log("The Ads was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                _playAdsState = PlayAdsState.Failed;
                Debug.LogError("The Ads failed to be shown.");
                break;
        }
    }
}
