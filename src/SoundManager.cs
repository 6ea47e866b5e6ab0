/*
 * Plays audio sources one after another: each StartMusic call activates and plays the next source
 * and hides the rest, and every frame the static pause flag on AnimatorPlayBtn is polled to pause
 * or resume the source last started. The two Once flags make each pause or resume act just once
 * per change of that flag. Enabling, disabling or starting the component resets the sequence and
 * exposes the array through the static m_Music.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    bool isMusicPauseOnce;
    bool isMusicPlayeOnce;

    public AudioSource[] music;
    public static AudioSource[] m_Music = null;
    /// <summary>
    /// Index of the next source to start; the last one started is mount - 1, or the final source
    /// after a wrap to 0.
    /// </summary>
    private int mount;
    public void StartMusic()
    {
        if (gameObject.activeSelf)
        {
            Debug.Log("播放的声音序号：" + mount);
            for (int i = 0; i < music.Length; i++)
            {
                music[i].gameObject.SetActive(false);
            }
            music[mount].gameObject.SetActive(true);
            if (music[mount] != null)
            {
                music[mount].SetScheduledStartTime(0.001);
                music[mount].Play();
            }
            // Advance and wrap: with three sources, playing index 2 leaves mount at 3, which
            // resets to 0.
            mount++;
            if (mount == music.Length)
            {
                mount = 0;
            }
        }
    }
    
    

    private void MusicControal()
    {
        if (AnimatorPlayBtn.isMusicPause)
        {
            if (!isMusicPauseOnce)
            {
                if (mount > 0)
                {
                    Debug.Log("暂停的声音序号：" + (mount - 1));
                    music[mount - 1].Pause();
                }
                // After a wrap mount is 0, so the final source is paused through this check
                // instead.
                if (music[music.Length - 1].gameObject.activeSelf)
                {
                    music[music.Length - 1].Pause();
                }

                isMusicPauseOnce = true;
                isMusicPlayeOnce = false;
            }
        }
        else
        {
            if (!isMusicPlayeOnce)
            {
                if (mount > 0)
                {
                    Debug.Log("暂停的声音序号：" + (mount - 1));
                    if (music[mount - 1].time == 0)
                    {
                        music[mount - 1].gameObject.SetActive(false);
                    }
                    music[mount - 1].Play();
                }
                else
                {
                    music[music.Length - 1].Play();
                }

                isMusicPlayeOnce = true;
                isMusicPauseOnce = false;
            }
        }

    }

    public void Init()
    {
        isMusicPauseOnce = false;
        isMusicPlayeOnce = false;
        mount = 0;
        for (int i = 0; i < music.Length; i++)
        {
            music[i].gameObject.SetActive(false);
        }
    }

    private void OnEnable()
    {
        m_Music = music;
        Init();
    }
    private void OnDisable()
    {
        Init();
    }
      // Use this for initialization
    void Start () {
        m_Music = music;
        Init();
    }

    void Update()
    {
        MusicControal();
    }
}
