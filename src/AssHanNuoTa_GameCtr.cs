using UnityEngine;
using System.Collections;

/// <summary>
/// Play, pause toggle and rewind controls for the clip named "testAnimation" on an Animation
/// assigned in the Inspector.
/// </summary>
public class AssHanNuoTa_GameCtr : MonoBehaviour {

    public Animation myanimator;
    int pauseindex = 0;
    public float time;
    public float backspeed;

    // Use this for initialization
    void Start()
    {
       
    }

    public void gameStart()
    {
        myanimator.Play("testAnimation");
        myanimator["testAnimation"].speed = 1;
        pauseindex = 0;
    }

    /// <summary>
    /// Each call flips the pause state. Odd call counts since the last start set speed 0 (paused) and even counts set
    /// speed 1, so the first call pauses.
    /// </summary>
    public void Stop()
    {
        pauseindex += 1;
        if (pauseindex % 2 == 1)
        {
            myanimator["testAnimation"].speed = 0;
        }
        else
        {
            myanimator["testAnimation"].speed = 1;
        }
    }

    public void Back()
    {
        StartCoroutine(BackAni());
    }


    /// <summary>
    /// A negative speed plays the clip backwards for 'time' seconds, then freezes it. For example,
    /// backspeed 2 and time 1.5 rewinds three seconds of clip time.
    /// </summary>
    IEnumerator BackAni()
    {
        myanimator["testAnimation"].speed = -backspeed;
        yield return new WaitForSeconds(time);
        myanimator["testAnimation"].speed = 0;
    }


    // Update is called once per frame
    void Update()
    {

    }

}
