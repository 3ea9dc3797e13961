// Stand-in for the Unity engine (not Unity's code): Application with the paths EngineHost.SetPaths gives,
// running as an Android player; Quit and OpenURL are recorded for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish,
        French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian,
        Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian,
        Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public static class Application
    {
        internal static string s_DataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Data");
        internal static string s_StreamingAssetsPath = System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        internal static string s_PersistentDataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "persistent");
        internal static string s_TemporaryCachePath = System.IO.Path.Combine(AppContext.BaseDirectory, "cache");
        internal static bool s_QuitRequested;
        internal static readonly List<string> s_OpenedUrls = new List<string>();

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback a = logMessageReceived, b = logMessageReceivedThreaded;
            if (a != null) a(condition, stackTrace, type);
            if (b != null) b(condition, stackTrace, type);
        }

        public static void RegisterLogCallback(LogCallback handler) { logMessageReceived += handler; }

        public static string dataPath { get { return s_DataPath; } }
        public static string streamingAssetsPath { get { return s_StreamingAssetsPath; } }
        public static string persistentDataPath { get { return s_PersistentDataPath; } }
        public static string temporaryCachePath { get { return s_TemporaryCachePath; } }

        /// <summary>
        /// This is always Android here, while Unity gives the platform the player really runs on.
        /// isMobilePlatform and isEditor below are fixed to match.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isMobilePlatform { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isFocused { get { return true; } }
        public static string version { get; set; } = "1.0.0";
        public static string unityVersion { get { return "2017.4.0f1"; } }
        public static string identifier { get; set; } = "com.example.game";
        public static string bundleIdentifier { get { return identifier; } }
        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "Company";
        public static string installerName { get { return "com.android.vending"; } }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static bool isShowingSplashScreen { get { return false; } }

        /// <summary>
        /// The url is only recorded for the host and logged, not opened as Unity would open it.
        /// </summary>
        public static void OpenURL(string url) { s_OpenedUrls.Add(url); Debug.Log("Application.OpenURL: " + url); }

        /// <summary>
        /// Unlike Unity, the process keeps running: this only sends OnApplicationQuit and saves
        /// PlayerPrefs, and it does so just once.
        /// </summary>
        public static void Quit()
        {
            if (s_QuitRequested) return;
            s_QuitRequested = true;
            Engine.SendToAll("OnApplicationQuit", null);
            PlayerPrefs.Save();
        }

        public static bool CanStreamedLevelBeLoaded(string levelName) { return Engine.Scenes.ContainsKey(levelName); }
    }
}
