// Stand-in for the device camera behind UnityEngine.WebCamTexture: its frames are pictures that the host hands in
// (Host.CameraFrame); until then, and while stopped, it is 16x16 as Unity's is before the first frame.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Serves every playing WebCamTexture the one picture the host hands in; unlike Unity, the
    /// requested size and frame rate are ignored and devices lists one fixed camera.
    /// </summary>
    public struct WebCamDevice
    {
        public string name { get; internal set; }
    }

    public sealed class WebCamTexture : Texture
    {
        internal static Texture2D s_Frame;
        internal static int s_Rotation;
        public static WebCamDevice[] devices { get; internal set; } = { new WebCamDevice { name = "Camera 0" } };

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = deviceName;
        }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) : this(deviceName, requestedWidth, requestedHeight, 0) { }
        public WebCamTexture(string deviceName) : this(deviceName, 0, 0, 0) { }
        public string deviceName { get; set; }
        public bool isPlaying { get; private set; }
        public int videoRotationAngle { get { return s_Rotation; } }
        bool HasFrame { get { return isPlaying && s_Frame != null; } }
        public override int width { get { return HasFrame ? s_Frame.width : 16; } set { } }
        public override int height { get { return HasFrame ? s_Frame.height : 16; } set { } }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            return HasFrame ? s_Frame.GetPixels(x, y, blockWidth, blockHeight) : new Color[blockWidth * blockHeight];
        }
        public Color[] GetPixels() { return HasFrame ? s_Frame.GetPixels() : new Color[width * height]; }
        public Color32[] GetPixels32() { return GetPixels().Select(c => (Color32)c).ToArray(); }
    }
}
