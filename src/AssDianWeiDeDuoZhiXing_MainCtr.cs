/*
 * Runs the narrated steps of a voltmeter demo. B1, B2 and B3 each start an audio clip, show a
 * caption, play an animation on this object's Animator, and lock the click responders. B2 and B3
 * also open the camTwo inset view. B1and2 alternates between B2 and B3 from a button, while
 * SetInvisble and dianlutu return to free camera control. Update rescales SingleWin each frame to
 * follow the main camera's field of view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Principal;

#pragma warning disable 0414
#pragma warning disable 168
public class AssDianWeiDeDuoZhiXing_MainCtr : MonoBehaviour
{

    public AssDianWeiDeDuoZhiXing_OnCloseClick CloseEvents;
    public GameObject hand1;
    private Animator myAni;
    private AssDianGongDianZi_CameraCtrGai Main;
    public AssDianGongDianZi_OnClickRespond[] myRespond;
    public Camera camTwo;
    public Camera cam;
    public GameObject MainCtr;
    private AudioSource myAudio;
    public AudioClip Clip1, Clip2, Clip3;
    public Text myText;
    public Button mBtn_KaiGuan;
    public Text text1;
    public Text text2;
    public int index;
    public Camera MainCam;
    private float fieldView;
    public GameObject SingleWin;
    private Vector3 ScaleWin;
    private float ratio;
    private float tanPrivate;
    // Use this for initialization
    void Start()
    {
        myAudio = GetComponent<AudioSource>();
        // Looked up by object name; if none is found, the Main-guarded steps are skipped.
        Main = GameObject.Find("MainCameraCtr").GetComponent<AssDianGongDianZi_CameraCtrGai>();

        myAni = GetComponent<Animator>();
        ScaleWin = SingleWin.transform.localScale;
        tanPrivate = Mathf.Tan(0.2617994f);
        if (mBtn_KaiGuan)
        {
            mBtn_KaiGuan.onClick.AddListener(
                () =>
                {
                    B1and2();
                });
        }
    }
    private void SetVisble()
    {
        myAni.enabled = true;
        if (Main)
        {

        }

    }
    /// <summary>
    /// Odd presses run B2 and show text2, even presses run B3 and show text1; the first press
    /// (index 1) runs B2.
    /// </summary>
    public void B1and2()
    {
        ++index;
        if (index % 2 == 1)
        {
            B2();
            text2.gameObject.SetActive(true);
            text1.gameObject.SetActive(false);
        }
        else if (index % 2 == 0)
        {
            B3();
            text1.gameObject.SetActive(true);
            text2.gameObject.SetActive(false);
        }
        print("索引为："+index);
    }
    /// <summary>
    /// Re-enables click responders and stops this Animator; the camera is restored and hand1 hidden
    /// only when Main was found.
    /// </summary>
    public void SetInvisble()
    {
        for (int i = 0; i < myRespond.Length; i++)
        {
            myRespond[i].CanUse = true;
        }
        myText.gameObject.transform.parent.gameObject.SetActive(false);
        myAni.enabled = false;
        if (Main)
        {
            Main.gameObject.SetActive(true);
            Main.Reset();
            Main.CamCtr();
            hand1.SetActive(false);
        }

    }
    /// <summary>
    /// Stops the current step: hides the inset, clears the caption, plays "none", stops audio, then
    /// unlocks interaction via SetInvisble.
    /// </summary>
    public void dianlutu()
    {
        camTwo.gameObject.SetActive(false);
        myText.text = string.Empty;
        myAni.Play("none");
        myAudio.Stop();
        hand1.SetActive(false);
        SetInvisble();
    }
    public void B1()//接入电压表
    {
        print("索引为："+index);
        camTwo.gameObject.SetActive(false);
        myAudio.clip = Clip1;
        myAudio.Play();
        myText.gameObject.transform.parent.gameObject.SetActive(true);
        myText.text = "将电压表的红表棒连接在A点，将电压表的黑表棒连接在地线处。";
        SetVisble();
        CloseEvents.Close();
        // playAni runs up to its first yield right away, so its MainCtr.SetActive(true) happens
        // before the SetActive(false) below; after 0.1 s only the animation is played.
        StartCoroutine(playAni("jierudianyabiao"));
        MainCtr.SetActive(false);
        for (int i = 0; i < myRespond.Length; i++)
        {
            myRespond[i].CanUse = false;
        }
        if (Main)
        {
            Main.Reset();
        }
        print(MainCtr.activeInHierarchy);
       
        cam.fieldOfView = 35;
    }
    public void B2()//读电压表
    {
        CloseEvents.Close();
        myAudio.clip = Clip2;

        myAudio.Play();
        myText.gameObject.transform.parent.gameObject.SetActive(true);
        myText.text = "在开关断开时，电压表显示读数为5V。";
        SetVisble();
        StartCoroutine(playAni("kaiguanOpen"));
        for (int i = 0; i < myRespond.Length; i++)
        {
            myRespond[i].CanUse = false;
        }
        MainCtr.SetActive(false);
        CamerChange();
    }
    public void B3()
    {
        myAudio.clip = Clip3;
        CloseEvents.Close();
        myAudio.Play();
        myText.gameObject.transform.parent.gameObject.SetActive(true);
        myText.text = "在开关闭合时，电压表显示读数为-2.5V。";
        SetVisble();
        StartCoroutine(playAni("kaiguanClose"));
        for (int i = 0; i < myRespond.Length; i++)
        {
            myRespond[i].CanUse = false;
        }
        MainCtr.SetActive(false);
        CamerChange();
    }
    /// <summary>
    /// Activates MainCtr, waits 0.1 s, then plays AniName on this object's Animator.
    /// </summary>
    IEnumerator playAni(string AniName)
    {
        MainCtr.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        PlayAni(AniName);
    }
    /// <summary>
    /// camTwo sees only layer 8 (mask 1 &lt;&lt; 8 = 256), at a fixed pose and a 50 degree field of
    /// view, in the lower right of the screen.
    /// </summary>
    void CamerChange()
    {

        camTwo.cullingMask = 1 << 8;
        camTwo.gameObject.SetActive(true);
        camTwo.transform.position = new Vector3(0.54f, 2.026f, -0.813f);
        camTwo.transform.rotation = Quaternion.identity;
        camTwo.fieldOfView = 50f;
        camTwo.rect = new Rect(0.6f, 0, 1f, 0.6f);
    }
    public void CamReset()
    {
        camTwo.gameObject.SetActive(false);
        if (Main)
        {
            Main.CamCtr();
        }
        // Restores the same rect that AssDianGongDianZi_OnClickRespond sets.
        camTwo.rect = new Rect(0, 0, 0.9f, 1);
    }
    void PlayAni(string AniName)
    {
        myAni.Play(AniName);
    }
    /// <summary>
    /// Scale follows tan(fov/2) divided by tanPrivate, the size of the view frustum at a fixed
    /// depth, so SingleWin keeps its on-screen size when the field of view changes. At fov 60 the
    /// half-angle is 0.5236 rad with tangent 0.577.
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
