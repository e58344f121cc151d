/*
 * Reports the device model from SystemInfo.deviceModel, going through _deviceName on iPhone and
 * directly elsewhere. It logs "keen init" once, when the class is first used.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Keen
{
	public static AndroidJavaClass elsaRexActivity =  null;
	
    static Keen()
	{
		Debug.Log("keen init");
	}

    public static void Send(string eventName, Dictionary<string, object> param)
    {

    }

	public static string DeviceName
	{
		get
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				return _deviceName();

			return UnityEngine.SystemInfo.deviceModel;
		}
	}
	
	static string _deviceName()
	{
	    return UnityEngine.SystemInfo.deviceModel;
	}
}
