using UnityEngine;
using System.Collections;

/// <summary>
/// Same play/pause/rewind controls as AssHanNuoTa_GameCtr, but for the clip named "MyAnimation" on
/// this object's own Animation component.
/// </summary>
public class AssOSIRM_GameCtr : MonoBehaviour
{
    private Animation myanimator;
    int pauseindex = 0;
    public float time;
    public float backspeed;


    void Start()
    {
        myanimator = GetComponent<Animation>();

    }

    public void GameStart()
    {
        myanimator.Play("MyAnimation");
        myanimator["MyAnimation"].speed = 1;
        pauseindex = 0;
    }

    /// <summary>
    /// Odd call counts since the last start pause the clip and even counts resume it at speed 1.
    /// </summary>
    public void GameStop()
    {
        pauseindex += 1;
        if (pauseindex % 2 == 1)
        {
            myanimator["MyAnimation"].speed = 0;
        }
        else
        {
            myanimator["MyAnimation"].speed = 1;
        }
    }

    public void BackUp()
    {
        StartCoroutine(BackAni());
    }


    /// <summary>
    /// Rewinds at backspeed for 'time' seconds and then leaves the clip frozen at speed 0.
    /// </summary>
    IEnumerator BackAni()
    {
        myanimator["MyAnimation"].speed = -backspeed;
        yield return new WaitForSeconds(time);
        myanimator["MyAnimation"].speed = 0;
    }


    // Update is called once per frame
    void Update()
    {

    }

   
}
