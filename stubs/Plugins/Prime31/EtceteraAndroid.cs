// Stand-in for Prime31's Etcetera plug-in (EtceteraAndroid, EtceteraAndroidManager): an alert dialog has no screen
// here. showAlert writes the alert to Debug.Log and keeps it open; the host, or a test, answers it with
// EtceteraAndroidManager.AnswerAlert (not part of the plug-in), which raises alertButtonClickedEvent with the
// button's label, as a tap on the button would.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class EtceteraAndroid
{
    public static void showAlert(string title, string message, string positiveButton)
    {
        EtceteraAndroidManager.Open(title, message, new[] { positiveButton });
    }

    public static void showAlert(string title, string message, string positiveButton, string negativeButton)
    {
        EtceteraAndroidManager.Open(title, message, new[] { positiveButton, negativeButton });
    }
}

public static class EtceteraAndroidManager
{
    /// <summary>Raised with the label of the button the player chose.</summary>
    public static event Action<string> alertButtonClickedEvent;

    private static readonly List<string[]> openAlerts = new List<string[]>();

    internal static void Open(string title, string message, string[] buttons)
    {
        openAlerts.Add(buttons);
        Debug.Log("[EtceteraAndroid] alert \"" + title + "\": " + message + " [" + string.Join(" | ", buttons) + "]");
    }

    /// <summary>Stand-in only: answers the latest open alert that has a button with this label, closing it and
    /// raising alertButtonClickedEvent with the label. Returns false, raising nothing, when no open alert has
    /// such a button.</summary>
    public static bool AnswerAlert(string buttonLabel)
    {
        for (int i = openAlerts.Count - 1; i >= 0; i--)
        {
            if (Array.IndexOf(openAlerts[i], buttonLabel) < 0) continue;
            openAlerts.RemoveAt(i);
            Debug.Log("[EtceteraAndroid] alert answered: " + buttonLabel);
            if (alertButtonClickedEvent != null) alertButtonClickedEvent(buttonLabel);
            return true;
        }
        return false;
    }
}
