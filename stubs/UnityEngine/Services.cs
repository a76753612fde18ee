// Stand-in for the game engine (UnityEngine): clock, input, screen, log, saved preferences and
// level loading. Not the engine; no device or scene is behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        private static readonly List<Touch> touches = new List<Touch>();
        private static readonly HashSet<string> keys = new HashSet<string>();

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetKeyDown(string name) { return keys.Contains(name); }

        // The host's part: a touch or a key press that the next frame sees.
        public static void AddTouch(Touch touch) { touches.Add(touch); }

        public static void PressKey(string name) { keys.Add(name); }

        internal static void Clear()
        {
            touches.Clear();
            keys.Clear();
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    // Kept for the process only.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) { ints[key] = value; }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void DeleteAll() { ints.Clear(); }
    }

    // No scene is loaded: the level's name is kept and the objects of the old one go.
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Engine.Unload();
        }
    }
}
