// Stand-in for the AdColony video ads plug-in (AdColony): no video is ever available, so nothing is shown and no
// callback is called; calls are written to Debug.Log.
using UnityEngine;

public static class AdColony
{
    public delegate void VideoStartedDelegate();
    public delegate void VideoFinishedDelegate();
    public delegate void V4VCResultDelegate(bool success, string name, int amount);

    public static VideoStartedDelegate OnVideoStarted;
    public static VideoFinishedDelegate OnVideoFinished;
    public static V4VCResultDelegate OnV4VCResult;

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        Debug.Log("[AdColony] configured with " + zoneIds.Length + " zone(s); no video will be available");
    }

    /// <summary>Always false: there are no videos.</summary>
    public static bool IsVideoAvailable(string zoneId) { return false; }

    /// <summary>Always false: there are no rewarded videos.</summary>
    public static bool IsV4VCAvailable(string zoneId) { return false; }

    /// <summary>Shows nothing and returns false: there are no videos.</summary>
    public static bool ShowVideoAd(string zoneId)
    {
        Debug.Log("[AdColony] ShowVideoAd " + zoneId + ": no video available");
        return false;
    }

    /// <summary>Shows nothing and returns false: there are no rewarded videos.</summary>
    public static bool ShowV4VC(bool popupResult, string zoneId)
    {
        Debug.Log("[AdColony] ShowV4VC " + zoneId + ": no video available");
        return false;
    }
}
