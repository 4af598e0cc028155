// Stand-in for Google Play Games, a sign-in service (UnityEngine.Social, UnityEngine.SocialPlatforms,
// GooglePlayGames): sign-in answers success, and each report or list prints what it was given.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("Social: signed in");
                // Every call in this stub succeeds at once without contacting any service, whereas
                // the real Google Play Games calls can fail and answer later.
                callback(true);
            }
        }

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Social: score " + score + " to " + board);
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Social: progress " + progress + " on " + achievementID);
            callback(true);
        }

        public static void ShowAchievementsUI() => Debug.Log("Social: achievements shown");
        public static void ShowLeaderboardUI() => Debug.Log("Social: leaderboards shown");
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public static PlayGamesPlatform Activate() => Instance;
        public void SignOut() => UnityEngine.Debug.Log("Social: signed out");
    }
}
