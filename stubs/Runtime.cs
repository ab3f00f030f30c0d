// Stand-in for UnityEngine's runtime services: Time, Debug, Application, PlayerPrefs, Resources, Screen, Input,
// and AndroidJavaClass (which only reports the calls that would reach the Android side).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Output.WriteLine(message);
    }

    public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        /// <summary>
        /// Always Android here, whatever the host runs on. Unity reports the platform that is
        /// actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        /// <summary>The save folder; the host sets it.</summary>
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "farm-save");
        public static void LoadLevel(string name) => Engine.RequestScene(name);
        /// <summary>
        /// OpenURL and CaptureScreenshot only log the call. Unity opens the URL and writes the
        /// screenshot file.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void CaptureScreenshot(string file) => Debug.Log("CaptureScreenshot " + file);
    }

    /// <summary>Keeps its keys in a file in the save folder, so a restart reads what the last run wrote.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> _keys;
        static string _path;
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, JsonElement> Keys
        {
            get
            {
                if (_keys == null || _path != File)
                {
                    _path = File;
                    _keys = System.IO.File.Exists(_path)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(_path))
                        : new Dictionary<string, JsonElement>();
                }
                return _keys;
            }
        }
        static void Set(string key, object value)
        {
            Keys[key] = JsonSerializer.SerializeToElement(value);
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllText(_path, JsonSerializer.Serialize(_keys));
        }
        internal static void Unload() => _keys = null;

        public static int GetInt(string key, int defaultValue = 0) =>
            Keys.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Keys.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static void DeleteAll() { Keys.Clear(); if (System.IO.File.Exists(_path)) System.IO.File.Delete(_path); }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        /// <summary>Registers a prefab under its Resources path; the host does this.</summary>
        public static void Register(string path, GameObject prefab) => prefabs[path] = prefab;

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject)) return prefabs.TryGetValue(path, out var p) ? (T)(Object)p : null;
            if (typeof(T) == typeof(Sprite))
            {
                // Any path gives a 1×1 sprite, made once and cached. Unity returns null when no
                // sprite exists at the path.
                if (!sprites.TryGetValue(path, out var s)) sprites[path] = s = new Sprite(path, new Vector2(1, 1));
                return (T)(Object)s;
            }
            if (typeof(T) == typeof(TextAsset))
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                return System.IO.File.Exists(file) ? (T)(Object)new TextAsset(System.IO.File.ReadAllText(file)) : null;
            }
            return null;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>The host sets these fields each frame; Down and Up are true for one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseHeld, mouseUp;
        public static KeyCode keyDown;
        public static float scrollWheel;
        public static Touch[] touches = new Touch[0];

        /// <summary>
        /// Only button 0 is ever reported, and any other button gives false here. Unity also tracks
        /// the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        public static float GetAxis(string axis) => axis == "Mouse ScrollWheel" ? scrollWheel : 0;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public class AndroidJavaClass
    {
        readonly string _className;
        public AndroidJavaClass(string className) { _className = className; }
        /// <summary>
        /// Only logs the call; no Java method is reached. Unity's AndroidJavaClass calls into the
        /// Android runtime through JNI.
        /// </summary>
        public void CallStatic(string methodName, params object[] args) =>
            Debug.Log("Android " + _className + "." + methodName + "(" + string.Join(", ", args.Select(a => a is bool b ? (b ? "true" : "false") : a)) + ")");
    }
}
