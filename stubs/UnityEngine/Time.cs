// Stand-in for the Unity engine API: Time, Application, Screen and Input. The frame loop in
// Engine.cs advances Time; whoever drives the loop sets Input before each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Real seconds a frame lasts; the frame loop scales it by timeScale.</summary>
        public const float FrameSeconds = 0.02f;
        public static float time { get; private set; }
        public static float deltaTime { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            deltaTime = FrameSeconds * timeScale;
            time += deltaTime;
        }
        internal static void Reset() { time = fixedTime = deltaTime = 0; frameCount = 0; fixedDeltaTime = 0.02f; timeScale = 1; }
    }

    public static class Application
    {
        internal static string level = "";
        public static string loadedLevelName => level;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        public static AsyncOperation LoadLevelAsync(string name) { Engine.RequestLoad(name); return new AsyncOperation(); }
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>The touches of the coming frame, set by the driver.</summary>
        public static readonly List<Touch> Touches = new List<Touch>();
        /// <summary>Keys, buttons and mouse buttons that go down or up in the coming frame, and held mouse buttons.</summary>
        public static readonly HashSet<string> Down = new HashSet<string>(), Up = new HashSet<string>(), Held = new HashSet<string>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static Vector3 acceleration { get; set; } = new Vector3(0, 0, -1);
        public static Vector3 mousePosition { get; set; }

        public static int touchCount => Touches.Count;
        public static Touch GetTouch(int i) => Touches[i];
        public static float GetAxis(string name) => Axes.TryGetValue(name, out var v) ? v : 0;
        public static bool GetButtonDown(string name) => Down.Contains(name);
        public static bool GetButtonUp(string name) => Up.Contains(name);
        public static bool GetKeyUp(KeyCode key) => Up.Contains(key.ToString());
        public static bool GetMouseButtonDown(int b) => Down.Contains("mouse" + b);
        public static bool GetMouseButtonUp(int b) => Up.Contains("mouse" + b);
        public static bool GetMouseButton(int b) => Held.Contains("mouse" + b);

        /// <summary>Forgets what happened in a frame: touches that ended, keys and buttons pressed or let go.</summary>
        public static void EndFrame()
        {
            Touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < Touches.Count; i++) Touches[i] = new Touch { fingerId = Touches[i].fingerId, position = Touches[i].position, phase = TouchPhase.Stationary };
            Down.Clear(); Up.Clear();
        }
        internal static void Clear() { Touches.Clear(); Down.Clear(); Up.Clear(); Held.Clear(); Axes.Clear(); acceleration = new Vector3(0, 0, -1); }
    }
}
