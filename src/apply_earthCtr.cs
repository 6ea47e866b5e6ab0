/*
 * Update calls moveCotrol, which picks a stage from index2 and may call earthmove to step along
 * the waypoints, plus moveWithTrail1 or moveWithTrail2 to grow the trail images. Between runs of
 * movement, a stage holds the object still until its own counter passes waittime, while a guide
 * line fills or a caption appears. ini, run from Start or Restart, clears that state, and Pauseani
 * freezes time-based motion through Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// Moves this object along the waypoint list of AssWuLiNew_EarthEllipseGenerate, and uses index2
/// (waypoints reached, never wrapped) to run the lesson in stages with pauses, guide lines, trails
/// and captions.
/// </summary>
public class apply_earthCtr : MonoBehaviour
{
    public Image wenzi;
    public Image trail1;
    private bool bool1;
    public float trailspeed1;
    public Image trail2;
    private bool bool2;
    public float trailspeed2;


    public float moveSpeed = 1f;
    private bool canmove;

    private List<Transform> wayPoints;
    private float count;
    private float count2;
    private float count1;
    private float count3;
    private AudioSource myaudio;
    public AudioClip clip1;

    public Image line1;
    public Image line2;
    public float linespeed;

    public Text s1;
    public Text s2;
    public float waittime;
    public int index;
    public int index2;

    public int pauseindex;
    // Use this for initialization
    void Start()
    {
        myaudio = this.GetComponent<AudioSource>();
        // Needs an AssWuLiNew_EarthEllipseGenerate in the scene whose pointList holds more than
        // 443 points, since the trail checks read index 443.
        wayPoints = FindObjectOfType<AssWuLiNew_EarthEllipseGenerate>().pointList;

        ini();
    }
    /// <summary>
    /// Resets the whole lesson: time scale, counters, flags, captions, trail and guide-line fills and the start
    /// position, then queues the narration again.
    /// </summary>
    void ini()
    {
        Time.timeScale = 1;
        wenzi.gameObject.SetActive(false);
        s1.gameObject.SetActive(false);
        s2.gameObject.SetActive(false);
        index = 0;
        index2 = 0;
        count = 0;
        count1 = 0;
        count2 = 0;
        count3 = 0;
        bool2 = false;
        bool1 = false;
        canmove = false;
        // Stopping first keeps a restart from queuing a second narration.
        StopAllCoroutines();
        StartCoroutine(voice());
        trail1.fillAmount = 0;
        trail2.fillAmount = 0;
        line1.fillAmount = 0;
        line2.fillAmount = 0;
        line1.gameObject.SetActive(true);
        line2.gameObject.SetActive(true);
        this.transform.localPosition = new Vector3(-2.142f, 0.025f, 0);
    }
    public void Restart()
    {
        ini();
    }
    void Update()
    {
        moveCotrol();
    }
    void moveCotrol()
    {

        // Reaching waypoint k on the first lap makes index2 k + 1, so below 221 covers the run up
        // to waypoint 220. The first chain handles index2 below 442 and the second if handles 442
        // and above, so exactly one stage runs per frame.
        if (index2 < 221)
        {
            earthmove();
            moveWithTrail1();
        }
        else if (index2 > 220 && index2 < 280)
        {
            // Fill steps are per frame and not scaled by Time.deltaTime, so they keep advancing
            // while Pauseani holds timeScale at 0; only the counters and the motion stop.
            if (line1.fillAmount <= 1)
                line1.fillAmount += linespeed;
            count += Time.deltaTime;
            // The object waits at waypoint 220, so when motion resumes it is still within range
            // and moveWithTrail2 switches trail2 on.
            if (count > waittime)
            {
                earthmove();
                moveWithTrail2();
                line1.gameObject.SetActive(false);
            }

        }
        else if (index2 > 279 && index2 < 442)
        {
            s1.gameObject.SetActive(true);
            count2 += Time.deltaTime;
            if (count2 > waittime)
            {
                earthmove();
            }

        }

        if (index2 > 441 && index2 < 561)
        {
            if (line2.fillAmount <= 1)
                line2.fillAmount += linespeed;
            count1 += Time.deltaTime;
            if (count1 > waittime)
            {
                line2.gameObject.SetActive(false);
                earthmove();
                moveWithTrail1();
            }
        }
        else if (index2 > 560)
        {
            count1 = 0;
            // index2 never wraps, so once past 560 this last stage repeats for every later lap,
            // with s2 and wenzi showing.
            s2.gameObject.SetActive(true);
            count3 += Time.deltaTime;
            if (count3 > waittime)
            {
                earthmove();
                wenzi.gameObject.SetActive(true);

            }
        }

    }

    void Movement(Vector3 targetPos)
    {
        transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * moveSpeed);
    }
    void moveWithTrail2()
    {
        // A squared distance under 0.1 means within about 0.32 units. trail2 grows from waypoint
        // 220 to 280, capped near 0.1 because the check comes before each trailspeed2 step.
        if (Vector3.SqrMagnitude(transform.position - wayPoints[220].position) < 0.1f)
        {
            bool2 = true;
        }
        if (Vector3.SqrMagnitude(transform.position - wayPoints[280].position) < 0.1f)
        {
            bool2 = false;
        }
        if (bool2 && trail2.fillAmount < 0.1)
        {
            trail2.fillAmount += trailspeed2;
        }
    }
    void moveWithTrail1()
    {

        // trail1 turns on near waypoint 443 and off near waypoint 60. With bool1 cleared by ini,
        // it first grows after waypoint 443, up to about 0.25 fill.
        if (Vector3.SqrMagnitude(transform.position - wayPoints[443].position) < 0.1f)
        {
            bool1 = true;
        }
        if (Vector3.SqrMagnitude(transform.position - wayPoints[60].position) < 0.1f)
        {
            bool1 = false;
        }
        if (bool1 && trail1.fillAmount < 0.25)
        {
            trail1.fillAmount += trailspeed1;
        }
    }
    void earthmove()
    {
        // Within about 0.32 units, the target advances, wrapping index by the list count but not
        // index2. MoveTowards then moves at most moveSpeed × deltaTime; at 1 unit/s and 60 fps
        // that is about 0.017 per frame. The body spins 15 degrees per second about its local z.
        if (Vector3.SqrMagnitude(transform.position - wayPoints[index].position) < 0.1f)
        {
            index = (index + 1) % wayPoints.Count;
            index2++;
        }
        Movement(wayPoints[index].position);
        transform.Rotate(-Vector3.forward * Time.deltaTime * 15f, Space.Self);

    }
    IEnumerator voice()
    {
        // WaitForSeconds uses scaled time, so pausing in the first second delays the narration.
        yield return new WaitForSeconds(1);
        myaudio.clip = clip1;
        myaudio.Play();
    }
    public void Pauseani()
    {
        pauseindex++;
        // Odd press counts pause and even ones resume; ini resets timeScale but not pauseindex.
        if (pauseindex % 2 == 1)
        {

            Time.timeScale = 0.0f;
        }
        else
        {

            Time.timeScale = 1;
        }
    }
}
