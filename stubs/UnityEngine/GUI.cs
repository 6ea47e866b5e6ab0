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
    }

    public sealed class GUILayoutOption { }
}
