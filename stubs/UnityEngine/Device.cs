// Stand-in for the Unity engine (SystemInfo, AndroidJavaObject/AndroidJavaClass, UnityException, the SocialPlatforms
// namespace): not the engine itself, only what the game's scripts call. The device is the host machine; there is no
// Android device, so Java calls do nothing and answer the default value of their type.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum DeviceType { Desktop = 3 }

    public static class SystemInfo
    {
        /// <summary>The device's description: the host machine's.</summary>
        public static string deviceModel { get; } = "Stand-in (" + RuntimeInformation.OSArchitecture + ")";
        public static string deviceName { get; } = Environment.MachineName;
        public static DeviceType deviceType { get; } = DeviceType.Desktop;
    }

    public class UnityException : Exception { }

    /// <summary>A Java object on an Android device. There is none: calls do nothing and answer their type's default.</summary>
    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }

        public void Call(string methodName, params object[] args) { }
        public void CallStatic(string methodName, params object[] args) { }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
        public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // A namespace is in an assembly only through its types: this one keeps the scripts' "using UnityEngine.SocialPlatforms;" valid.
    public enum UserScope { Global = 0, FriendsOnly = 1 }
}
