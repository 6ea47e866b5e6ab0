/*
 * Plays clips from an Inspector-set list on one audio source, can stop a separate background
 * source at the same time, and stops the running source when Home, Escape or Menu is pressed.
 */
using UnityEngine;

public class PSoundManager : MonoBehaviour
{
    public AudioSource bgSound;
    public AudioSource runningSound;

    public AudioClip[] AllCLips;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        if (runningSound && runningSound.clip != null)
        {
            runningSound.Play();
        }
    }

    /// <summary>
    /// 播放音源
    /// </summary>
    public void Play(int nouse, int index, bool isBgStop)
    {
        // Without a background stop, runningSound plays even when index is past the end of
        // AllCLips, so the clip it already holds replays.
        if (!isBgStop)
        {
            if (AllCLips.Length > index)
            {
                runningSound.clip = AllCLips[index];
                runningSound.Play();
            }
            runningSound.Play();
        }
        else
        {
            if (AllCLips.Length > index)
            {
                runningSound.clip = AllCLips[index];
                runningSound.Play();
                bgSound.Stop();
            }
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
        {
            runningSound.Stop();
        }
    }
}
