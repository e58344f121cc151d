/*
 * Bridges the Unity game to Android services: a Java plugin reached through AndroidJavaClass
 * calls, Google Play Games sign-in, leaderboards and cloud events through the Prime31 GPGManager,
 * AdColony video ads, native alert dialogs and the Android back key. Awake creates the Java bridge
 * once and subscribes every GPG handler, and OnDestroy removes them again. Start then reads the
 * stored useGPG preference to decide whether to prompt, sign in silently or do nothing. That value
 * (0 declined, 1 or no stored value means ask, 2 accepted) is the state shared by the prompt, the
 * sign-in path and the failure handlers. Successful sign-in and loaded scores pass the player's
 * id, transliterated name, avatars and friends to Client and raise the survival progress. Most
 * wrapper methods do nothing, or return a fallback value, until the static Java class handle is
 * set.
 */
using Prime31;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EvreRio.Net.Protocol;

/// <summary>
/// Meant to live as one component in the scene; the first Awake claims the static instance and
/// later copies leave the shared state alone.
/// </summary>
public class ElsarexAndroidPlugin : MonoBehaviour {
    /// <summary>
    /// Set only by the first Awake; Unity's object-to-bool test in Awake treats a destroyed
    /// instance as absent.
    /// </summary>
    private static ElsarexAndroidPlugin instance = null;
    public static ElsarexAndroidPlugin Instance => ElsarexAndroidPlugin.instance;

    /// <summary>
    /// Handed to the Java side through FlurryChangeIds as soon as the bridge instance is created.
    /// </summary>
    public const string FLURRY_ID = "YOUR_FLURRY_API_KEY";
    public const string APP_BUNDLE_NAME = "com.sollenex.mobile.zalrivik.google";
    public const string GOOGLE_APP_ID = "YOUR_GOOGLE_APP_ID";
    /// <summary>
    /// Invoked only from OnV4VCResult, and only when AdColony reports a successful reward; a plain
    /// video ad never raises it.
    /// </summary>
    public System.Action OnAdSuccess;

    public const string GOOGLE_LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";//Leaderboard_Sheep
    public const string PUBLIC_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

    /// <summary>
    /// Passed with adZoneIds to AdColony.Configure in Awake; the zone list is also what
    /// IsAdvertiseAvailable and PlayAdvertise scan.
    /// </summary>
    private string adColonyAppId = "YOUR_ADCOLONY_APP_ID";
    private string[] adZoneIds = { "YOUR_ADCOLONY_ZONE_ID" };
    private void OnVideoStarted()
    {
        Debug.Log("AdColony Video started");
    }
    private void OnVideoFinished()
    {
        Debug.Log("AdColony Video finish");
    }
    /// <summary>
    /// Reward callback shared by both ad kinds in PlayAdvertise; it forwards to OnAdSuccess only
    /// when success is true and a listener is set.
    /// </summary>
    private void OnV4VCResult(bool success, string name, int amount)
    {
        Debug.Log("AdColony Result: " + success + " name: " + name + " amount: " + amount);
        if (success && OnAdSuccess != null)
            OnAdSuccess();
    }
    /// <summary>
    /// True as soon as any configured zone has either a rewarded (V4VC) or a plain video ready,
    /// checking zones in array order; an empty zone list gives false.
    /// </summary>
    public bool IsAdvertiseAvailable()
    {
        if (adZoneIds.Length < 1)
            return false;
        foreach (string zone in adZoneIds)
        {
            if (AdColony.IsV4VCAvailable(zone))
                return true;
            if (AdColony.IsVideoAvailable(zone))
                return true;
        }
        return false;
    }
    /// <summary>
    /// Shows at most one ad: the first zone in array order that has anything ready, preferring the
    /// rewarded ad within that zone over a plain video, then stops the loop. With no zones or
    /// nothing ready, nothing is shown and no callback fires.
    /// </summary>
    public void PlayAdvertise()
    {
        if (adZoneIds.Length < 1)
            return;
        foreach (string zone in adZoneIds)
        {
            if (AdColony.IsV4VCAvailable(zone))
            {
                // Callbacks are assigned just before each show, so they point at this instance
                // whenever an ad actually starts.
                AdColony.OnVideoStarted = OnVideoStarted;
                AdColony.OnVideoFinished = OnVideoFinished;
                AdColony.OnV4VCResult = OnV4VCResult;
                AdColony.ShowV4VC(false, zone);
                break;
            }
            else if (AdColony.IsVideoAvailable(zone))
            {
                AdColony.OnVideoStarted = OnVideoStarted;
                AdColony.OnVideoFinished = OnVideoFinished;
                AdColony.OnV4VCResult = OnV4VCResult;
                AdColony.ShowVideoAd(zone);
                break;
            }
        }
    }
    //Translit
    private static Dictionary<string, string> translitDB = null;

