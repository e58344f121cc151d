// Stand-in for Prime31's Flurry analytics plug-in (FlurryAndroid): nothing is sent; sessions and events are written
// to Debug.Log.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAndroid
{
    public static void onStartSession(string apiKey, bool initializeInAppPurchases, bool enableTestAds)
    {
        Debug.Log("[FlurryAndroid] session started");
    }

    public static void logEvent(string eventName)
    {
        Debug.Log("[FlurryAndroid] event " + eventName);
    }

    public static void logEvent(string eventName, Dictionary<string, string> parameters)
    {
        var pairs = new List<string>();
        foreach (var p in parameters) pairs.Add(p.Key + "=" + p.Value);
        Debug.Log("[FlurryAndroid] event " + eventName + " {" + string.Join(", ", pairs) + "}");
    }
}
