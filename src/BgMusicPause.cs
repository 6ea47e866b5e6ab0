/*
 * On Android only, every focus change, whether gained or lost, toggles bgAudio: a playing source
 * is stopped and a stopped one starts again.
 */
using UnityEngine;

public class BgMusicPause : MonoBehaviour 
{

    public AudioSource bgAudio;

    private void OnApplicationFocus(bool m_HasFocus)
    {
        if (Application.platform == RuntimePlatform.Android && bgAudio != null)
        {
            if (bgAudio.isPlaying)
            {
                bgAudio.Stop();
            }
            else
            {
                bgAudio.Play();
            }
        }
    }
}
