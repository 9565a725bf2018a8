using UnityEngine;

/// <summary>
/// Sign-in, scores, achievements and leaderboards through Unity's Social API (Google Play Games on
/// Android). Signing in sets MyDeviceInfo.CLOUD_ID to the user id, which the cloud save uses.
/// </summary>
public class MyGameCenter
{
    public static void Login()
    {
        Social.localUser.Authenticate((bool nSuccess) =>
        {
            DEF.DEBUG("[GameCenter] Login : " + nSuccess);
            if (nSuccess)
            {
                MyDeviceInfo.CLOUD_ID = Social.localUser.id;
                DEF.DEBUG("[GameCenter] " + Social.localUser.userName + " : " + MyDeviceInfo.CLOUD_ID);
            }
        });
    }

    public static void ReportScore(string nLeaderboardID, long nScore)
    {
        Social.ReportScore(nScore, nLeaderboardID, (bool nSuccess) =>
        {
            DEF.DEBUG("[GameCenter] ReportScore " + nLeaderboardID + " : " + nSuccess);
        });
    }

    public static void ShowAchievement()
    {
        Social.ShowAchievementsUI();
    }

    public static void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }
}
