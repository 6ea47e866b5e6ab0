/*
 * Demonstrates integral and differential circuits with two toggle buttons. Each press flips a
 * parity counter, swaps which of a label pair is active, and calls Event11. Event11 reads those
 * label states to pick one of four circuit-and-switch cases: it sets the visible parts, the
 * animation, the audio, the caption and which axis object shows. Update rescales SingleWin each
 * frame to follow the main camera's field of view.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0414
#pragma warning disable 168
public class AssWeiFenDianLu_MainCtr : MonoBehaviour
{

    public Button mBt_JiFenWeiFen;
    public Button mBt_KaiGuan;
    public GameObject Cobj;
    public GameObject Robj;
    int index1;
    int index2;
    public Text mbn11, mbn12, mbn21, mbn22;
    public Animator myAni;
    public Animator myAni2;
    public Text myText;
    AudioSource mySource;
    public AudioClip clip1;
    public AudioClip clip11;
    public AudioClip clip2;
    public AudioClip clip3;
    public GameObject one, two, three, four, ZUOBIAO1, ZUOBIAO2;
    public GameObject dianluTu;
    public Camera MainCam;
    private float fieldView;
    public GameObject SingleWin;
    private Vector3 ScaleWin;
    private float ratio;
    private float tanPrivate;
    // Use this for initialization
    void Start()
    {
        // Only adds button listeners, so running it before the AudioSource lookup is fine; Event11
        // runs only on clicks.
        ini();
        mySource = GetComponent<AudioSource>();
        ScaleWin = SingleWin.transform.localScale;
        tanPrivate = Mathf.Tan(0.30543265f);
    }
    public void ini()
    {

        if (mBt_JiFenWeiFen)
        {
            mBt_JiFenWeiFen.onClick.AddListener(
                () =>
                {
                    index1++;
                    // First press makes index1 1 (odd), so mbn12 shows and Event11 takes the
                    // differential branch.
                    if (index1 % 2 == 0)
                    {
                        mbn11.gameObject.SetActive(true);//积分
                        mbn12.gameObject.SetActive(false);//微分
                    }
                    else
                    {
                        mbn11.gameObject.SetActive(false);//积分
                        mbn12.gameObject.SetActive(true);//微分
                    }

                    Event11();

                });
        }
        if (mBt_KaiGuan)
        {
            mBt_KaiGuan.onClick.AddListener(
                () =>
                {
                    index2++;
                    // First press makes index2 1 (odd), so mbn22 shows and "guan" plays.
                    if (index2 % 2 == 0)
                    {
                        mbn21.gameObject.SetActive(true);
                        mbn22.gameObject.SetActive(false);
                        if(myAni2)
                        myAni2.Play("kai");
                    }
                    else
                    {
                        mbn21.gameObject.SetActive(false);
                        mbn22.gameObject.SetActive(true);
                        if (myAni2)
                        myAni2.Play("guan");
                    }
                    Event11();

                });
        }

    }

    /// <summary>
    /// Reads activeInHierarchy, so a label under an inactive parent counts as off and sends Event11
    /// to the differential or closed-switch case.
    /// </summary>
    public void Event11()
    {
        if (mbn11.gameObject.activeInHierarchy)
        {
            one.SetActive(true);
            three.SetActive(true);
            two.SetActive(false);
            four.SetActive(false);
            if (mbn21.gameObject.activeInHierarchy)
            {
                myAni.Play("fang1");
                mySource.clip = clip1;
                mySource.Play();
                myText.text = "示波器输入是方波信号，输出信号是0,电路是积分电路。";
                ZUOBIAO1.SetActive(true); ZUOBIAO2.SetActive(false);
            }
            else
            {
                myAni.Play("bihe123");
                mySource.clip = clip2;
                mySource.Play();
                myText.text = "示波器输入是方波信号，输出是三角波信号,电路是积分电路。";
                ZUOBIAO1.SetActive(true);
                ZUOBIAO2.SetActive(false);
            }
        }
        else
        {
            one.SetActive(false);
            three.SetActive(false);
            two.SetActive(true);
            four.SetActive(true);
            if (mbn21.gameObject.activeInHierarchy)
            {
                myAni.Play("fang1");
                mySource.clip = clip11;
                mySource.Play();
                myText.text = "示波器输入是方波信号，输出信号是0,电路是微分电路。";
                ZUOBIAO1.SetActive(true); ZUOBIAO2.SetActive(false);
            }
            else
            {
                // Only this case (differential, mbn21 off) shows ZUOBIAO2; the other three show
                // ZUOBIAO1.
                myAni.Play("bihe2");
                mySource.clip = clip3;
                mySource.Play();
                myText.text = "示波器输入是方波信号，输出是尖脉冲信号,电路是微分电路。";
                ZUOBIAO1.SetActive(false);
                ZUOBIAO2.SetActive(true);
            }
        }

    }
    public void Event12()
    {

    }
    /// <summary>
    /// Clears the caption, plays "none", shows the circuit diagram and stops audio.
    /// </summary>
    public void Dianlutu()
    {
        myText.text = string.Empty;
        myAni.Play("none");
        dianluTu.SetActive(true);
        mySource.Stop();
    }
    /// <summary>
    /// Scale follows tan(fov/2) divided by tanPrivate, the size of the view frustum at a fixed
    /// depth, so SingleWin keeps its on-screen size as the field of view changes.
    /// </summary>
    void CaCulate()
    {
        fieldView = MainCam.fieldOfView;
        float angle2 = Mathf.Tan(fieldView * Mathf.PI / (2 * 180));
        ratio = angle2 / tanPrivate;
        SingleWin.transform.localScale = new Vector3(ScaleWin.x * ratio, ScaleWin.y * ratio, ScaleWin.z * ratio);

    }
    // Update is called once per frame
    void Update()
    {

        CaCulate();
    }
}
