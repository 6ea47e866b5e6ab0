// Stand-in for Unity's IMGUI: nothing is drawn; labels are kept for the host to read, and a button reports the click the host queued under its text.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        internal static readonly HashSet<string> s_Clicks = new HashSet<string>();
        internal static readonly List<string> s_Labels = new List<string>();
        public static bool Button(Rect position, string text) { return s_Clicks.Remove(text); }
        public static void Label(Rect position, string text) { s_Labels.Add(text); }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { GUI.s_Labels.Add(text); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.s_Clicks.Remove(text); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
    }

    public sealed class GUILayoutOption { }

    public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, Repaint = 7 }

    // The IMGUI event of this frame, from the host's mouse: a press, a release, a move with the left button held, or a repaint.
    // mousePosition is in GUI space (y down from the top of the screen).
    public sealed class Event
    {
        internal static int s_Frame = -1;
        static Event s_Current;
        static Vector3 s_LastMouse;
        public EventType type { get; private set; }
        public Vector2 mousePosition { get; private set; }
        public static Event current
        {
            get
            {
                if (s_Frame == Time.frameCount) return s_Current;
                s_Frame = Time.frameCount;
                var m = Input.mousePosition;
                var t = Input.GetMouseButtonDown(0) ? EventType.MouseDown : Input.GetMouseButtonUp(0) ? EventType.MouseUp
                      : Input.GetMouseButton(0) && m != s_LastMouse ? EventType.MouseDrag : EventType.Repaint;
                s_LastMouse = m;
                return s_Current = new Event { type = t, mousePosition = new Vector2(m.x, Screen.height - m.y) };
            }
        }
    }
}
