/*
 * Signs the local user in through Unity's Social API on Start and, if that succeeds, loads their
 * friends and prints them. ReportScore and ShowLeaderboard do nothing until the user is
 * authenticated. Calls made before then are dropped, not queued.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LeaderboardsManager 
    :ControllerSingleton<LeaderboardsManager>
{
    const string _lbID = "com.welvania.crawlingworm.score";

	// Use this for initialization
	void Start () 
    {
        Social.localUser.Authenticate(HandleAuthenticated);
        print("*************************************");
	}

    void HandleAuthenticated(bool success)
    {
        print("***HandleAuthenticated: sucess = " + success);
        if (success)
        {
            Social.localUser.LoadFriends(HandleFriendsLoaded);
        }
    }

    /// <summary>
    /// The success flag is ignored; whatever Social.localUser.friends holds gets printed.
    /// </summary>
    void HandleFriendsLoaded(bool succes)
    {
        foreach (IUserProfile friend in Social.localUser.friends)
        {
            print("* friend = " + friend);
        }
    }

    /// <summary>
    /// Without a leaderboardID argument, the score goes to the _lbID board.
    /// </summary>
    public void ReportScore(long score, string leaderboardID = _lbID)
    {
        Debug.Log(string.Format("Best score = {0}, The ID = {1}",score,_lbID));
        if (Social.localUser.authenticated)
        {
            // HandleScoreReported only prints the outcome, so a failed report is not retried.
            Social.ReportScore(score, leaderboardID, HandleScoreReported);
        }
    }

    public void HandleScoreReported(bool success)
    {
        print("***HandleScoreReported: sucess = " + success);
    }

    public void ShowLeaderboard()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
    }
}
