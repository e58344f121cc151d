// Stand-in for the AdX install-tracking plug-in (AdXTracking): nothing is sent; events are written to Debug.Log.
using UnityEngine;

public static class AdXTracking
{
    public static void Send(string eventName, string data, string currency)
    {
        Debug.Log("[AdXTracking] event " + eventName + (string.IsNullOrEmpty(data) ? "" : " " + data) + (string.IsNullOrEmpty(currency) ? "" : " " + currency));
    }

    public static void SendCachedEvents()
    {
        Debug.Log("[AdXTracking] send cached events: none");
    }
}
