// Stand-in for the Sollenex portal SDK (SollenexAPI), used by SollenexSDK.cs: there is no portal here. Initialize
// makes the API object; it never becomes ready, sends no events to its listener, and its user is a guest with no id
// or token; calls are written to Debug.Log.
using UnityEngine;

public class SollenexAPI
{
    /// <summary>The SDK's settings.</summary>
    public static class Settings
    {
        public static bool Debug;
    }

    /// <summary>The user's account.</summary>
    public class ServicesApi
    {
        public long GetUserId() { return 0L; }
        public bool IsGuest() { return true; }
        public string GetUsername() { return "Guest"; }
        public string GetGameAuthToken() { return string.Empty; }
    }

    /// <summary>The portal's statistics.</summary>
    public class StatsApi
    {
        public void Submit(string statName, long value)
        {
            Log("stat " + statName + " = " + value + ": not sent");
        }
    }

    /// <summary>The portal's window and button on a phone.</summary>
    public class MobileApi
    {
        public void OpenSollenexWindow() { Log("OpenSollenexWindow: no portal window"); }
        public void ButtonHide() { }
        public void ButtonSetNativeRendering(bool native) { }
    }

    private static SollenexAPI api;

    public readonly ServicesApi Services = new ServicesApi();
    public readonly StatsApi Stats = new StatsApi();
    public readonly MobileApi Mobile = new MobileApi();

    private SollenexAPI() { }

    /// <summary>Makes the API object (once); GetAPI returns it from then on.</summary>
    public static SollenexAPI Initialize(long gameId, string apiKey)
    {
        if (api == null) { api = new SollenexAPI(); Log("initialized; there is no portal, the API never becomes ready"); }
        return api;
    }

    /// <summary>The API object, or null before Initialize.</summary>
    public static SollenexAPI GetAPI() { return api; }

    /// <summary>Always false: there is no portal to connect to.</summary>
    public bool IsReady() { return false; }

    /// <summary>Names the GameObject and method that would receive the SDK's events; none are sent.</summary>
    public void SetEventListener(string gameObjectName, string methodName)
    {
        Log("event listener " + gameObjectName + "." + methodName);
    }

    public void MessageReceived(string eventName) { }
    public void OnPause() { }
    public void OnResume() { }

    private static void Log(string message)
    {
        if (Settings.Debug) UnityEngine.Debug.Log("[SollenexAPI] " + message);
    }
}