    /// <summary>
    /// Maps each Cyrillic letter to a Latin spelling and copies every other character unchanged, so
    /// "Жук 7" becomes "Zhuk 7" (Ж to Zh, у to u, к to k, space and digit kept). Null or empty
    /// input returns an empty string rather than null.
    /// </summary>
    public static string Translit(string strOriginal)
    {
        if (string.IsNullOrEmpty(strOriginal))
            return string.Empty;

        // The static table is created without locking, so the first call is expected on Unity's
        // main thread.
        if (translitDB == null)
            translitDB = new Dictionary<string, string>()
            {
                { "а", "a" },
                { "б", "b" },
                { "в", "v" },
                { "г", "g" },
                { "д", "d" },
                { "е", "e" },
                { "ё", "yo" },
                { "ж", "zh" },
                { "з", "z" },
                { "и", "i" },
                { "й", "j" },
                { "к", "k" },
                { "л", "l" },
                { "м", "m" },
                { "н", "n" },
                { "о", "o" },
                { "п", "p" },
                { "р", "r" },
                { "с", "s" },
                { "т", "t" },
                { "у", "u" },
                { "ф", "f" },
                { "х", "h" },
                { "ц", "c" },
                { "ч", "ch" },
                { "ш", "sh" },
                { "щ", "sch" },
                { "ъ", "j" },
                { "ы", "i" },
                { "ь", "j" },
                { "э", "e" },
                { "ю", "yu" },
                { "я", "ya" },
                { "А", "A" },
                { "Б", "B" },
                { "В", "V" },
                { "Г", "G" },
                { "Д", "D" },
                { "Е", "E" },
                { "Ё", "Yo" },
                { "Ж", "Zh" },
                { "З", "Z" },
                { "И", "I" },
                { "Й", "J" },
                { "К", "K" },
                { "Л", "L" },
                { "М", "M" },
                { "Н", "N" },
                { "О", "O" },
                { "П", "P" },
                { "Р", "R" },
                { "С", "S" },
                { "Т", "T" },
                { "У", "U" },
                { "Ф", "F" },
                { "Х", "H" },
                { "Ц", "C" },
                { "Ч", "Ch" },
                { "Ш", "Sh" },
                { "Щ", "Sch" },
                { "Ъ", "J" },
                { "Ы", "I" },
                { "Ь", "J" },
                { "Э", "E" },
                { "Ю", "Yu" },
                { "Я", "Ya" }
            };

        var translitResult = new System.Text.StringBuilder();
        for (int i = 0; i < strOriginal.Length; i++)
        {
            var symbol = strOriginal[i];
            string translitedSymbol;
            // Each character is converted to a one-character string for the lookup; a multi-letter
            // key could never match this way.
            if (translitDB.TryGetValue(symbol.ToString(), out translitedSymbol))
                translitResult.Append(translitedSymbol);
            else
                translitResult.Append(symbol);
        }

        return translitResult.ToString();
    }
    private GPGAchievementMetadata[] achivments;

    /// <summary>
    /// Runs before Start, so the Java bridge exists by the time StartPlugin and SignInGPG query it
    /// (IsNetworkConnected returns false without it).
    /// </summary>
    private void Awake()
    {
        // A second component returns here without creating the bridge, subscribing handlers or
        // configuring ads.
        if (instance)
            return;
        instance = this;

        string config = string.Empty;
        // Creates the static Java class and instance once; later calls return early because both
        // handles are kept.
        GetJavaInstance("init");
        // -1 means the key has never been written; storing 0 here means a first launch does not
        // prompt until the key is deleted again, as ShowAchivments and NeedAuthorizate do.
        int useGPG = PlayerPrefsWrapper.GetInt("useGPG", -1);
        if (useGPG < 0)
            PlayerPrefsWrapper.SetInt("useGPG", 0);

        Debug.Log("Subscribe to events");
        // Every subscription made here must have a matching removal in OnDestroy, or the static
        // GPGManager events keep calling into a destroyed object.
        GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent += authenticationFailedEvent;
        GPGManager.licenseCheckFailedEvent += licenseCheckFailedEvent;
        GPGManager.profileImageLoadedAtPathEvent += profileImageLoadedAtPathEvent;
        GPGManager.userSignedOutEvent += userSignedOutEvent;
        GPGManager.reloadDataForKeyFailedEvent += reloadDataForKeyFailedEvent;
        GPGManager.reloadDataForKeySucceededEvent += reloadDataForKeySucceededEvent;
        GPGManager.loadCloudDataForKeyFailedEvent += loadCloudDataForKeyFailedEvent;
        GPGManager.loadCloudDataForKeySucceededEvent += loadCloudDataForKeySucceededEvent;
        GPGManager.updateCloudDataForKeyFailedEvent += updateCloudDataForKeyFailedEvent;
        GPGManager.updateCloudDataForKeySucceededEvent += updateCloudDataForKeySucceededEvent;
        GPGManager.clearCloudDataForKeyFailedEvent += clearCloudDataForKeyFailedEvent;
        GPGManager.clearCloudDataForKeySucceededEvent += clearCloudDataForKeySucceededEvent;
        GPGManager.deleteCloudDataForKeyFailedEvent += deleteCloudDataForKeyFailedEvent;
        GPGManager.deleteCloudDataForKeySucceededEvent += deleteCloudDataForKeySucceededEvent;
        GPGManager.unlockAchievementFailedEvent += unlockAchievementFailedEvent;
        GPGManager.unlockAchievementSucceededEvent += unlockAchievementSucceededEvent;
        GPGManager.incrementAchievementFailedEvent += incrementAchievementFailedEvent;
        GPGManager.incrementAchievementSucceededEvent += incrementAchievementSucceededEvent;
        GPGManager.revealAchievementFailedEvent += revealAchievementFailedEvent;
        GPGManager.revealAchievementSucceededEvent += revealAchievementSucceededEvent;
        GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
        GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
        GPGManager.loadScoresFailedEvent += loadScoresFailedEvent;
        GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;

        config = "version:1.0,store:google";
        // Configures AdColony with the app id and the same zone list that the ad methods later
        // scan.
        AdColony.Configure(
            config,
            adColonyAppId,
            adZoneIds);
    }
    /// <summary>
    /// Starts true, is set true again by StartPlugin and successful sign-in, and becomes false
    /// after a failed authentication.
    /// </summary>
    public static bool IsGPGAvailable => isGPGAvailable;

