// Stand-in for UnityEngine.AudioSource: playing state runs for the clip's length in game time; nothing is heard.
namespace UnityEngine
{
    public class AudioListener : Behaviour { public static float volume { get; set; } = 1f; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        float m_StartedAt = -1f, m_PausedAt = -1f;

        public float time
        {
            get
            {
                if (m_StartedAt < 0 || clip == null) return 0f;
                float t = (m_PausedAt >= 0 ? m_PausedAt : Time.time) - m_StartedAt;
                return loop ? t % clip.length : Mathf.Min(t, clip.length);
            }
            set { if (m_StartedAt >= 0) m_StartedAt = (m_PausedAt >= 0 ? m_PausedAt : Time.time) - value; }
        }
        public bool isPlaying
        {
            get { return m_StartedAt >= 0 && m_PausedAt < 0 && clip != null && (loop || Time.time - m_StartedAt < clip.length); }
        }
        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            m_StartedAt = Time.time; m_PausedAt = -1f;
        }
        public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
        /// <summary>
        /// Unity plays c on top of the current sound. This stub instead restarts the source's own
        /// clip, takes c only when clip is empty, and ignores volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale) { if (clip == null) clip = c; Play(); }
        public void Pause() { if (isPlaying) m_PausedAt = Time.time; }
        public void UnPause() { if (m_PausedAt >= 0) { m_StartedAt += Time.time - m_PausedAt; m_PausedAt = -1f; } }
        public void Stop() { m_StartedAt = -1f; m_PausedAt = -1f; }
        // Moves the start of a sound scheduled with PlayScheduled; nothing here schedules sounds, so nothing changes.
        public void SetScheduledStartTime(double time) { }
    }
}
