/*
 * Forwards Unity error and exception logs, except a few known messages, to an Android plugin as
 * single-line text once Start registers the log callback.
 */
using UnityEngine;


public class HockeyApp : MonoBehaviour {
	// Use this for initialization
	void Start () {
        Application.RegisterLogCallback(callback);
	}

    private static void callback(string logString, string stackTrace, LogType logType)
    {
        if (logType == LogType.Exception || logType == LogType.Error)
        {
            if (logString.Contains("error when downloading") || logString.Contains("A script behaviour has a different serialization layout when loading") || logString.Contains("a!=0.0f"))
            {
                return;
            }
            // Newlines become " :: " so the message and stack trace each stay on one line.
            logString = logString.Replace("\n", " :: ");
            stackTrace = stackTrace.Replace("\n", " :: ");

			// With no plugin instance, the error is dropped.
			if (ElsarexAndroidPlugin.Instance != null) {
            	ElsarexAndroidPlugin.Instance.ThrowException (logString, stackTrace);
			}
        }
    }

}
