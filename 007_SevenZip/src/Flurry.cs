/*
 * Logs analytics events to the Unity console and forwards them to the Android Flurry plugin. The
 * static constructor starts the session before the first use of any member, so calling the empty
 * Init is enough to start it.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Flurry
{
	public const string EVENT_GAME_START = "app_start";
	public const string EVENT_INAPP_PURCHASE_FAKE = "inapp_purchase_fake";
	public const string EVENT_INAPP_PURCHASE_UNKNOWN = "inapp_purchase_unknown";
	public const string EVENT_INAPP_PURCHASE_FOR_COINS = "purchase_for_coins";

	static Flurry()
	{
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);
	}

	public static void Init()
	{
	}
	
	public static void Send (string eventName, Dictionary<string, object> param = null)
	{
		Debug.Log ("[Flurry] send event = " + eventName);
		if (param != null) {
			Debug.Log ("[Flurry] params:");
			foreach (var item in param) {
				Debug.Log (item.Key + " : " + item.Value.ToString ());
			}
		}

		// With no parameters, the plain overload is used and the method returns here.
		if (param == null) {
			if (Application.platform == RuntimePlatform.Android) {
					FlurryAndroid.logEvent (eventName);
			}
			return;
		}
		
		// Each value is turned into a string with ToString for the Android call. The keys come
		// straight from a dictionary, so Add never meets a duplicate.
		Dictionary<string, string> eventParam = new Dictionary<string, string> ();
		foreach (var item in param)
		{
			eventParam.Add(item.Key, item.Value.ToString());
		}
		
			if (Application.platform == RuntimePlatform.Android) {
				FlurryAndroid.logEvent (eventName, eventParam);
			}
	}
}
