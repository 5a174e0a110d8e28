// Stand-in for the Unity engine's static services: Input, Time, Screen, PlayerPrefs (in memory),
// Debug and Application (both print their text).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Set by the engine stand-in's Click, Swipe and Key for the frames they run.
    /// </summary>
    public static class Input
    {
        internal static bool down, held, up;
        internal static KeyCode key;

        public static Vector3 mousePosition { get; internal set; } = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

        /// <summary>
        /// Always 0 here, unlike Unity, which counts the touches now on the screen, so no touch
        /// input is ever seen.
        /// </summary>
        public static int touchCount { get { return 0; } }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

        public static bool GetMouseButton(int button) { return button == 0 && held; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        public static bool GetKeyDown(KeyCode k) { return k != KeyCode.None && k == key; }

        internal static void EndFrame()
        {
            down = up = false;
            key = KeyCode.None;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 0.02 seconds, where Unity gives the real length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }

        public static float fixedDeltaTime { get { return 0.02f; } }

        public static int frameCount { get { return Engine.frameCount; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 768 by 1024, unlike Unity, which reports the real screen.
        /// </summary>
        public static int width { get { return 768; } }

        public static int height { get { return 1024; } }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static void SetFloat(string key, float value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// Prints the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }
}
