// Stand-in for the Unity engine's services to scripts: Time, Input, Screen, Application,
// SceneManager, PlayerPrefs and Debug. The host sets the input for the next frame and the platform;
// the rest is kept in memory and printed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

    public enum ScreenOrientation { LandscapeLeft }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
    }

    public static class Time
    {
        /// <summary>The frame's step times timeScale.</summary>
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Input
    {
        static bool held, wasHeld;
        static readonly HashSet<string> keys = new HashSet<string>();
        static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition { get; private set; }

        /// <summary>Mouse position and left button for the next frame (host).</summary>
        public static void SetMouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            held = pressed;
        }

        /// <summary>Touches for the next frame; the mouse follows the first, button 0 held until it ends (host).</summary>
        public static void SetTouches(params Touch[] now)
        {
            touches = now;
            if (now.Length > 0) mousePosition = now[0].position;
            held = now.Length > 0 && now[0].phase != TouchPhase.Ended;
        }

        /// <summary>A key down for the next frame (host).</summary>
        public static void PressKey(string key) { keys.Add(key.ToLowerInvariant()); }

        internal static void EndFrame()
        {
            wasHeld = held;
            keys.Clear();
        }

        internal static void Clear()
        {
            held = wasHeld = false;
            keys.Clear();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
        }

        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
        public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
        public static bool GetKeyDown(string name) { return keys.Contains(name.ToLowerInvariant()); }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
        public static ScreenOrientation orientation;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        public static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "Data");

        public static string loadedLevelName { get { return Engine.scene; } }
        public static int loadedLevel { get { return Array.IndexOf(Engine.scenes, Engine.scene); } }

        /// <summary>Loads the scene at the end of this frame.</summary>
        public static void LoadLevel(string name) { Engine.pendingLoad = name; }
        public static void LoadLevel(int index) { LoadLevel(Engine.scenes[index]); }
        public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        /// <summary>Every stored value (host).</summary>
        public static IEnumerable<KeyValuePair<string, int>> All { get { return values; } }

        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) { Application.LoadLevel(name); }
    }
}
