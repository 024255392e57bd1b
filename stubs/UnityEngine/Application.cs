// Stand-in for the Unity engine: Application (paths, platform, scene loading), Screen, SystemInfo, Input,
// PlayerPrefs, Debug and the small engine settings classes. The host is a desktop player (LinuxPlayer).
//
// Stand-in-only API: Application.dataPath, persistentDataPath, streamingAssetsPath and temporaryCachePath have
// setters for the start and the tests. dataPath defaults to "<current directory>/Assets"; streamingAssetsPath to
// "<dataPath>/StreamingAssets"; persistentDataPath to "<temp>/persistent"; temporaryCachePath to "<temp>/cache".
// Application.QuitRequested tells whether Quit was called. PlayerPrefs live in memory and, once
// persistentDataPath is set, in "<persistentDataPath>/PlayerPrefs.txt" (written by Save).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16
    }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

    public static class Application
    {
        static string data, persistent, streaming, temporary;
        static readonly List<string> levels = new List<string>();

        public static string dataPath
        {
            get { return data ?? Path.Combine(Directory.GetCurrentDirectory(), "Assets"); }
            set { data = value; }
        }
        public static string streamingAssetsPath
        {
            get { return streaming ?? Path.Combine(dataPath, "StreamingAssets"); }
            set { streaming = value; }
        }
        public static string persistentDataPath
        {
            get { return persistent ?? Path.Combine(Path.GetTempPath(), "persistent"); }
            set { persistent = value; PlayerPrefs.LoadFile(); }
        }
        public static string temporaryCachePath
        {
            get { return temporary ?? Path.Combine(Path.GetTempPath(), "cache"); }
            set { temporary = value; }
        }

        /// <summary>
        /// Always reports LinuxPlayer, whereas Unity reports the platform the player actually runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        /// <summary>
        /// Always true in this stub, whereas Unity gives false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// A fixed local-network value, whereas Unity reports the device's actual connectivity.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; } = -1;

        public static bool QuitRequested { get; private set; }
        /// <summary>
        /// Only records the request in QuitRequested and nothing stops, whereas Unity closes the
        /// player.
        /// </summary>
        public static void Quit() { QuitRequested = true; }

        /// <summary>Opening a web page is left to nobody: the address is written to the console.</summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Only logs the file name and writes no file, whereas Unity saves a PNG of the frame.
        /// </summary>
        public static void CaptureScreenshot(string filename) { Debug.Log("CaptureScreenshot " + filename); }

        // ---- scenes: a load drops the objects not kept by DontDestroyOnLoad (see PlayerLoopStandIn) ----
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; }
        internal static int LevelIndex(string name)
        {
            int i = levels.IndexOf(name);
            if (i < 0) { levels.Add(name); i = levels.Count - 1; }
            return i;
        }

        /// <summary>Loads the scene at the end of this frame (see PlayerLoopStandIn).</summary>
        public static void LoadLevel(string name) { PlayerLoopStandIn.pendingLoads.Add(new KeyValuePair<string, bool>(name, false)); }
        /// <summary>
        /// An index is looked up among the names LevelIndex has seen so far, and past that end the
        /// digits of the index become the scene name, whereas Unity resolves the index through the
        /// build settings scene list.
        /// </summary>
        public static void LoadLevel(int index) { LoadLevel(index < levels.Count ? levels[index] : index.ToString()); }
        /// <summary>An additive load adds the scene's objects at the end of the frame and drops nothing.</summary>
        public static void LoadLevelAdditive(string name) { PlayerLoopStandIn.pendingLoads.Add(new KeyValuePair<string, bool>(name, true)); }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation { sceneName = name };
            PlayerLoopStandIn.pendingSceneOps.Add(op);
            return op;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
    }

    public static class SystemInfo
    {
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
        /// <summary>
        /// Megabytes of memory the garbage collector may use, which can differ from the machine's
        /// physical RAM that Unity reports.
        /// </summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        /// <summary>
        /// Graphics figures such as this one, the device id, the model and render-texture support
        /// are fixed values here, whereas Unity queries the hardware.
        /// </summary>
        public static int graphicsMemorySize { get { return 0; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceModel { get { return "PC"; } }
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int graphicsDeviceID { get { return 0; } }
        public static string graphicsDeviceName { get { return "none"; } }
        public static int graphicsPixelFillrate { get { return -1; } }
        public static int maxTextureSize { get { return 4096; } }
        public static bool supportsRenderTextures { get { return false; } }
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return false; }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>No device: no keys or buttons are down (the start drives the UI by its own commands). The touches are
    /// the fingers that the FingerGestures replacement is fed with (stand-in-only SetFinger); each frame turns them
    /// into touches with their phase: Began, Moved or Stationary while down, Ended in the frame after the lift.</summary>
    public static class Input
    {
        static readonly SortedDictionary<int, Vector2> fingers = new SortedDictionary<int, Vector2>();
        static readonly Dictionary<int, Vector2> previous = new Dictionary<int, Vector2>();
        static readonly List<Touch> touches = new List<Touch>();

        /// <summary>Stand-in only: a finger down (or moved) at a screen point; null lifts it.</summary>
        public static void SetFinger(int finger, Vector2? position)
        {
            if (position.HasValue) fingers[finger] = position.Value;
            else fingers.Remove(finger);
        }

        internal static void NextFrame()
        {
            touches.Clear();
            foreach (KeyValuePair<int, Vector2> f in fingers)
            {
                bool had = previous.TryGetValue(f.Key, out Vector2 last);
                TouchPhase phase = !had ? TouchPhase.Began : f.Value != last ? TouchPhase.Moved : TouchPhase.Stationary;
                touches.Add(new Touch { fingerId = f.Key, position = f.Value, deltaPosition = had ? f.Value - last : Vector2.zero, phase = phase });
            }
            foreach (KeyValuePair<int, Vector2> p in previous)
                if (!fingers.ContainsKey(p.Key)) touches.Add(new Touch { fingerId = p.Key, position = p.Value, phase = TouchPhase.Ended });
            previous.Clear();
            foreach (KeyValuePair<int, Vector2> f in fingers) previous[f.Key] = f.Value;
        }

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void LoadFile()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> p in values) lines.Add(Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value));
            File.WriteAllLines(FilePath, lines);
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void SetString(string key, string value) { values[key] = value ?? ""; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out string v) && int.TryParse(v, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }
        public static void SetFloat(string key, float value) { values[key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            return values.TryGetValue(key, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }
    }

    /// <summary>The player's log goes to standard error, so that standard output holds only what the host prints.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        /// <summary>
        /// Does nothing, whereas Unity pauses the editor.
        /// </summary>
        public static void Break() { }
        /// <summary>
        /// Always true, whereas Unity gives false in non-development builds.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }
    }

    public static class QualitySettings
    {
        public static int currentLevel { get; private set; }
        /// <summary>
        /// Only stores the index and changes no settings, whereas Unity applies that quality level.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { currentLevel = index; }
        public static int GetQualityLevel() { return currentLevel; }
    }

    public static class Profiler
    {
        /// <summary>
        /// Counts the managed heap from the .NET garbage collector, whereas Unity's Profiler
        /// reports the engine's own allocations.
        /// </summary>
        public static uint GetTotalAllocatedMemory() { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); }
        public static uint GetTotalReservedMemory() { return (uint)Math.Min(GC.GetGCMemoryInfo().HeapSizeBytes, uint.MaxValue); }
        /// <summary>
        /// The Min keeps the difference from underflowing when the allocated figure exceeds the
        /// reserved one.
        /// </summary>
        public static uint GetTotalUnusedReservedMemory() { return GetTotalReservedMemory() - Math.Min(GetTotalAllocatedMemory(), GetTotalReservedMemory()); }
    }

    /// <summary>No screen to play a movie on: playing one returns at once.</summary>
    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return false; }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, int scalingMode) { return false; }
    }

    /// <summary>Editor drawing aids: nothing is drawn.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static Matrix4x4 matrix { get; set; }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public struct LayerMask
    {
        static readonly string[] names =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Actor", "Player", "Map",
            "Navigation", "Decor", "BigObject", "SmallObject", "Object", "Shadow", "Skybox", "UI_3D", "UI_3D_BELOW", "UI_FX"
        };
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        /// <summary>The layer's number in the stand-in's fixed layer table, -1 for an unknown name.</summary>
        public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName); }
        public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }
}
