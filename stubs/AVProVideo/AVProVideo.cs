// Stand-in for AVPro Video's player base class and its VCR demo component: nothing is shown or heard; VCR.OnOpenVideoFile
// opens the file as its player would (a missing file is reported, as the player's load error) and keeps it as the video.
using System.IO;
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
    public abstract class BaseMediaPlayer { }
}

namespace RenderHeads.Media.AVProVideo.Demos
{
    public class VCR : MonoBehaviour
    {
        internal string m_VideoPath;
        public void OnOpenVideoFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("[AVProVideo] Error: Loading failed.  File not found: " + path); return; }
            m_VideoPath = path;
            Debug.Log("[AVProVideo] Opening " + path);
        }
    }
}
