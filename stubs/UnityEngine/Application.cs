// Stand-in for the Unity engine (UnityEngine.Application): not the engine itself; scenes are built by the host through EngineHost.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, OSXWebPlayer = 3, WindowsWebPlayer = 5,
        IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }

    public static class Application
    {
        /// <summary>Setting: the folder for the game's saved files (UNITY_PERSISTENT_DATA_PATH).</summary>
        public const string PersistentDataPathVariable = "UNITY_PERSISTENT_DATA_PATH";

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        private static LogCallback logCallback;

        /// <summary>
        /// Always LinuxPlayer here, on any machine, where Unity reports the platform the game
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get; } = RuntimePlatform.LinuxPlayer;
        public static bool isPlaying { get; internal set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get { return Array.IndexOf(EngineHost.SceneNames, loadedLevelName); } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(PersistentDataPathVariable);
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void LoadLevel(string name) { EngineHost.RequestLevel(name); }
        public static void LoadLevel(int index) { EngineHost.RequestLevel(EngineHost.SceneNames[index]); }
        public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.RequestLevel(name); }
        public static void Quit() { EngineHost.QuitRequested = true; }
        /// <summary>
        /// Only logs the link, where Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        /// <summary>
        /// Only logs the script, where Unity runs it in the web player's page.
        /// </summary>
        public static void ExternalEval(string script) { Debug.Log("ExternalEval: " + script); }
        public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback cb = logCallback;
            if (cb != null) cb(condition, stackTrace, type);
        }
    }
}
