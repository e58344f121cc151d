// Stand-in for Prime31's Google Play Game Services plug-in (GPGManager): the events the game listens to. Only the
// failures PlayGameServices answers with are ever raised, as nobody signs in.
using System;
using System.Collections.Generic;

/// <summary>
/// Declares the plug-in's events, but only four are ever raised here, each a failure and each
/// through its internal Raise helper, which does nothing when there is no listener. The success
/// events are never raised here, unlike the plug-in, where Google Play's answers raise them.
/// </summary>
public static class GPGManager
{
    public static event Action<string> authenticationSucceededEvent;
    public static event Action<string> authenticationFailedEvent;
    public static event Action licenseCheckFailedEvent;
    public static event Action<string> profileImageLoadedAtPathEvent;
    public static event Action userSignedOutEvent;
    public static event Action<string> reloadDataForKeyFailedEvent;
    public static event Action<string> reloadDataForKeySucceededEvent;
    public static event Action<string> loadCloudDataForKeyFailedEvent;
    public static event Action<int, string> loadCloudDataForKeySucceededEvent;
    public static event Action<string> updateCloudDataForKeyFailedEvent;
    public static event Action<int, string> updateCloudDataForKeySucceededEvent;
    public static event Action<string> clearCloudDataForKeyFailedEvent;
    public static event Action<string> clearCloudDataForKeySucceededEvent;
    public static event Action<string> deleteCloudDataForKeyFailedEvent;
    public static event Action<string> deleteCloudDataForKeySucceededEvent;
    public static event Action<string, string> unlockAchievementFailedEvent;
    public static event Action<string, bool> unlockAchievementSucceededEvent;
    public static event Action<string, string> incrementAchievementFailedEvent;
    public static event Action<string, bool> incrementAchievementSucceededEvent;
    public static event Action<string, string> revealAchievementFailedEvent;
    public static event Action<string> revealAchievementSucceededEvent;
    public static event Action<string, string> submitScoreFailedEvent;
    public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
    public static event Action<string, string> loadScoresFailedEvent;
    public static event Action<List<GPGScore>> loadScoresSucceededEvent;

    internal static void RaiseAuthenticationFailed(string error)
    {
        if (authenticationFailedEvent != null) authenticationFailedEvent(error);
    }

    internal static void RaiseSubmitScoreFailed(string leaderboardId, string error)
    {
        if (submitScoreFailedEvent != null) submitScoreFailedEvent(leaderboardId, error);
    }

    internal static void RaiseLoadScoresFailed(string leaderboardId, string error)
    {
        if (loadScoresFailedEvent != null) loadScoresFailedEvent(leaderboardId, error);
    }

    internal static void RaiseUpdateCloudDataForKeyFailed(string error)
    {
        if (updateCloudDataForKeyFailedEvent != null) updateCloudDataForKeyFailedEvent(error);
    }
}
