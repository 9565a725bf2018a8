// Stand-in for Unity's Social API (Google Play Games sign-in): signs in the machine's user on the
// next frame; scores and the achievements and leaderboard screens print a line.
using System;

namespace UnityEngine.SocialPlatforms
{
    public sealed class LocalUser
    {
        public bool authenticated { get; private set; }
        public string id { get; private set; } = "";
        public string userName { get; private set; } = "";

        public void Authenticate(Action<bool> callback)
        {
            Console.WriteLine("social: Authenticate()");
            EngineLoop.NextFrame(() =>
            {
                authenticated = true;
                id = userName = Environment.UserName;
                callback?.Invoke(true);
            });
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static SocialPlatforms.LocalUser localUser { get; } = new SocialPlatforms.LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine($"social: ReportScore({score}, {board})");
            EngineLoop.NextFrame(() => callback?.Invoke(localUser.authenticated));
        }

        public static void ShowAchievementsUI() => Console.WriteLine("social: ShowAchievementsUI()");
        public static void ShowLeaderboardUI() => Console.WriteLine("social: ShowLeaderboardUI()");
    }
}
