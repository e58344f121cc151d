/*
 * Main-menu controller, reachable through a static instance. Awake fixes the sleep timeout, frame
 * rate and time scale, and sends launch analytics, some of them only once through MainMenuStats
 * and FlurryManager flags. It then initialises push notifications, location downloads,
 * FacebookListener, daily rewards and ad caching, and stores a first-play date preference. Start
 * shows the main menu background through ShowScreen. OnApplicationPause saves cloud state on
 * pause, reports a resumed play on return, and flushes PlayerPrefsWrapper in both cases.
 */
using System.Collections;
using System.Collections.Generic;
using Elsarex.Statistics;
using UnityEngine;
using Ads;
using System;

public class MenuScreenManager : MonoBehaviour {
    public const int VERSION_CODE = 53;
    public static readonly int MAJOR_VERSION = 2;    // x.
    public static readonly int MINOR_VERSION = 3;    // .x
    public static readonly int FIX_VERSION = 1;
    public static readonly string POSTFIX = string.Empty;     //a,b,r,p,x
    public static readonly int POSTFIX_NUMBER = 0;
    /// <summary>
    /// With 2, 3, 1 and an empty postfix this gives "2.3.1". A fix of 0 drops the third part
    /// ("2.3"). POSTFIX_NUMBER is appended only when POSTFIX is non-empty and the number is
    /// non-zero, so "b" with 2 gives "2.3.1b2".
    /// </summary>
    public static readonly string VERSIONNUMBER = MAJOR_VERSION + "." + MINOR_VERSION
        + (FIX_VERSION.ToString() == "0" ? string.Empty : "." + FIX_VERSION.ToString()) + POSTFIX + (POSTFIX == null || POSTFIX == string.Empty ? string.Empty : POSTFIX_NUMBER == 0 ? string.Empty : POSTFIX_NUMBER.ToString());
    public static readonly string VERSION = VERSIONNUMBER + string.Empty;
    private static MenuScreenManager instance = null;
    /// <summary>
    /// Static, so it outlives this instance; the next Awake consumes it and clears it.
    /// </summary>
    private static bool receiveNewPlayerId = false;
    private static bool deviceWarningShowed = false;

    private MenuScreen currentScreen = null;

    [SerializeField]
    private int dayToDaily = 1;


    public static MenuScreenManager GetInstance() {
        return instance;
    }
    public static bool ReceiveNewPlayerId
    {
        get
        {
            return receiveNewPlayerId;
        }
        set
        {
            receiveNewPlayerId = value;
        }
    }

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        DataTransporter.SetData(DataTransKey.PreloadedLocation, LocationType.Stadion);
        AdXTracking.SendCachedEvents();


        Flurry.Init();
        // The flag is cleared before sending, so "first_app_launch" goes out only while it is
        // still set.
        if (FlurryManager.AppLaunch)
        {
            FlurryManager.AppLaunch = false;
            Flurry.Send("first_app_launch", null);
            Debug.Log("[Flurry] send app_launch");
        }
        Statistics.LogEvent("app_start");


        // The player ID is reloaded before PushNotifications is initialised.
        if (receiveNewPlayerId)
        {
            PushNotifications.Instance.LoadPlayerID();
            receiveNewPlayerId = false;
        }
        PushNotifications.Instance.Initialize();
        LocationDownloader.Instance.Initialize();

        // This "game_plays" event with is_from_idle true is sent only while FirstStart is false.
        // Once FirstStart is true, resuming in OnApplicationPause sends the false variant instead.
        if (!MainMenuStats.FirstStart)
        {
            MainMenuStats.FirstStart = true;
            Dictionary<string, object> eventData = new Dictionary<string, object>();
            eventData.Add("is_from_idle", true);
            Keen.Send("game_plays", eventData);
            AdXTracking.Send("Launch", string.Empty, string.Empty);
        }

        instance = this;
        // Resets time to normal speed, whatever value timeScale had.
        Time.timeScale = 1;

        Application.targetFrameRate = 60;

        // The first pass only sets NeediCloud, so HighscoresStorage.Refresh runs only once that
        // flag is already true.
        if (!MainMenuStats.NeediCloud)
        {
            MainMenuStats.NeediCloud = true;
        }
        else
        {
            HighscoresStorage.Refresh();
        }

        FacebookListener.Init();

        // If the stored "AdXPlayTime" string is missing or cannot be parsed, today's UTC date is
        // written in the "u" format. A parsable value is left unchanged.
        System.DateTime myDateTime = System.DateTime.UtcNow.Date;
        string myDateString = PlayerPrefsWrapper.GetString("AdXPlayTime", string.Empty);
        if (!System.DateTime.TryParse(myDateString, out myDateTime))
        {
            PlayerPrefsWrapper.SetString("AdXPlayTime", System.DateTime.UtcNow.Date.ToString("u"));
        }

        if (MainMenuStats.DailyRewardsInit)
            Client.Instance.RequestDailyRewards();

        AdCacheController.Instance.Initialize();
    }
    
    void Start() {
        Medals.Instance.ShowMedalsOnCurrentLocation();
        ShowScreen(MainMenuBackground.GetInstance());
    }

    /// <summary>
    /// Yields frames while subtracting fixedDeltaTime each frame from 1 second, so with a 0.02 step
    /// it waits 50 frames, whatever the real time. It then shows the banner popup.
    /// </summary>
    private IEnumerator WaitAndShowBanner()
    {
        float delay = 1.0f;
        while (delay > 0.0f)
        {
            delay -= Time.fixedDeltaTime;
            yield return null;
        }
        AdCacheController.Instance.ShowBannerPopup(null);
    }

    /// <summary>
    /// On the first call currentScreen is null, so only OnShow runs. Passing the current screen
    /// again calls OnHide and then OnShow on it.
    /// </summary>
    public void ShowScreen(MenuScreen screen) {
        if (currentScreen != null)
        {
            currentScreen.OnHide();
        }
        currentScreen = screen;
        currentScreen.OnShow();
    }

    void OnApplicationPause(bool pause) {
        // Cleared on both pause and resume.
        MainMenuStats.MainComics = false;
        if (pause)
        {
            Game_iCloudManager.GetInstance().SaveState();
        }
        else 
        {
            if (MainMenuStats.FirstStart)
            {
                Debug.Log("idle");
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("is_from_idle", false);
                Keen.Send("game_plays", eventData);
                AdXTracking.Send("Launch", string.Empty, string.Empty);
            }

        }
        // Preferences are saved after either branch.
        PlayerPrefsWrapper.Save();
    }

    void OnDestroy()
    {
        // Clears the static instance, so GetInstance returns null after destruction.
        instance = null;
    }
}
