/*
 * A Unity component that keeps one persistent instance and initializes the Sollenex API in Awake.
 * It tracks the current user from the API's events. Init registers HandleSollenexEvent as the
 * API's event listener, and the user and token events refresh the static user id, token and guest
 * flag that UserId, IsGuest and SubmitStat read. Application pause and resume are passed on to the
 * API.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;


public sealed class SollenexSDK : MonoBehaviour 
{


    /// <summary>
    /// These fields are static, so they outlive scene loads and can be read without the instance. A
    /// user counts as a guest until an event reports otherwise.
    /// </summary>
    private static string mAuthToken = string.Empty;
    private static long mUserId;
    private static bool mGuest = true;
    private static Dictionary<string, int> om;

    public static long UserId { get { return mUserId; } }
    public static bool IsGuest { get { return mGuest; } }
    public static string UserName
    {
        get
        {
            var api = SollenexAPI.GetAPI();
            // Until the API exists and is ready, the fixed name "ios_guest" is returned on every
            // platform.
            if (api == null || !api.IsReady()) return "ios_guest";
            return api.Services.GetUsername();
        }
    }

    public static SollenexSDK Instance { get; private set; }

	public void SubmitStat (string table, long value)
	{
		var api = SollenexAPI.GetAPI ();

        // Stats are submitted only when the API is ready and the user is not a guest; otherwise
        // only a log line is written.
        if(api.IsReady() && !mGuest)
        {
            api.Stats.Submit(table, value);
        }
        else
        {
            Log("Kong is not ready");
        }
	}

    public void OpenWindow()
    {
        SollenexAPI.GetAPI().Mobile.OpenSollenexWindow();
    }

	void Awake ()
	{
        // The first instance keeps itself across scene loads. Any later copy destroys its game
        // object and returns before Init, so Init runs only for the kept instance.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
            Destroy(this);
            return;
        }

        Init();
    }

    void OnApplicationPause(bool pause)
    {
        var api = SollenexAPI.GetAPI();
        if (api == null)
        {
            return;
        }

        // A pause value of false means the app has come back to the foreground.
        if (!pause)
        {
            Debug.Log("Resume");
            api.OnResume();
        }
        else
        {
            Debug.Log("Pause");
            api.OnPause();
        }
    }

	private void Log (string text)
	{
		Debug.Log ("[KONSDK] "+text);
	}

    void Init()
    {
        SollenexAPI.Settings.Debug = true;

		SollenexAPI api = SollenexAPI.Initialize(0L, "YOUR_SOLLENEX_API_KEY");
		// The method name string matches HandleSollenexEvent below, so renaming that method
		// requires changing this string too.
		api.SetEventListener("SollenexSDK", "HandleSollenexEvent");
    
        api.Mobile.ButtonHide();
        api.Mobile.ButtonSetNativeRendering(false);
    }
    

    void HandleSollenexEvent(string eventName)
    {
        var api = SollenexAPI.GetAPI();
        switch (eventName)
        {
            case "KONG_API_EVENT_READY":
                Debug.Log("Sollenex API is ready");
                break;
            // User changes and token changes both refresh the id and guest flag from the API. Only
            // the token event also refreshes the stored auth token.
            case "KONG_API_EVENT_USER_CHANGED":
                mUserId = api.Services.GetUserId();
                mGuest = api.Services.IsGuest();
                Debug.Log("user " + mUserId + " " + (mGuest ? "is" : "is not") + " a guest");
                break;
            case "KONG_API_EVENT_GAME_AUTH_TOKEN_CHANGED":
                mUserId = api.Services.GetUserId();
                mAuthToken = api.Services.GetGameAuthToken();
                mGuest = api.Services.IsGuest();
                Debug.Log("user " + mUserId + " " + (mGuest ? "is" : "is not") + " a guest");
                Debug.Log("game auth has changed");
                break;
            case "KONG_API_EVENT_OPENING_SOLLENEX":
                Debug.Log("Sollenex Window is opening");
                break;
            case "KONG_API_EVENT_CLOSED_SOLLENEX":
                Debug.Log("Sollenex Window is closed");
                break;
            case "KONG_API_EVENT_SERVICE_UNAVAILABLE":
                Debug.Log("Sollenex Service Unavailable");
                break;
        }
        // Every event, including any that match no case, is passed on to the API after the local
        // handling.
        api.MessageReceived(eventName);
    }

}
