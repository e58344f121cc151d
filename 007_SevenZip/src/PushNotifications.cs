/*
 * Keeps one persistent component that links the game to an Android plugin for push and local
 * notifications, and checks a remote file for a newer build. Instance finds or adds this component
 * on a hidden GameObject that survives scene loads. The token path runs from RequestNewDeviceToken
 * to the plugin's callback ReceiveGSMToken, and then to Update. Update forwards the token to the
 * client profile once a player id and a device id exist. Pausing schedules a reminder
 * notification, and resuming clears the notifications already shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using EvreRio.Net.Protocol;

public class PushNotifications : MonoBehaviour
{
    const string LOCAL_NOTIFY_MESSAGE = "Sheepocalypse is here again! Help Perseus!";
    const string LOCAL_NOTIFY_SOUND_NAME = "record.wav";

    bool tokenSent = false;
    // Registration Id
    string token;

    public string Token
    {
        get
        {
            return token;
        }
    }

    /// <summary>
    /// Creates its GameObject on first access and marks it to survive scene loads, so the singleton
    /// below lasts for the whole session.
    /// </summary>
    protected static class StaticGameObject
    {
        static GameObject go;

        public static GameObject gameObject
        {
            get
            {
                if (go == null)
                {
                    go = new GameObject();
                    DontDestroyOnLoad(go);
                }
                return go;
            }
        }
    }

    // Player unique ID
    static string playerID;
    public static string PlayerID
    {
        get
        {
            // Reads the client's current pid on every access; the setter stores nothing.
            return "" + Client.Instance.pid;
        }
        set
        { }
    }

    bool sendTestNotification;
    static PushNotifications instance;

    bool needUpdateToken;

    public static string GetUniqueID()
    {
        return string.Empty;
    }

    public string GetUnknownName()
    {
        return GetUniqueID();
    }

    public void LoadPlayerID()
    {
    }

    private bool enabledNotifications = true;
    public bool EnableNotifications
    {
        get
        {
            // Every read reloads the flag from the stored preference, and treats it as enabled (1)
            // when the key is absent.
            enabledNotifications = PlayerPrefsWrapper.GetInt("notify", 1) > 0;
            return enabledNotifications;
        }
        set
        {
            enabledNotifications = value;
            PlayerPrefsWrapper.SetInt("notify", value ? 1 : 0);

            ElsarexAndroidPlugin.Instance.EnableNotifications(enabledNotifications);
        }
    }

    public static PushNotifications Instance
    {
        get
        {
            if (instance == null)
            {
                instance = PushNotifications.StaticGameObject.gameObject.GetComponent<PushNotifications>();
                if (instance == null)
                    instance = PushNotifications.StaticGameObject.gameObject.AddComponent<PushNotifications>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Returns 1 when v2 is newer than v1, -1 when v1 is newer, and 0 when the two are equal or
    /// either is empty. Parts are compared left to right as integers. If either part is not a
    /// number, differing parts are ranked by length. If all shared parts match, the version with
    /// more parts counts as newer. Example: v1 "1.2" and v2 "1.10" compare 2 against 10, giving 1;
    /// v1 "1.2.1" and v2 "1.2" give -1.
    /// </summary>
    public int VersionCompare(string v1, string v2)
    {
        if (string.IsNullOrEmpty(v1) || string.IsNullOrEmpty(v2))
            return 0;
        string[] p1 = v1.Split('.');
        string[] p2 = v2.Split('.');
        int len = Mathf.Min(p1.Length, p2.Length);
        for (int i = 0; i < len; i++)
        {
            int v = 0;
            int n = 0;
            if (int.TryParse(p1[i], out v) && int.TryParse(p2[i], out n))
            {
                if (v != n)
                    return v > n ? -1 : 1;
            }
            else
            {
                if (p1[i] != p2[i])
                    return p1[i].Length > p2[i].Length ? -1 : 1;
            }
        }
        if (p1.Length != p2.Length)
            return p1.Length > p2.Length ? -1 : 1;
        return 0;
    }

    static string versionLink = string.Empty;
    IEnumerator VersionLoader()
    {
        // versionLink is static and is only filled once a newer version is found, so after that
        // the check is skipped for the rest of the process.
        if (!string.IsNullOrEmpty(versionLink))
            yield break;
        // The VERSION_URL environment variable, when set, overrides the built-in address.
        string versionUrl = System.Environment.GetEnvironmentVariable("VERSION_URL") ?? "http://203.0.113.18:18778/version_droid";
        var www = new WWW(versionUrl);
        yield return www;

        if (www.error == null)
        {
            string loadedText = www.text;
            if (!string.IsNullOrEmpty(loadedText))
            {
                // The file holds the latest version on its first line and the update link on its
                // second; a single line is reported as a bad format.
                string[] lines = loadedText.Split('\n');
                if (lines.Length > 1)
                {
                    if (VersionCompare(MenuScreenManager.VERSION, lines[0]) > 0)
                    {
                        Debug.Log("Available new version = " + lines[0]);
                        versionLink = lines[1];
                        string message = string.Empty;
                        message = "A new update is available\non the Google Play.\nPlease download it now!";
                        PopupPaperSoftSimple.BuildSimpleWithTitle("Update Available",
                                                          message,
                                                          new PopupButtonTamplate[] { PopupButtonTamplate.Skip, PopupButtonTamplate.UpdateNow },
                                                          delegate(int popupID, Popup.ClickType clickType, string info)
                                                          {
                                                              // Only a press of the UpdateNow button opens the
                                                              // link; any other click does nothing.
                                                              if (clickType == Popup.ClickType.ON_BUTTON && info == PopupButtonTamplate.UpdateNow.ToString())
                                                              {
                                                                  OnVersionDialogResponse("Update");
                                                              }
                                                          });
                    }
                    else
                    {
                        Debug.Log("Already actual version.");
                    }
                }
                else
                {
                    Debug.Log("Bad version file format.");
                }
            }
        }
    }

    void OnVersionDialogResponse(string button)
    {
        if (button == "Update" && !string.IsNullOrEmpty(versionLink))
        {
            EtceteraAndroidManager.alertButtonClickedEvent -= OnVersionDialogResponse;
            Application.OpenURL(versionLink);
        }
        if (button == "Later")
        {
            EtceteraAndroidManager.alertButtonClickedEvent -= OnVersionDialogResponse;
        }
    }

    public void CheckForUpdate()
    {
        StartCoroutine(VersionLoader());
    }

	public void Initialize()
	{
        Client.Instance.Initialize();
	}

    public void SendLocalNotification(string message, string sound, DateTime date, int badgeNumber, bool now = false)
	{
	}

    void Start()
    {
        tokenSent = false;
        ClearNotifications();
    }

    public void RequestNewDeviceToken()
    {
        // With no token yet, the plugin is asked for one and replies by calling ReceiveGSMToken on
        // this object by name. When a token is already held, it is only marked as sent.
        if (string.IsNullOrEmpty(token))
        {
            ElsarexAndroidPlugin.Instance.GetDeviceToken(gameObject.name, "ReceiveGSMToken");
        }
        else
        {
            tokenSent = true;
        }
    }

    void ReceiveGSMToken(string gcmToken)
    {
        token = gcmToken;
        needUpdateToken = true;
    }

    void Update()
    {
        // Checked every frame until the client has a positive pid and a device id. Only then is
        // the profile updated and both flags cleared, so each received token is sent once.
        if (!tokenSent && needUpdateToken && !string.IsNullOrEmpty(token))
        {
            Debug.Log("GCM token received");
            Client.Instance.googleToken = token;
            if (Client.Instance.pid > 0 && Client.DeviceID != null)
            {
                Client.Instance.UpdateProfile(Socialization.UUID, true);
                tokenSent = true;
                needUpdateToken = false;
            }
        }
    }

    void ClearNotifications()
    {
        ElsarexAndroidPlugin.Instance.ClearNotifications();
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // Schedules the reminder 172,800,000 ms (two days) ahead. tokenSent is reset so that a
            // token received later can be sent again.
            ElsarexAndroidPlugin.Instance.SendLocalNotification(LOCAL_NOTIFY_MESSAGE, 1000 * 60 * 60 * 24 * 2 /* 2 days */ );
            tokenSent = false;
        }
        else
        {
            ClearNotifications();
        }
    }
}
