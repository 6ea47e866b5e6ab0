/*
 * Moves the planet along the points built by AssWuLiNew_EarthEllipseGenerate and spins it every
 * frame. It holds at four configurable stop indices and, at the matching points, reveals the
 * children of ShanXing1 and ShanXing2 one by one through coroutines and shows S1, S2 and S12.
 * Update runs earthmove and then PlayAni. index counts every point reached, while index2 is the
 * wrapped target index. GetBuTonUse pauses and resumes through Time.timeScale, which also freezes
 * the movement and the coroutine waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssWuLiNew_earthCtr : MonoBehaviour 
{
    private List<Transform> wayPoints;
    private AudioSource myaudio;
    public AudioClip clip1;
    public float WaitTime;
    public int StopOne;
    public int StopTwo;
    public int StopThree;
    public int StopFour;
    private bool CanMove;
    private float timeClock;
    private Transform[] LineObj1;
    private Transform[] LineObj2;
    public int index;
    public int index2;
    public int pauseindex;
    public bool AniOne;
    public bool AniTwo;
    public GameObject S1;
    public GameObject S2;
    public GameObject S12;
    public float moveSpeed = 1;
    public float moveEarthSpeed = 1;
    private AudioSource myAudio;
    public float ratio;
    public float time1 = 0.03f;
    public float time2 = 0.07f;
    public int indexSc = 40;
    public int indexSc2 = 70; 
    public GameObject[] btn;

    void Awake()
    {
        myAudio = GetComponent<AudioSource>();
        // GetComponentsInChildren includes the root's own Transform at element 0, so ini's hide
        // loops start at 1 and leave the root active.
        LineObj1 = GameObject.Find("ShanXing1").GetComponentsInChildren<Transform>();
        LineObj2 = GameObject.Find("ShanXing2").GetComponentsInChildren<Transform>();
        myaudio = GetComponent<AudioSource>();
        // This is the generator's own List object, so its rotated order is the path order.
        wayPoints = FindObjectOfType<AssWuLiNew_EarthEllipseGenerate>().pointList;
    }
    void Start()
    {

        ini();
    }
    private void ini()
    {
        myAudio.Play();
        index = 0;
        AniTwo = false;
        index2 = 0;
        AniOne = false;
        Time.timeScale = 1;
        // Stopping coroutines first keeps an earlier reveal sequence from re-activating children
        // after the loops below hide them.
        StopAllCoroutines();
        for (int i = 1; i < LineObj1.Length; i++)
        {
            LineObj1[i].gameObject.SetActive(false);
        }
        for (int i = 1; i < LineObj2.Length; i++)
        {
            LineObj2[i].gameObject.SetActive(false);
        }
        CanMove = true;
        timeClock = 0;
        S1.SetActive(false);
        S2.SetActive(false);
        S12.SetActive(false);
    }
    public void Restart()
    {
        ini();
        // After the snap, the next frame finds wayPoints[0] already reached, so index becomes 1
        // and the planet heads for point 1.
        transform.position = wayPoints[0].position;
    }
    void Update()
    {
        earthmove();
        PlayAni();
    }

    private void moveCotrol()
    {
        // A point counts as reached within a squared distance of 0.1, about 0.32 units. index
        // grows without limit while index2 wraps; with 11 points, index2 goes from 10 to 0 as
        // index goes to 11. Movement already heads for the new target in that same frame.
        if (Vector3.SqrMagnitude(transform.position - wayPoints[index2].position) < 0.1f)
        {
            index = index + 1;
            index2 = (index2 + 1) % wayPoints.Count;//回退清零
            CanMove = false;
        }
        Movement(wayPoints[index2].position);
    }
    private void Movement(Vector3 targetPos)
    {
        transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * moveSpeed);
    }
    IEnumerator StartSheXianOne()
    {
        // The last child appears first. After WaitTime the rest appear from the end down to
        // element 0, which is the ShanXing1 root itself.
        LineObj1[LineObj1.Length - 1].gameObject.SetActive(true);
        yield return new WaitForSeconds(WaitTime);
        for (int i = LineObj1.Length - 2; i > -1; i--)
        {
            // Children below indexSc or at indexSc2 and above wait time1 each; those in between
            // wait time1*ratio. For example, ratio 2 gives 0.06 s per step with the defaults.
            if (i < indexSc)
                yield return new WaitForSeconds(time1);
            else if (i < indexSc2)
                yield return new WaitForSeconds(TiaoSu(ratio));
            else
                yield return new WaitForSeconds(time1);
            LineObj1[i].gameObject.SetActive(true);
        }
    }
    float TiaoSu(float ratio)
    {
        return time1 * ratio;
    }
    /// <summary>
    /// Same reveal for ShanXing2, with a fixed time2 wait per child.
    /// </summary>
    IEnumerator StartSheXianTwo()
    {
        LineObj2[LineObj2.Length - 1].gameObject.SetActive(true);
        yield return new WaitForSeconds(WaitTime);
        for (int i = LineObj2.Length - 2; i > -1; i--)
        {
            yield return new WaitForSeconds(time2);
            LineObj2[i].gameObject.SetActive(true);
        }
    }
    void earthmove()
    {
        // At a stop index the planet waits WaitTime seconds before CanMove resumes motion.
        if (index != StopOne && index != StopTwo && index != StopThree && index != StopFour)
        {
            moveCotrol();
        }
        else
        {
            // moveCotrol sets CanMove to false on arrival, so at a stop the planet holds until
            // this clock passes WaitTime. Resetting timeClock to 0 makes the next stop wait the
            // full time.
            timeClock += Time.deltaTime;
            if (timeClock > WaitTime)
            {
                CanMove = true;
                timeClock = 0;
            }
            if (CanMove)
            {
                moveCotrol();
            }
        }
        // The spin runs every frame, including during stops.
        transform.Rotate(-Vector3.forward * Time.deltaTime * moveEarthSpeed, Space.Self);
    }
    void PlayAni()
    {
        // On the first lap index and index2 are equal, so these triggers fire while the planet
        // waits at the matching stop. The checks repeat every frame for as long as index2 holds
        // that value.
        if (index2 == StopOne)
        {
            AniOne = true;
        }
        if (index2 == StopTwo)
        {
            S1.SetActive(true);
        }
        if (index2 == StopThree)
        {
            AniTwo = true;
        }
        if (index2 == StopFour)
        {
            S2.SetActive(true);

        }
        // 120 is measured against the unwrapped index, which counts across laps.
        if (index == 120)
        {
            S12.SetActive(true);
        }
        // Each flag is cleared as its coroutine starts, so one sequence starts for each frame the
        // flag was raised.
        if (AniOne)
        {
            AniOne = false;
            StartCoroutine(StartSheXianOne());
        }
        if (AniTwo)
        {
            AniTwo = false;
            StartCoroutine(StartSheXianTwo());
        }
    }
    public void GetBuTonUse()
    {
        // An odd count pauses and an even count resumes, so the first call pauses. A timeScale of
        // 0 halts the deltaTime-based motion and WaitForSeconds, and btn[0] and btn[1] swap to
        // show the opposite control.
        pauseindex += 1;
        if (pauseindex % 2 == 1)
        {
            Time.timeScale = 0;
            print("暂停了");
            if (myaudio)
                myaudio.Pause();
            btn[0].SetActive(true);
            btn[1].SetActive(false);
        }
        else
        {
            btn[1].SetActive(true);
            btn[0].SetActive(false);
            Time.timeScale = 1;
            print("开始了");
            if (myaudio)
                myaudio.Play();
        }
    }
}
