// Stand-in for Prime31's Google Play Game Services plug-in (PlayGameServices, GPGPlayerInfo, GPGScore,
// GPGLeaderboardTimeScope, GPGAchievementMetadata): there is no Google Play here, so the player is never signed in.
// Sign-in answers with GPGManager.authenticationFailedEvent; calls that need a signed-in player answer with their
// failed events; the others only write to Debug.Log.
using UnityEngine;

public enum GPGLeaderboardTimeScope
{
    AllTime,
}

/// <summary>The signed-in player; never made here, as nobody signs in.</summary>
public class GPGPlayerInfo
{
    public string playerId;
    public string name;
    public string avatarUrl;
}

/// <summary>One leaderboard entry.</summary>
public class GPGScore
{
    public string playerId;
    public long value;
    public string avatarUrl;
}

/// <summary>An achievement's description.</summary>
public class GPGAchievementMetadata
{
}

public static class PlayGameServices
{
    internal const string NotSignedIn = "not signed in: Google Play Game Services are not available in this build";
    public static void enableDebugLog(bool shouldEnable) { }

    /// <summary>Always false: nobody signs in.</summary>
    public static bool isSignedIn() { return false; }

    /// <summary>Always null: nobody is signed in.</summary>
    public static GPGPlayerInfo getLocalPlayerInfo() { return null; }

    /// <summary>Sign-in fails at once: raises GPGManager.authenticationFailedEvent.</summary>
    public static void authenticate()
    {
        Log("authenticate: failed, " + NotSignedIn);
        GPGManager.RaiseAuthenticationFailed(NotSignedIn);
    }

    public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope)
    {
        Log("showLeaderboard " + leaderboardId + " (" + timeScope + "): no screen to show it on");
    }

    public static void showAchievements()
    {
        Log("showAchievements: no screen to show them on");
    }

    /// <summary>Raises GPGManager.submitScoreFailedEvent: scores need a signed-in player.</summary>
    public static void submitScore(string leaderboardId, long score)
    {
        Log("submitScore " + score + " to " + leaderboardId + ": failed, " + NotSignedIn);
        GPGManager.RaiseSubmitScoreFailed(leaderboardId, NotSignedIn);
    }

    /// <summary>Raises GPGManager.loadScoresFailedEvent: scores need a signed-in player.</summary>
    public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalWindow)
    {
        Log("loadScoresForLeaderboard " + leaderboardId + ": failed, " + NotSignedIn);
        GPGManager.RaiseLoadScoresFailed(leaderboardId, NotSignedIn);
    }

    /// <summary>Raises GPGManager.updateCloudDataForKeyFailedEvent: cloud data needs a signed-in player.</summary>
    public static void setStateData(string data, int key)
    {
        Log("setStateData key " + key + ": failed, " + NotSignedIn);
        GPGManager.RaiseUpdateCloudDataForKeyFailed(NotSignedIn);
    }

    private static void Log(string message)
    {
        Debug.Log("[PlayGameServices] " + message);
    }
}
