// Stand-in for UnityEngine.Input: keys, mouse, axes, touches, acceleration and gyro, set by the host for each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Menu = 319, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude { get; set; } = Quaternion.identity;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        internal static List<Touch> s_Touches = new List<Touch>();
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static string inputString { get; set; } = string.Empty;

        internal static void Press(KeyCode k) { if (s_Held.Add(k)) s_Down.Add(k); }
        internal static void Release(KeyCode k) { if (s_Held.Remove(k)) s_Up.Add(k); }
        internal static void EndFrame()
        {
            s_Down.Clear(); s_Up.Clear();
            s_Axes.Remove("Mouse X"); s_Axes.Remove("Mouse Y"); s_Axes.Remove("Mouse ScrollWheel");
        }
        internal static void Reset()
        {
            s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); s_Axes.Clear(); s_Touches.Clear();
            mousePosition = Vector3.zero; acceleration = Vector3.zero; inputString = string.Empty;
        }

        static KeyCode Parse(string name)
        {
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            if (name == "enter") return KeyCode.Return;
            var k = name.Replace(" ", "");
            // Unity names the arrow keys "up", "down", "left" and "right"; those names throw here,
            // because only names ending in "arrow" map to the arrow key codes, so "up arrow"
            // becomes UpArrow.
            if (k.Length > 5 && k.EndsWith("arrow")) k = k.Substring(0, k.Length - 5) + "Arrow";
            if (Enum.TryParse(k, true, out KeyCode code)) return code;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        public static bool GetKey(string name) { return GetKey(Parse(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(Parse(name)); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        /// <summary>
        /// An axis the host has not set reads 0 here, while Unity throws an ArgumentException for
        /// an axis name that is not set up in its Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) { return s_Axes.TryGetValue(axisName, out var v) ? v : 0f; }

        public static int touchCount { get { return s_Touches.Count; } }
        public static Touch[] touches { get { return s_Touches.ToArray(); } }
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Count) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }
    }
}
