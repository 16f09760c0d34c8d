// Stand-in for the sign-in/leaderboard, ad and billing services, written for this project: no network, answers
// come from memory and from what the host or a test sets.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        internal static readonly LocalUser user = new LocalUser();
        public static ILocalUser localUser { get { return user; } }

        /// <summary>
        /// Unlike Unity, which hands the score to the active social platform, this only keeps the
        /// highest score per board in memory, and only while signed in.
        /// </summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok && (!StandIn.Scores.TryGetValue(board, out long best) || score > best)) StandIn.Scores[board] = score;
            callback?.Invoke(ok);
        }

        /// <summary>
        /// Logs the stored scores instead of opening the platform's leaderboard screen as Unity
        /// does.
        /// </summary>
        public static void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboard:" + (StandIn.Scores.Count == 0 ? " (empty)" : ""));
            foreach (var kv in StandIn.Scores) Debug.Log("  " + kv.Key + ": Player " + kv.Value);
        }

        internal class LocalUser : ILocalUser
        {
            public bool authenticated { get; internal set; }
            public IUserProfile[] friends { get { return new IUserProfile[0]; } }
            public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
            public void LoadFriends(Action<bool> callback) { callback?.Invoke(authenticated); }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile { }

    public interface ILocalUser
    {
        bool authenticated { get; }
        IUserProfile[] friends { get; }
        void Authenticate(Action<bool> callback);
        void LoadFriends(Action<bool> callback);
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static ShowResult? ready;

        // Stand-in only: makes one ad ready that reports result when shown; null makes none ready.
        public static void StandInReady(ShowResult? result) { ready = result; }

        /// <summary>
        /// Empty here; in Unity Ads it starts the SDK for gameId.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) { }
        public static bool IsReady(string placementId) { return ready.HasValue; }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = ready ?? ShowResult.Failed;
            ready = null;
            options?.resultCallback?.Invoke(result);
        }
    }
}

namespace UnityEngine.Purchasing
{
    // The billing store behind MK.Purchase.PurchaseAndroidManager: unpaid unless a test makes it pay.
    public static class BillingStore
    {
        static bool paying;
        static readonly List<string> owned = new List<string>();

        public static void PayForTests(bool pays) { paying = pays; }

        public static bool Buy(string productId)
        {
            if (!paying) return false;
            if (!owned.Contains(productId)) owned.Add(productId);
            return true;
        }

        public static string[] Restore() { return owned.ToArray(); }

        internal static void Reset() { paying = false; owned.Clear(); }
    }
}