    /// <summary>
    /// Handles the Android back key while the game is not frozen (timeScale at least 0.001) and no
    /// tutorial step is showing. With a MainThread present it opens the pause menu if nothing else
    /// is on screen; otherwise it asks whether to quit.
    /// </summary>
    private void Update()
    {
        if (Input.GetKey(KeyCode.Escape) && Application.platform == RuntimePlatform.Android && UnityEngine.Time.timeScale >= 0.001f)
        {
            if (GameTutorial.Instance == null || GameTutorial.Instance.CurrentType == GameTutorialType.Hide)
            {
                if (MainThread.GetInstance())
                {
                    // The pause menu opens only when it exists and is closed, the game-over screen
                    // is hidden, and the market model exists and is hidden; a missing market model
                    // also blocks the menu.
                    if (InGamePauseMenu.GetInstance() && !InGamePauseMenu.GetInstance().Paused && !GameOverMenu.Showed && MarketVisualModel.Instance != null && !MarketVisualModel.Instance.Showed)
                        InGamePauseMenu.GetInstance().ShowMenu();
                }
                else
                {
                    // GetKey stays true every frame the key is held, so this flag keeps the alert
                    // and its handler from being added again until an answer arrives.
                    if(!askQuitStarted)
                    {
                        EtceteraAndroidManager.alertButtonClickedEvent += askQuitAction;
                        EtceteraAndroid.showAlert("Quit", "Are you sure you want to quit the game?", "Return", "Quit");
                        askQuitStarted = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Static so askQuitAction, itself a static delegate, can reset it; Start also clears it when a
    /// scene begins.
    /// </summary>
    private static bool askQuitStarted = false;
    /// <summary>
    /// Removes itself from the alert event first, so answers to later, unrelated alerts are not
    /// treated as quit answers; only the "Quit" button text ends the application.
    /// </summary>
    private static Action<string> askQuitAction = delegate(string button)
    {
        askQuitStarted = false;
        EtceteraAndroidManager.alertButtonClickedEvent -= askQuitAction;
        if (button == "Quit")
            Application.Quit();
    };

    /// <summary>
    /// Decides the sign-in path from useGPG read with a default of 1: 1 or a missing key shows the
    /// opt-in alert, 2 or more signs in without asking, and 0 leaves the player signed out.
    /// Example: after ShowAchivments deletes the key, the default 1 brings the alert back.
    /// </summary>
    private void StartPlugin()
    {
        int useGPG = PlayerPrefsWrapper.GetInt("useGPG", 1);
        isGPGAvailable = true;
        needToAuthorizateInGPG = false;
        if (useGPG == 1)
        {
            EtceteraAndroid.showAlert("Google Play Games", "Authorizate on Google Play Games ?", "Yes", "No");
            // The handler stays subscribed until OnButtonClicked sees "Yes" or "No", so it may
            // also receive clicks from other alerts shown meanwhile.
            EtceteraAndroidManager.alertButtonClickedEvent += OnButtonClicked;
        }
        else if (useGPG > 1)
        {
            // The flag must be set before SignInGPG, which authenticates only while it is true.
            needToAuthorizateInGPG = true;
            SignInGPG();
        }
    }

    public const string TEST_FLIGHT_ID = "YOUR_CRASH_SDK_ID";
    /// <summary>
    /// Sent as the last argument of the Java Instance call when the bridge is created.
    /// </summary>
    private static string CrashSdkId = "YOUR_CRASH_SDK_ID";
    private static bool isFirstAuth = true;

    /// <summary>
    /// Filled by authenticationSucceededEvent with the signed-in player's id, transliterated name
    /// and Google type; shared statically with the rest of the game.
    /// </summary>
    public static HighscoreInfo scoresInfo = new HighscoreInfo();
    /// <summary>
    /// True only while the player has opted in; SignInGPG and GoogleServicesUpdate both do nothing
    /// while it is false.
    /// </summary>
    public static bool needToAuthorizateInGPG = false;

    /// <summary>
    /// Fetches the Unity activity and asks the Java class for its instance, passing this object's
    /// name and a callback method name so Java can send messages back. On success it pushes the
    /// Flurry key and Google app id and then calls Create; if only the instance is missing, the
    /// next call tries again.
    /// </summary>
    void GetJavaInstance(string message)
    {
        if (javaClass != null && javaInstance != null)
            return;
        Debug.Log("ELSAREX: Start Elsarex Plugin");
        javaClass = new AndroidJavaClass("com.elsarex.zalrivik.ElsarexActivity");
        if (javaClass != null)
        {
            AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            // The Java side is addressed by GameObject name, so renaming the object changes where
            // its callbacks are sent.
            javaInstance = javaClass.CallStatic<AndroidJavaObject>("Instance", new object[4] { activity, gameObject.name, "GetJavaInstance", CrashSdkId });
            if (javaInstance == null)
                Debug.LogError("Can't get instance of Elsarex Plugin");
            else
            {
                FlurryChangeIds(FLURRY_ID);
                SetGoogleAppId(GOOGLE_APP_ID);
                javaInstance.Call("Create");
            }
        }
        else
            Debug.LogError("Can't get class of Elsarex Plugin");
    }

    private static bool isGPGAvailable = true;

    /// <summary>
    /// StartPlugin runs first so any silent sign-in is already requested; scores are loaded two
    /// seconds later, and LoadScores only logs if sign-in has not finished by then.
    /// </summary>
    private void Start()
    {
        StartPlugin();
        isFirstAuth = true;
        StartCoroutine(StartLoadingScores(2.0f));
        askQuitStarted = false;
    }
    /// <summary>
    /// True while a Play Services alert from GoogleServicesUpdate is open or has been shown,
    /// blocking further ones; it is cleared by either Install/Cancel answer or by a new "Yes".
    /// </summary>
    private bool googleServicesUpdateStarted = false;
    /// <summary>
    /// Answer to the opt-in alert. "Yes" records consent as 2 and starts sign-in, "No" records 0
    /// and, if not signed in, switches off the cloud save manager and refreshes its button. Any
    /// other button text leaves the handler subscribed.
    /// </summary>
    private void OnButtonClicked(string button)
    {
        if (button == "Yes")
        {
            // Set before SignInGPG and with the alert guard cleared, so a failed sign-in that
            // follows can still show the Play Services alert.
            needToAuthorizateInGPG = true;
            googleServicesUpdateStarted = false;
            SignInGPG();
            PlayerPrefsWrapper.SetInt("useGPG", 2);
            EtceteraAndroidManager.alertButtonClickedEvent -= OnButtonClicked;
            PushNotifications.Instance.CheckForUpdate();            
        }
        if (button == "No")
        {
            needToAuthorizateInGPG = false;
            PlayerPrefsWrapper.SetInt("useGPG", 0);
            // Cloud saving is turned off only when there is no existing session, so a player
            // already signed in keeps it.
            if (!PlayGameServices.isSignedIn())
            {
                if (Game_iCloudManager.GetInstance() != null)
                    Game_iCloudManager.GetInstance().IsActivated = false;
                iCloudEnablerButton.NeedRefresh();
            }
            EtceteraAndroidManager.alertButtonClickedEvent -= OnButtonClicked;
            PushNotifications.Instance.CheckForUpdate();
        }
    }

    /// <summary>
    /// Shows one Play Services alert per attempt, only while the player has opted in. With needURL
    /// the alert offers Install and waits for an answer; without it there is a single OK button and
    /// no handler, so the guard stays set for the rest of the session unless a new "Yes" clears it.
    /// </summary>
    private void GoogleServicesUpdate(string message, bool needURL)
    {
        if (!needToAuthorizateInGPG || googleServicesUpdateStarted)
            return;
        if (needURL)
        {
            EtceteraAndroid.showAlert("Google Play Games", message, "Cancel", "Install");
            EtceteraAndroidManager.alertButtonClickedEvent += OnGoogleServicesButtonClicked;
        }
        else
            EtceteraAndroid.showAlert("Google Play Games", message, "OK");
        googleServicesUpdateStarted = true;
    }

    /// <summary>
    /// Cancel withdraws consent by reusing the "No" path and storing 0; Install only opens the Play
    /// Services store page and keeps the stored choice, so sign-in is tried again on the next
    /// launch.
    /// </summary>
    private void OnGoogleServicesButtonClicked(string button)
    {
        if (button == "Cancel")
        {
            EtceteraAndroidManager.alertButtonClickedEvent -= OnGoogleServicesButtonClicked;
            googleServicesUpdateStarted = false;
            OnButtonClicked("No");
            needToAuthorizateInGPG = false;
            PlayerPrefsWrapper.SetInt("useGPG", 0);
        }
        if (button == "Install")
        {
            EtceteraAndroidManager.alertButtonClickedEvent -= OnGoogleServicesButtonClicked;
            googleServicesUpdateStarted = false;
            Application.OpenURL("http://play.google.com/store/apps/details?id=com.google.android.gms");
        }
    }

    /// <summary>
    /// Mirrors the subscriptions in Awake one for one; add or remove handlers in both places
    /// together.
    /// </summary>
    private void OnDestroy()
    {
        Debug.Log("Remove events");
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
        GPGManager.licenseCheckFailedEvent -= licenseCheckFailedEvent;
        GPGManager.profileImageLoadedAtPathEvent -= profileImageLoadedAtPathEvent;
        GPGManager.userSignedOutEvent -= userSignedOutEvent;
        GPGManager.reloadDataForKeyFailedEvent -= reloadDataForKeyFailedEvent;
        GPGManager.reloadDataForKeySucceededEvent -= reloadDataForKeySucceededEvent;
        GPGManager.loadCloudDataForKeyFailedEvent -= loadCloudDataForKeyFailedEvent;
        GPGManager.loadCloudDataForKeySucceededEvent -= loadCloudDataForKeySucceededEvent;
        GPGManager.updateCloudDataForKeyFailedEvent -= updateCloudDataForKeyFailedEvent;
        GPGManager.updateCloudDataForKeySucceededEvent -= updateCloudDataForKeySucceededEvent;
        GPGManager.clearCloudDataForKeyFailedEvent -= clearCloudDataForKeyFailedEvent;
        GPGManager.clearCloudDataForKeySucceededEvent -= clearCloudDataForKeySucceededEvent;
        GPGManager.deleteCloudDataForKeyFailedEvent -= deleteCloudDataForKeyFailedEvent;
        GPGManager.deleteCloudDataForKeySucceededEvent -= deleteCloudDataForKeySucceededEvent;
        GPGManager.unlockAchievementFailedEvent -= unlockAchievementFailedEvent;
        GPGManager.unlockAchievementSucceededEvent -= unlockAchievementSucceededEvent;
        GPGManager.incrementAchievementFailedEvent -= incrementAchievementFailedEvent;
        GPGManager.incrementAchievementSucceededEvent -= incrementAchievementSucceededEvent;
        GPGManager.revealAchievementFailedEvent -= revealAchievementFailedEvent;
        GPGManager.revealAchievementSucceededEvent -= revealAchievementSucceededEvent;
        GPGManager.submitScoreFailedEvent -= submitScoreFailedEvent;
        GPGManager.submitScoreSucceededEvent -= submitScoreSucceededEvent;
        GPGManager.loadScoresFailedEvent -= loadScoresFailedEvent;
        GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;
    }

    /// <summary>
    /// Submits only while signed in; a score of exactly 62823 is sent as 123, any other value
    /// unchanged.
    /// </summary>
    public void PostScore(long score)
    {
        if (PlayGameServices.isSignedIn())
            PlayGameServices.submitScore(GOOGLE_LEADERBOARD_ID, score != 62823 ? score : 123);
    }

    /// <summary>
    /// Picks the leaderboard for the three listed locations, and only while signed in; any other
    /// location, or no session, leaves the id empty and logs a warning instead of submitting.
    /// </summary>
    public void PostTimeScore(long timeInMilliseconds, LocationType location)
    {
        string leaderboard = string.Empty;
        if (PlayGameServices.isSignedIn())
            switch (location)
            {
                case LocationType.Stadion:
                    leaderboard = GOOGLE_LEADERBOARD_ID_STADION;
                    break;
                case LocationType.Sochi:
                    leaderboard = GOOGLE_LEADERBOARD_ID_FROZEN;
                    break;
                case LocationType.Inferno:
                    leaderboard = GOOGLE_LEADERBOARD_ID_INFERNO;
                    break;
            }

        if (!string.IsNullOrEmpty(leaderboard))
            PlayGameServices.submitScore(leaderboard, timeInMilliseconds);
        else
            Debug.LogWarning("SCORES : Time " + timeInMilliseconds + " not submit to " + location + ". Is signed in " + PlayGameServices.isSignedIn());
    }

    /// <summary>
    /// Requests all-time scores of the main leaderboard; results arrive later in
    /// loadScoresSucceededEvent or loadScoresFailedEvent.
    /// </summary>
    public void LoadScores()
    {
        if (PlayGameServices.isSignedIn())
        {
            Debug.Log("SCORES : Load Scores start");
            PlayGameServices.loadScoresForLeaderboard(GOOGLE_LEADERBOARD_ID, GPGLeaderboardTimeScope.AllTime, true, false);
        }
        else
            Debug.Log("SCORES : Load Scores FAIL. Not authorized!");
    }

    /// <summary>
    /// Cleared by a failed cloud load while no MainThread exists and set again after a successful
    /// load; here it only decides whether the not-signed-in message is logged.
    /// </summary>
    private static bool isFirstCloudLoading = true;

    public void LoadCloudData(int key = 0)
    {
        if (!PlayGameServices.isSignedIn())
        {
            if (isFirstCloudLoading)
                Debug.Log("LoadCloudData : Load cloud data FAIL. Not authorized!");
        }
    }

    /// <summary>
    /// Unlike the location overload, this does not check for a session before asking the library to
    /// show the board.
    /// </summary>
    public void ShowLeaderboard()
    {
        PlayGameServices.showLeaderboard(GOOGLE_LEADERBOARD_ID, GPGLeaderboardTimeScope.AllTime);
    }
    /// <summary>
    /// Uses the same location mapping and signed-in check as PostTimeScore; unknown locations or no
    /// session only log a warning.
    /// </summary>
    public void ShowLeaderboard(LocationType location)
    {
        string leaderboard = string.Empty;
        if (PlayGameServices.isSignedIn())
            switch (location)
            {
                case LocationType.Stadion:
                    leaderboard = GOOGLE_LEADERBOARD_ID_STADION;
                    break;
                case LocationType.Sochi:
                    leaderboard = GOOGLE_LEADERBOARD_ID_FROZEN;
                    break;
                case LocationType.Inferno:
                    leaderboard = GOOGLE_LEADERBOARD_ID_INFERNO;
                    break;
            }

        if (!string.IsNullOrEmpty(leaderboard))
            PlayGameServices.showLeaderboard(leaderboard, GPGLeaderboardTimeScope.AllTime);
        else
            Debug.LogWarning("SCORES : Cannot show leaderboard of " + location + ". Is signed in " + PlayGameServices.isSignedIn());
    }

    /// <summary>
    /// When not signed in, deleting useGPG makes StartPlugin read its default of 1, so the opt-in
    /// alert appears again instead of the achievements.
    /// </summary>
    public void ShowAchivments()
    {
        if (PlayGameServices.isSignedIn())
        {
            PlayGameServices.showAchievements();
        }
        else
        {
            PlayerPrefsWrapper.DeleteKey("useGPG");
            StartPlugin();
        }
    }

    /// <summary>
    /// Same reset as ShowAchivments: with no session the stored choice is dropped and the opt-in
    /// alert is shown again.
    /// </summary>
    public void NeedAuthorizate()
    {
        if (!PlayGameServices.isSignedIn())
        {
            PlayerPrefsWrapper.DeleteKey("useGPG");
            StartPlugin();
        }
    }

    /// <summary>
    /// Passing true records consent as 2 before the check. Authentication is requested only with a
    /// network connection (reported by the Java side, false without the bridge), no current
    /// session, and consent recorded in the flag.
    /// </summary>
    public void SignInGPG(bool needToAuthorizate = false)
    {
        if (needToAuthorizate)
        {
            needToAuthorizateInGPG = true;
            PlayerPrefsWrapper.SetInt("useGPG", 2);
        }
        if (IsNetworkConnected() && !PlayGameServices.isSignedIn() && needToAuthorizateInGPG)
        {
            PlayGameServices.enableDebugLog(false);
            GoogleIAB.enableLogging(false);
            PlayGameServices.authenticate();
        }
    }

    /// <summary>
    /// Rejects a session without a player id with an error popup and leaves everything else
    /// untouched. Otherwise it copies the id and transliterated name into scoresInfo and Client and
    /// loads the avatar.
    /// </summary>
    private void authenticationSucceededEvent(string param)
    {
        Debug.Log("authenticationSucceededEvent: " + param);

        if (PlayGameServices.getLocalPlayerInfo() == null || PlayGameServices.getLocalPlayerInfo().playerId == null)
        {
            PopupPaperSoftSimple.BuildSimpleWithTitle("Google Play Games error", "Unknown google player id", PopupButtonTamplate.OK, null);
            return;
        }

        if (PlayGameServices.getLocalPlayerInfo() != null)
        {
            scoresInfo.userId = PlayGameServices.getLocalPlayerInfo().playerId;
            scoresInfo.Name = Translit(PlayGameServices.getLocalPlayerInfo().name);
            scoresInfo.Type = HighscoreType.Google;
            scoresInfo.Avatar = null;
            Client.Instance.googleId = PlayGameServices.getLocalPlayerInfo().playerId;
            // The Google name replaces the display name only when that name is empty or still
            // contains "Hero "; any other name the player already has is kept.
            if (string.IsNullOrEmpty(Client.Instance.facebookName) || Client.Instance.facebookName.Contains("Hero "))
                Client.Instance.facebookName = Translit(PlayGameServices.getLocalPlayerInfo().name);
            Client.Instance.LoadGoogleAvatars(new Dictionary<string, string>() { { PlayGameServices.getLocalPlayerInfo().playerId, PlayGameServices.getLocalPlayerInfo().avatarUrl } });
            TimeStorage.RefreshSocialButtons();
            // The Flurry flag is cleared after sending, so the event goes out once while it
            // remains false.
            if (FlurryManager.GPGAuth)
            {
                Flurry.Send("gp_users");
                FlurryManager.GPGAuth = false;
            }
            Client.Instance.FirstSocialStatus = Client.SocialAuthStatus.OK;
            // The profile is pushed to the server only once Client has its own id; otherwise only
            // the local fields change.
            if (Client.Instance.IsIdLoaded())
                Client.Instance.UpdateProfile(Socialization.GooglePlus);
        }

        isGPGAvailable = true;
    }

    /// <summary>
    /// The delay gives sign-in started in Start time to finish before LoadScores checks for a
    /// session.
    /// </summary>
    private IEnumerator StartLoadingScores(float delay)
    {
        yield return new WaitForSeconds(delay);
        LoadScores();
    }

    /// <summary>
    /// Marks GPG unavailable and the social status failed. An error containing SIGN_IN_REQUIRED is
    /// treated as the player declining: consent is dropped to 0 and no alert appears.
    /// </summary>
    private void authenticationFailedEvent(string error)
    {
        Debug.Log("authenticationFailedEvent: " + error);
        isGPGAvailable = false;
        Client.Instance.FirstSocialStatus = Client.SocialAuthStatus.Fail;
        if (!string.IsNullOrEmpty(error) && error.Contains("SIGN_IN_REQUIRED"))
        {
            needToAuthorizateInGPG = false;
            PlayerPrefsWrapper.SetInt("useGPG", 0);
            return;
        }
        // The Java side reports why Play Services are unusable; only the four listed codes show an
        // alert, and any other string, including the wrapper's own fallback, shows nothing.
        string exError = PlayGamesAvailable();
        Debug.Log("authenticationFailedEvent: ExError = " + exError);

        switch (exError)
        {
            case ("SERVICE_MISSING"):
            case ("SERVICE_VERSION_UPDATE_REQUIRED"):
                GoogleServicesUpdate("You need to install the latest version of Google Play Services.", true);
                break;
            case ("SERVICE_DISABLED"):
            case ("SERVICE_INVALID"):
                GoogleServicesUpdate("Authorization is not possible because Google Play Services are not available.", false);
                break;
        }
    }

    private void licenseCheckFailedEvent()
    {
        Debug.Log("licenseCheckFailedEvent");
        Client.Instance.FirstSocialStatus = Client.SocialAuthStatus.Fail;
    }

    private void profileImageLoadedAtPathEvent(string path)
    {
        Debug.Log("profileImageLoadedAtPathEvent: " + path);
    }

    private void userSignedOutEvent()
    {
        Debug.Log("userSignedOutEvent");
    }

    private void reloadDataForKeyFailedEvent(string error)
    {
        Debug.Log("reloadDataForKeyFailedEvent: " + error);
    }

    private void reloadDataForKeySucceededEvent(string param)
    {
        Debug.Log("reloadDataForKeySucceededEvent: " + param);
    }

    /// <summary>
    /// Clears the first-load flag only when no MainThread exists; while signed in it then writes
    /// empty state data to slot 0.
    /// </summary>
    private void loadCloudDataForKeyFailedEvent(string error)
    {
        Debug.Log("loadCloudDataForKeyFailedEvent: " + error);
        if (isFirstCloudLoading && MainThread.GetInstance() == null)
        {
            isFirstCloudLoading = false;
        }
        if (PlayGameServices.isSignedIn())
            PlayGameServices.setStateData(string.Empty, 0);
    }

    /// <summary>
    /// A successful load marks the first authentication done and re-arms the first-load flag used
    /// by LoadCloudData.
    /// </summary>
    private void loadCloudDataForKeySucceededEvent(int key, string data)
    {
        Debug.Log("loadCloudDataForKeySucceededEvent:" + data);
        isFirstAuth = false;
        isFirstCloudLoading = true;
    }

    private void updateCloudDataForKeyFailedEvent(string error)
    {
        Debug.Log("updateCloudDataForKeyFailedEvent: " + error);
    }

    private void updateCloudDataForKeySucceededEvent(int key, string data)
    {
        Debug.Log("updateCloudDataForKeySucceededEvent: " + data);
    }

    private void clearCloudDataForKeyFailedEvent(string error)
    {
        Debug.Log("clearCloudDataForKeyFailedEvent: " + error);
    }

    private void clearCloudDataForKeySucceededEvent(string param)
    {
        Debug.Log("clearCloudDataForKeySucceededEvent: " + param);
    }

    private void deleteCloudDataForKeyFailedEvent(string error)
    {
        Debug.Log("deleteCloudDataForKeyFailedEvent: " + error);
    }

    private void deleteCloudDataForKeySucceededEvent(string param)
    {
        Debug.Log("deleteCloudDataForKeySucceededEvent: " + param);
    }

    private void unlockAchievementFailedEvent(string achievementId, string error)
    {
        Debug.Log("unlockAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error);
    }

    private void unlockAchievementSucceededEvent(string achievementId, bool newlyUnlocked)
    {
        Debug.Log("unlockAchievementSucceededEvent. achievementId: " + achievementId + ", newlyUnlocked: " + newlyUnlocked);
    }

    private void incrementAchievementFailedEvent(string achievementId, string error)
    {
        Debug.Log("incrementAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error);
    }

    private void incrementAchievementSucceededEvent(string achievementId, bool newlyUnlocked)
    {
        Debug.Log("incrementAchievementSucceededEvent. achievementId: " + achievementId + ", newlyUnlocked: " + newlyUnlocked);
    }

    private void revealAchievementFailedEvent(string achievementId, string error)
    {
        Debug.Log("revealAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error);
    }

    private void revealAchievementSucceededEvent(string achievementId)
    {
        Debug.Log("revealAchievementSucceededEvent: " + achievementId);
    }

    private void submitScoreFailedEvent(string leaderboardId, string error)
    {
        Debug.Log("submitScoreFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error);
    }

    private void submitScoreSucceededEvent(string leaderboardId, Dictionary<string, object> scoreReport)
    {
        Debug.Log("submitScoreSucceededEvent");
        Utils.logObject(scoreReport);
    }

    private void loadScoresFailedEvent(string leaderboardId, string error)
    {
        Debug.Log("loadScoresFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error);
    }

    /// <summary>
    /// Walks the loaded entries, skipping values below 1. The local player's entry updates survival
    /// progress and profile data; every other entry becomes a Google friend, avatars are requested
    /// for each counted player, and the friend list is posted once after the loop.
    /// </summary>
    private void loadScoresSucceededEvent(List<GPGScore> scores)
    {
        Debug.Log("SCORES LOADED:");
        Utils.logObject(scores);

        foreach (GPGScore score in scores)
        {
            if (score.value < 1) continue;

            // The local player is looked up again for every entry, so this relies on a signed-in
            // session while the results are processed.
            if (score.playerId == PlayGameServices.getLocalPlayerInfo().playerId)
            {
                // Same remapping as PostScore, so a value of 62823 read back becomes 123 before it
                // reaches the progress check.
                if (score.value == 62823)
                    score.value = 123;

                // Progress is only raised, never lowered: a stored 40 with a loaded 55 becomes 55,
                // while a loaded 30 leaves 40.
                if (LevelLoader.Instance != null && (int)score.value > LevelLoader.Instance.GetLevelProgress(Constants.LevelPack.SURVIVAL, 0))
                    LevelLoader.Instance.SetLevelProgress(Constants.LevelPack.SURVIVAL, 0, (int)score.value);

                string translitedName = Translit(PlayGameServices.getLocalPlayerInfo().name);

                bool needToRefresh = false;
                if (Client.Instance.facebookName == string.Empty && Client.Instance.facebookName != translitedName)
                {
                    Client.Instance.facebookName = translitedName;
                    needToRefresh = true;
                }

                // A changed Google id forces a profile update so the server learns the new id.
                if (Client.Instance.googleId != score.playerId)
                {
                    needToRefresh = true;
                    Client.Instance.googleId = score.playerId;
                }
                
                if (needToRefresh)
                    Client.Instance.UpdateProfile(Socialization.GooglePlus);

                Client.Instance.googleId = score.playerId;
            }
            else
                Client.Instance.AddFriend(Socialization.GooglePlus, score.playerId);

            Client.Instance.LoadGoogleAvatars(new Dictionary<string, string> { { score.playerId, score.avatarUrl } });
        }

        Client.Instance.PostFriendsList(Socialization.GooglePlus);
    }

    /// <summary>
    /// Lets the Java side release its resources when the app quits; without an instance nothing is
    /// sent.
    /// </summary>
    void OnApplicationQuit()
    {
        Debug.Log("Stop Elsarex Plugin");
        if (javaInstance != null)
            javaInstance.Call("Destroy");
    }

    /// <summary>
    /// Forwards Unity's pause state to the Java instance as "Pause" or "Resume".
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (javaInstance != null)
            javaInstance.Call(pause ? "Pause" : "Resume");
    }

    /// <summary>
    /// Every wrapper from here on checks the static Java handle first; without it, void calls do
    /// nothing and value calls return null, 0, false, an empty string or "wrapper_error".
    /// </summary>
    public void ThrowException(string message, string stackTrace)
    {
        if (javaClass != null)
            javaClass.CallStatic("ThrowUnityException", message, stackTrace);
    }

    public void FlurryInit()
    {
        if (javaClass != null)
        {
            javaClass.CallStatic("_flurryAndroidInit");
        }
    }

    public void FlurryChangeIds(string id)
    {
        if(javaClass != null)
        {
            javaClass.CallStatic("_flurryAndroidChangeIds", id);
        }
    }

    public void FlurrySend(string eventName, string jsonMessage)
    {
        if (javaClass != null)
        {
            javaClass.CallStatic("_flurryAndroidSend", eventName, jsonMessage);
        }
    }

    /// <summary>
    /// The Java dialog reports the pressed button by calling AlertDialogResponse on this GameObject
    /// by name, so that method name and the object name must stay as they are.
    /// </summary>
    public void AlertDialog(string title, string message, string buttonOne, string buttonTwo, string buttonThree)
    {
        if (javaClass != null)
            javaClass.CallStatic("alertDialog", gameObject.name, "AlertDialogResponse", title, message, buttonOne, buttonTwo, buttonThree);
    }
    public interface IAlertDialog
    {
        void AlertDialogResponse(string button);
    }
    /// <summary>
    /// Receives the forwarded button from AlertDialog; when it is null the answer is dropped.
    /// </summary>
    public IAlertDialog alertDialogReceiver;

    private void AlertDialogResponse(string button)
    { 
        if (alertDialogReceiver != null)
            alertDialogReceiver.AlertDialogResponse(button);
    }

    public void RateMe()
    {
        if (javaClass != null)
            javaClass.CallStatic("RateMe", APP_BUNDLE_NAME);
    }

    public void EnableNotifications(bool enabled)
    {
        if (javaClass != null)
            javaClass.CallStatic("EnableNotifications", enabled);
    }
    /// <summary>
    /// Registers with the push service before asking for the token, which Java delivers to the
    /// given object and method rather than returning it.
    /// </summary>
    public void GetDeviceToken(string gameObjectName, string methodName)
    {
        if (javaClass != null)
        {
            javaClass.CallStatic("registerToGCM");
            javaClass.CallStatic("GetGCMToken", gameObjectName, methodName);
        }
    }

    public void ClearNotifications()
    {
        if (javaClass != null)
            javaClass.CallStatic("ClearNotifications");
    }

    public void SendLocalNotification(string message, int repeatFrequencyInMilliseconds)
    {
        if (javaClass != null)
            javaClass.CallStatic("SendLocalNotification", message, repeatFrequencyInMilliseconds);
    }

    /// <summary>
    /// Starts a load keyed by id on the Java instance; the data, width and height getters read the
    /// buffered result through the static class, and ClearGoogleImages empties the buffer.
    /// </summary>
    public void LoadImageFromGoogle(int id, string uri)
    {
        if (javaInstance != null)
            javaInstance.Call("LoadImageFromGoogle", id, uri);
    }

    public byte[] GetGoogleImageData(int id)
    {
        if (javaClass != null)
            return javaClass.CallStatic<byte[]>("GetGoogleImageData", id);
        return null;
    }

    public int GetGoogleImageWidth(int id)
    {
        if (javaClass != null)
            return javaClass.CallStatic<int>("GetGoogleImageWidth", id);
        return 0;
    }

    public int GetGoogleImageHeight(int id)
    {
        if (javaClass != null)
            return javaClass.CallStatic<int>("GetGoogleImageHeight", id);
        return 0;
    }

    public void ClearGoogleImages()
    {
        if (javaClass != null)
            javaClass.CallStatic("ClearGoogleImagesBuffer");
    }

    public void SetGoogleAppId(string id)
    {
        if (javaClass != null)
            javaClass.CallStatic("SetGoogleAppId", id);
    }

    public bool IsNetworkConnected()
    {
        if (javaClass != null)
            return javaClass.CallStatic<bool>("isNetworkConnected");
        return false;
    }

    public void ShareScreen(string pathToImage, string title, string text)
    {
        if (javaClass != null)
            javaClass.CallStatic("ShareScreen", pathToImage, title, text);
    }

    public void AdxSendEvent(string eventName, string valueStr, string currency)
    {
        if (javaClass != null)
            javaClass.CallStatic("AdxSendEvent", eventName, valueStr, currency);
    }

    public void CrashLog(string message)
    {
        if (javaClass != null)
            javaClass.CallStatic("CrashLog", message);
    }

    /// <summary>
    /// Returns the availability code checked in authenticationFailedEvent, or "wrapper_error" when
    /// the bridge is missing, which matches none of the handled cases.
    /// </summary>
    public string PlayGamesAvailable()
    {
        if (javaClass != null)
            return javaClass.CallStatic<string>("PlayGamesAvailable");
        return "wrapper_error";
    }

    public void InitiateBackup()
    {
        if (javaClass != null)
            javaClass.CallStatic("InitiateBackup", APP_BUNDLE_NAME);
    }

    /// <summary>
    /// Returns 0 without the bridge, so callers cannot tell a missing bridge from a stored id of 0.
    /// </summary>
    public int GetPlayerIdFromPrefs()
    {
        if (javaClass != null)
        {
            return javaClass.CallStatic<int>("GetPlayerIdFromPrefs");
        }
        return 0;
    }

    public string GetDeviceIdFromPrefs()
    {
        if (javaClass != null)
        {
            return javaClass.CallStatic<string>("GetDeviceIdFromPrefs");
        }
        return string.Empty;
    }

    public void SetPlayerIdInPrefs(int playerId)
    {
        if (javaClass != null)
        {
            javaClass.CallStatic("SetPlayerIdInPrefs", playerId);
        }
    }

    public void SetDeviceIdInPrefs(string deviceId)
    {
        if (javaClass != null)
        {
            javaClass.CallStatic("SetDeviceIdInPrefs", deviceId);
        }
    }
    /// <summary>
    /// Static so every component and call shares the one bridge created in GetJavaInstance; the
    /// class handle guards most wrappers and the instance handle guards the lifecycle and
    /// image-load calls.
    /// </summary>
    private static AndroidJavaClass javaClass = null;
    private static AndroidJavaObject javaInstance = null;
    
    #region Google Play Games
    /// <summary>
    /// Targets for PostTimeScore and the location overload of ShowLeaderboard, one per supported
    /// location.
    /// </summary>
    public const string GOOGLE_LEADERBOARD_ID_STADION = "YOUR_LEADERBOARD_ID_STADION";
    public const string GOOGLE_LEADERBOARD_ID_FROZEN = "YOUR_LEADERBOARD_ID_FROZEN";
    public const string GOOGLE_LEADERBOARD_ID_INFERNO = "YOUR_LEADERBOARD_ID_INFERNO";

    #endregion
}
