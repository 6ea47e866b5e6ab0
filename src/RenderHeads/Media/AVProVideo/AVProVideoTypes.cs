/*
 * Declares media error codes, player and producer interfaces, and enums for platforms and stereo
 * packing; IMediaPlayer has per-frame Update and Render calls, and IMediaProducer supplies a
 * texture, a frame count and a vertical-flip flag.
 */
namespace RenderHeads.Media.AVProVideo
{
    public enum ErrorCode
    {
        None = 0,
        /// <summary>
        /// Explicit value 100, leaving the numbers between 0 and 100 unused.
        /// </summary>
        LoadFailed = 100,
    }

    public interface IMediaPlayer
    {
        void Update();
        void Render();
    }

    public interface IMediaProducer
    {
        UnityEngine.Texture GetTexture();
        int GetTextureFrameCount();
        bool RequiresVerticalFlip();
    }

    public enum Platform
    {
        Windows,
        MacOSX,
        iOS,
        tvOS,
        Android,
        WindowsPhone,
        WindowsUWP,
        /// <summary>
        /// Count equals the seven real platforms valued 0 to 6, and Unknown at 100 lies outside
        /// that range.
        /// </summary>
        Count = 7,
        Unknown = 100,
    }

    public enum StereoPacking
    {
        None,
        TopBottom,
        LeftRight,
    }
}
