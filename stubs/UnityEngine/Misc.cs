// Part of the Unity engine's stand-in: Debug, Time, Application, Screen, Input, PlayerPrefs, attributes and enums.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Icelandic = 19, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }

    public static class Debug
    {
        internal static void Write(LogType type, string message, string stackTrace)
        {
            if (type == LogType.Log || type == LogType.Warning) Console.WriteLine(message);
            else Console.Error.WriteLine(message);
            Application.Report(message, stackTrace, type);
        }
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Write(LogType.Log, Text(message), ""); }
        /// <summary>
        /// The context argument is ignored here, while Unity uses it to link the console message to
        /// that object; the two-argument overloads of LogWarning and LogError do the same.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Write(LogType.Warning, Text(message), ""); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Write(LogType.Error, Text(message), ""); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception)
        {
            if (exception == null) return;
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
            if (exception.StackTrace != null) Console.Error.WriteLine(exception.StackTrace);
        }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
    }

    public static class Time
    {
        internal static float s_Time, s_FixedTime, s_UnscaledTime, s_DeltaTime = EngineLoop.FrameStep, s_UnscaledDeltaTime = EngineLoop.FrameStep;
        static float s_TimeScale = 1f;
        static int s_FrameCount;
        static Stopwatch s_Clock = Stopwatch.StartNew();

        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_DeltaTime; } }
        public static float unscaledTime { get { return s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        public static float fixedDeltaTime { get; set; }
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = Math.Max(0f, value); } }
        public static int frameCount { get { return s_FrameCount; } }
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }

        static Time() { fixedDeltaTime = 0.02f; }

        internal static void BeginFrame(float step)
        {
            s_FrameCount++;
            s_UnscaledDeltaTime = step;
            s_DeltaTime = step * s_TimeScale;
            s_UnscaledTime += step;
            s_Time += s_DeltaTime;
        }
        internal static void Reset()
        {
            s_Time = s_FixedTime = s_UnscaledTime = 0f;
            s_DeltaTime = s_UnscaledDeltaTime = EngineLoop.FrameStep;
            s_TimeScale = 1f; s_FrameCount = 0; fixedDeltaTime = 0.02f;
            s_Clock = Stopwatch.StartNew();
        }
    }

    public static class Application
    {
        internal static string s_DataPath, s_PersistentDataPath, s_StreamingAssetsPath, s_TemporaryCachePath, s_LoadedLevelName = "";
        static LogCallback s_LogCallback;
        static Application() { Reset(); EngineLoop.SetPaths(Path.Combine(Directory.GetCurrentDirectory(), "Data"), Path.Combine(Directory.GetCurrentDirectory(), "persistent")); }
        internal static void Reset() { s_LogCallback = null; logMessageReceived = null; s_LoadedLevelName = ""; targetFrameRate = -1; runInBackground = false; }

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        [Obsolete] public static void RegisterLogCallback(LogCallback handler) { s_LogCallback = handler; }
        internal static void Report(string message, string stackTrace, LogType type)
        {
            LogCallback a = s_LogCallback, b = logMessageReceived;
            if (a != null) a(message, stackTrace, type);
            if (b != null) b(message, stackTrace, type);
        }

        public static string dataPath { get { return s_DataPath; } }
        public static string persistentDataPath { get { return s_PersistentDataPath; } }
        public static string streamingAssetsPath { get { return s_StreamingAssetsPath; } }
        public static string temporaryCachePath { get { return s_TemporaryCachePath; } }

        public static RuntimePlatform platform
        {
            get
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT) return RuntimePlatform.WindowsPlayer;
                return Environment.OSVersion.Platform == PlatformID.MacOSX ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            }
        }
        /// <summary>
        /// These are fixed values in this stub: isEditor is always false and isPlaying always true,
        /// while Unity reports true for isEditor and false for isPlaying in the editor outside play
        /// mode.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        /// <summary>
        /// This always reports a local network connection, while Unity reports the device's actual
        /// network state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                while (!c.IsNeutralCulture && !Equals(c, CultureInfo.InvariantCulture)) c = c.Parent;
                SystemLanguage lang;
                return Enum.TryParse(c.EnglishName, out lang) ? lang : SystemLanguage.Unknown;
            }
        }

        public static void Quit()
        {
            if (EngineLoop.QuitRequested) return;
            EngineLoop.QuitRequested = true;
            EngineLoop.Broadcast("OnApplicationQuit", null);
            PlayerPrefs.Save();
        }
        /// <summary>
        /// This only logs the URL, while Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        [Obsolete] public static string loadedLevelName { get { return s_LoadedLevelName; } }
        [Obsolete] public static void LoadLevel(string name) { EngineLoop.LoadLevel(name); }
        /// <summary>
        /// The build index is passed on as a scene name string, while Unity loads the scene at that
        /// build index.
        /// </summary>
        [Obsolete] public static void LoadLevel(int index) { EngineLoop.LoadLevel(index.ToString()); }
    }

    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        static int s_Width, s_Height;
        static Screen() { Reset(); }
        /// <summary>
        /// The screen size is a fixed 1280 by 720 here and only changes through SetResolution,
        /// while Unity reports the real window or display size.
        /// </summary>
        internal static void Reset() { s_Width = 1280; s_Height = 720; fullScreen = true; sleepTimeout = SleepTimeout.SystemSetting; }
        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
        public static Resolution currentResolution { get { return new Resolution { width = s_Width, height = s_Height }; } }
        public static void SetResolution(int w, int h, bool full) { s_Width = w; s_Height = h; fullScreen = full; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }
    public enum KeyCode { None = 0, Escape = 27 }

    // Nothing is pressed unless the player sets the pointer through EngineLoop.
    public static class Input
    {
        internal static Vector3 s_MousePosition;
        internal static bool[] s_Buttons = new bool[3], s_Down = new bool[3], s_Up = new bool[3];
        internal static readonly List<Touch> s_Touches = new List<Touch>();
        internal static void Reset()
        {
            s_MousePosition = Vector3.zero; s_Touches.Clear();
            for (int i = 0; i < 3; i++) s_Buttons[i] = s_Down[i] = s_Up[i] = false;
        }
        public static Vector3 mousePosition { get { return s_MousePosition; } }
        public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && s_Buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && s_Down[button]; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && s_Up[button]; }
        public static int touchCount { get { return s_Touches.Count; } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }
        /// <summary>
        /// No keyboard or axis input is ever read: GetKey always gives false and GetAxis always
        /// gives 0 for any name, while Unity reads the devices and rejects axis names that are not
        /// defined.
        /// </summary>
        public static bool GetKey(KeyCode key) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> s_Prefs;   // key -> { "int"|"float"|"string", value }
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.json"); } }

        static Dictionary<string, string[]> Prefs
        {
            get
            {
                if (s_Prefs != null) return s_Prefs;
                s_Prefs = new Dictionary<string, string[]>();
                if (File.Exists(FilePath))
                {
                    var read = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath));
                    if (read != null) s_Prefs = read;
                }
                return s_Prefs;
            }
        }
        internal static void Unload() { s_Prefs = null; }

        /// <summary>
        /// Every Set writes the whole file to disk at once, while Unity keeps changes in memory
        /// until Save or quit.
        /// </summary>
        static void Set(string key, string type, string value) { Prefs[key] = new[] { type, value }; Save(); }
        static string Get(string key, string type)
        {
            string[] v;
            return Prefs.TryGetValue(key, out v) && v.Length == 2 && v[0] == type ? v[1] : null;
        }
        public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key, "int"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { string v = Get(key, "float"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        public static void Save()
        {
            if (s_Prefs == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, System.Text.Json.JsonSerializer.Serialize(s_Prefs));
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// This is a fixed false here, while Unity reports whether the device supports image
        /// effects.
        /// </summary>
        public static bool supportsImageEffects { get { return false; } }
    }

    public static class Caching
    {
        /// <summary>
        /// This always returns true without deleting anything, while Unity clears its asset bundle
        /// cache.
        /// </summary>
        public static bool CleanCache() { return true; }
    }
}
