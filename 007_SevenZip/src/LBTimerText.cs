/*
 * Shows a countdown to the weekly leaderboard reset on a sibling exSpriteFont, taken from
 * Client.Instance.SecondsToWeekend. The text is rebuilt only when that value changes, and the
 * label is hidden whenever the value is zero or below. For example, 93784 seconds is shown as "1d.
 * 02:03:04".
 */
using UnityEngine;
using System;

public class LBTimerText : MonoBehaviour {
	private const string TEXT_START = "Weekly leaderboard will be reset in ";

    private TimeSpan ts;
    private exSpriteFont text;

	// Use this for initialization
	void Start () {
        text = GetComponent<exSpriteFont>();
	}
	
	// Update is called once per frame
	void Update () {
        // ts holds the last value that was formatted, so the string is rebuilt only when the
        // seconds value changes.
        if (ts.TotalSeconds != Client.Instance.SecondsToWeekend)
        {
            ts = TimeSpan.FromSeconds(Client.Instance.SecondsToWeekend);
            if (ts.TotalSeconds > 0)
            {
                if (!text.enabled)
                {
                    text.enabled = true;
                }

				string d = ts.Days.ToString();
				string h = ts.Hours.ToString();
				string m = ts.Minutes.ToString();
				string s = ts.Seconds.ToString();

				// Days are not padded, while hours, minutes and seconds go through Zero, so 5
				// hours reads "05".
				string fullString = string.Format("{0}{1}d. {2}:{3}:{4}", TEXT_START, d, Zero(h), Zero(m), Zero(s));
                if (text.text != fullString)
                {
                    text.text = fullString;
                }
            }
            else
            {
                if (text.enabled)
                {
                    text.enabled = false;
                }
            }
        }
        if (text.enabled)
        {
            if (Client.Instance.SecondsToWeekend <= 0)
            {
                text.enabled = false;
            }
        }
	}

	/// <summary>
	/// Adds a leading zero to a one-digit string, so "7" becomes "07"; longer strings are returned
	/// unchanged.
	/// </summary>
	private string Zero(string text) {
		if (text.Length == 1)
			text = "0" + text;
		return text;
	}
}
