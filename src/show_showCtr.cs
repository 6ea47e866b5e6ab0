/*
 * Controls one lesson scene. Public methods play a legacy Animation clip, swap narration clips on
 * the object's AudioSource, start or stop the ball's spin, pause either the clip alone or the
 * whole scene, and load other scenes by name. Awake caches the AudioSource and Animation those
 * methods use. Start records positions and distances from ball, hand, shengzimiddle and cirtf and
 * hides the trail image; Update advances time and, while ballrotate is set, spins the ball.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class show_showCtr : MonoBehaviour
{
    private AudioSource myaudio;//音频源
    public AudioClip clip1, clip2, clip3;
    private Animation myani;
    public bool ani0101;
    public Image trail;
    private float time;//计步器
    public float speed, maxspeed;
    public Transform ball;
    public Transform cirtf;
    private bool isapproach;//是否进入范围，进入则为true
    public Transform shengzimiddle, shengzi, bendshengzi;
    public GameObject hand;
    private Vector3 handbackup;
    private Vector3 ballf;
    private Transform bolloriginal;
    private float anglehor;
    private float anglever;
    private float distance;
    private float distancehand;
    private float ratio, ratioback;
    private float l;
    private TrailRenderer trender;
    private bool ballrotate;
    private int index;

    void Awake()
    {
        myaudio = this.GetComponent<AudioSource>();
        myani = this.GetComponent<Animation>();
        index = 0;
    }
    // Use this for initialization
    void Start()
    {
        ballrotate = false;
        ani0101 = false;
        handbackup = hand.GetComponent<Transform>().position;
        distance = Vector3.Distance(ball.position, shengzimiddle.position);
        distancehand = Vector3.Distance(hand.GetComponent<Transform>().position, shengzimiddle.position);

        l = distance * speed;
        time = 0;
        bolloriginal = ball;
        isapproach = false;
        // ballf is the point 3.8 units above cirtf.
        ballf = cirtf.position + new Vector3(0, 3.8f, 0);
        ratioback = ratio = 1;
        trender = ball.GetComponent<TrailRenderer>();
        trail.GetComponent<Image>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (ballrotate)
            ball.Rotate(-Vector3.forward * speed * Time.deltaTime * 200, Space.Self);
    }

    public void playanim0101()
    {
        trail.GetComponent<Image>().enabled = true;
        myani.Play("jiaodongliangshouheng");
        // Turns the ball once by the same per-frame step Update uses, regardless of ballrotate.
        ball.Rotate(-Vector3.forward * speed * Time.deltaTime * 200, Space.Self);
    }
    public void Setballrotatetrue()
    {
        ballrotate = true;
    }
    public void Setballrotatefalse()
    {
        ballrotate = false;
    }
    public void SetAni0101true()
    {
        // Restores timeScale to 1, undoing a pause from PauseScene.
        Time.timeScale = 1.0f;
        ani0101 = true;
    }
    public void PauseAni()
    {
        // Toggles only this clip's playback speed between 0 and 1, leaving timeScale alone; any
        // other speed becomes 1.
        if (myani["jiaodongliangshouheng"].speed == 1)
            myani["jiaodongliangshouheng"].speed = 0;
        else
            myani["jiaodongliangshouheng"].speed = 1;
    }
    public void loadanim0102()
    {
        // Loading by name needs the scene listed in the build settings.
        SceneManager.LoadScene("anim0102");
    }

    public void loadanim0103()
    {
        SceneManager.LoadScene("anim0103");
    }

    public void loadGameMain()
    {
        SceneManager.LoadScene("GameMain");
    }
    public void playaudioclip1()
    {
        // Assigning a clip and calling Play restarts the source, cutting off whatever clip was
        // playing.
        myaudio.clip = clip1;
        myaudio.Play();
    }
    public void playaudioclip2()
    {
        myaudio.clip = clip2;
        myaudio.Play();
    }
    public void playaudioclip3()
    {
        myaudio.clip = clip3;
        myaudio.Play();
    }
    public void PauseScene()
    {
        index++;
        // Odd call counts set timeScale 0 and even ones restore 1. At 0, Update still runs but
        // Time.deltaTime is 0, so time and the ball spin stop.
        if (index % 2 == 1)
        {

            Time.timeScale = 0.0f;
        }
        else
        {

            Time.timeScale = 1;
        }
    }


}
