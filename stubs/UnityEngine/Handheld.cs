// Stand-in for UnityEngine.Handheld (a device): a full-screen movie or a vibration is recorded and printed, nothing plays.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }

    public static class Handheld
    {
        internal static readonly List<string> s_Played = new List<string>();
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            s_Played.Add(path);
            Debug.Log("[device] full-screen movie: " + path);
            return true;
        }
        public static bool PlayFullScreenMovie(string path) { return PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.Full); }
        public static void Vibrate() { Debug.Log("[device] vibrate"); }
    }
}
