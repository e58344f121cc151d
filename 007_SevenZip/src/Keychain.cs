/*
 * Routes key-value get and set calls to the device id and player id kept by the Android plugin
 * singleton. The getters ignore key and always hand back the device id or player id, and a null
 * callback returns before the plugin is touched.
 */
using UnityEngine;
using System;

public class Keychain : MonoBehaviour {

	public static void GetStringValueForKey (string key, Action<string> onReceiveValue){
		if (onReceiveValue == null)
			return;

		string tmp = ElsarexAndroidPlugin.Instance.GetDeviceIdFromPrefs();
		onReceiveValue (tmp);
	}

	public static void GetIntValueForKey (string key, Action<int> onReceiveValue){
		if (onReceiveValue == null)
			return;

		int tmp = ElsarexAndroidPlugin.Instance.GetPlayerIdFromPrefs();
		onReceiveValue (tmp);
	}

	public static void SetStringValueForKey (string key, string value)
	{
		// Only the exact keys "_did_" and "_pid_" are stored, each store is followed by a backup,
		// and any other key is only logged.
		if (key == "_did_") {
			ElsarexAndroidPlugin.Instance.SetDeviceIdInPrefs(value);
			ElsarexAndroidPlugin.Instance.InitiateBackup();
		} else {
			Debug.LogWarning("Only device/player ids backup available now");
		}
	}

	public static void SetIntValueForKey (string key, int value)
	{
		if (key == "_pid_") {
			ElsarexAndroidPlugin.Instance.SetPlayerIdInPrefs(value);
			ElsarexAndroidPlugin.Instance.InitiateBackup();
		} else {
			Debug.LogWarning("Only device/player ids backup available now");
		}
	}
}
