// Stand-in for UnityEngine.Application, Screen, QualitySettings, Debug and PlayerPrefs: folders under a root that the host sets, log to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum UserAuthorization { WebCam = 1, Microphone = 2 }
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public static class Application
    {
        internal static string s_Root = Path.Combine(Path.GetTempPath(), "unity-standin");
        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string streamingAssetsPath { get { return Folder("StreamingAssets"); } }
        public static string dataPath { get { return Folder("Data"); } }
        public static string temporaryCachePath { get { return Folder("Cache"); } }
        static string Folder(string name) { var p = Path.Combine(s_Root, name); Directory.CreateDirectory(p); return p; }

        /// <summary>
        /// Reports Android unless the host sets it, whatever machine runs it; Unity reports the
        /// real player platform.
        /// </summary>
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
        public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; } }
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        internal static bool s_QuitRequested;
        internal static readonly HashSet<UserAuthorization> s_Granted = new HashSet<UserAuthorization>();

        /// <summary>
        /// Only sets a flag and logs; Unity's Quit shuts the player down.
        /// </summary>
        public static void Quit() { s_QuitRequested = true; Debug.Log("Application.Quit"); }
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            // Granted at once with a completed operation, no prompt shown; Unity may ask the user
            // first.
            s_Granted.Add(mode);
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }
        public static bool HasUserAuthorization(UserAuthorization mode) { return s_Granted.Contains(mode); }

        [Obsolete] public static string loadedLevelName { get { return Engine.s_ActiveScene; } }
        [Obsolete] public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        [Obsolete] public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
        [Obsolete] public static AsyncOperation LoadLevelAsync(int index) { return SceneManagement.SceneManager.LoadSceneAsync(index); }
        // Adds the scene's objects to the loaded ones: the plain call within two frames, the async one as a scene load.
        [Obsolete] public static void LoadLevelAdditive(string name) { LoadLevelAdditiveAsync(name).progress = 0.9f; }
        [Obsolete] public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            var op = AsyncOperation.LoadScene(name);
            op.m_Additive = true;
            return op;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static int sleepTimeout { get; set; } = -2;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class QualitySettings { public static int vSyncCount { get; set; } = 1; }

    public static class Debug
    {
        internal static readonly List<string> s_Lines = new List<string>();
        static void Write(string kind, object message)
        {
            var line = kind + (message == null ? "Null" : message.ToString());
            lock (s_Lines) s_Lines.Add(line);
            Console.WriteLine(line);
        }
        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    // Kept in a JSON file under the host's root, as the player keeps them on the device.
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> s_Values;
        static string FilePath { get { return Path.Combine(Application.s_Root, "PlayerPrefs.json"); } }
        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (s_Values == null)
                    s_Values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
                return s_Values;
            }
        }
        internal static void Unload() { s_Values = null; }
        /// <summary>
        /// Every set writes the whole file at once; Unity keeps changes in memory until Save or a
        /// normal quit.
        /// </summary>
        static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); Save(); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var i) ? i : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.s_Root);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }
}
