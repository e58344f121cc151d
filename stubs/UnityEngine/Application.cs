// Stand-in for the Unity engine (UnityEngine.Application): not the engine itself; scenes are built by the host through EngineHost.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11, NaCl = 12, LinuxPlayer = 13, FlashPlayer = 15,
        MetroPlayerX86 = 18, MetroPlayerX64 = 19, MetroPlayerARM = 20, WP8Player = 21, BB10Player = 22, TizenPlayer = 23
    }

    public static class Application
    {
        /// <summary>Setting: the folder for the game's saved files (UNITY_PERSISTENT_DATA_PATH).</summary>
        public const string PersistentDataPathVariable = "UNITY_PERSISTENT_DATA_PATH";

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        private static LogCallback logCallback;

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isPlaying { get; internal set; }
        public static bool isEditor { get { return false; } }
        public static bool isLoadingLevel { get { return EngineHost.PendingLevel != null; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get { return Array.IndexOf(EngineHost.SceneNames, loadedLevelName); } }
        public static int levelCount { get { return EngineHost.SceneNames.Length; } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static string temporaryCachePath { get { return Path.GetTempPath(); } }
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
        public static AsyncOperation LoadLevelAsync(int index) { return EngineHost.RequestLevel(EngineHost.SceneNames[index]); }
        public static void Quit() { EngineHost.QuitRequested = true; }
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void ExternalEval(string script) { Debug.Log("ExternalEval: " + script); }
        public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback cb = logCallback;
            if (cb != null) cb(condition, stackTrace, type);
        }
    }
}
