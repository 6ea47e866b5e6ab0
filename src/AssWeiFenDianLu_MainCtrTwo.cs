/*
 * Drives a three-step demonstration. B1, B2 and B3 each close CloseEvents, play a clip, show a
 * caption, enable the Animator, hide MainCtr, and 0.5 s later show it again and play that step's
 * state from the start. B2 and B3 disable every myRespond click and open camTwo as an inset view.
 * SetInvisble and CamReset undo these changes. Every frame, SingleWin is rescaled to follow
 * MainCam's field of view.
 */
using UnityEngine;
using System.Collections;

public class AssWeiFenDianLu_MainCtrTwo : MonoBehaviour
{
    public AssDianWeiDeDuoZhiXing_OnCloseClick CloseEvents;

    public GameObject hand1;
   
    Animator myAni;
    AssDianGongDianZi_CameraCtrGai Main;
    public AssWeiFenDianLu_OnClickRespond[] myRespond;
    public Camera camTwo;
    public Camera cam;
    public GameObject MainCtr;
    
    AudioSource myAudio;
    public AudioClip Clip1;
    public AudioClip Clip2;
    public AudioClip Clip3;
    public UnityEngine.UI.Text myText;

    public Camera MainCam;
    float fieldView;

    public GameObject SingleWin;
    Vector3 ScaleWin;
    float ratio;
    float tanPrivate;

    // Use this for initialization
    void Start()
    {
        myAudio = GetComponent<AudioSource>();
        // An object named MainCameraCtr must exist, otherwise GetComponent runs on null.
        Main = GameObject.Find("MainCameraCtr").GetComponent<AssDianGongDianZi_CameraCtrGai>();
        myAni = GetComponent<Animator>();

        // The reference scale that CaCulate multiplies every frame.
        ScaleWin = SingleWin.transform.localScale;
        // 0.30543265 rad is 17.5 degrees, half of a 35-degree field of view, so the ratio in
        // CaCulate is 1 at 35 degrees.
        tanPrivate = Mathf.Tan(0.30543265f);
    }

    void SetVisble()
    {
        // SetInvisble disables the animator again, which stops the step's animation.
        myAni.enabled = true;
        if (Main)
        {
            Main.CamCtr();
        }
    }

    public void SetInvisble()
    {
        for (int i = 0; i < myRespond.Length; i++)
        {
            // Re-enables the clicks that B2 and B3 turned off.
            myRespond[i].CanUse = true;
        }
        // The caption's parent is the panel that B1 to B3 show; myText must have a parent.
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

    public void B1()
    {
        camTwo.gameObject.SetActive(false);

        myAudio.clip = Clip1;
        myAudio.Play();

        myText.gameObject.transform.parent.gameObject.SetActive(true);

        myText.text = "将电压表的红表棒连接在A点，将电压表的黑表棒连接在地线处。";
        SetVisble();

        CloseEvents.Close();

        StartCoroutine(playAni("jierudianyabiao"));
        MainCtr.SetActive(false);
        if(Main)
        {
            Main.Reset();
        }
        print(MainCtr.activeInHierarchy);
        cam.fieldOfView = 35;
    }

    public void B2()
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
    /// Waits half a second, then shows MainCtr again (the caller hides it) and plays the step.
    /// </summary>
    IEnumerator playAni(string AniName)
    {
        yield return new WaitForSeconds(0.5f);
        MainCtr.SetActive(true);
        PlayAni(AniName);
    }


    void CamerChange()
    {
        // 256 is bit 8, so camTwo renders layer 8 only.
        camTwo.cullingMask = 256;
        camTwo.gameObject.SetActive(true);
        camTwo.transform.position = new Vector3(0.652f, 1.965f, -0.123f);
        camTwo.transform.rotation = Quaternion.identity;
        camTwo.fieldOfView = 50;
        // The view starts 60% across the screen and covers the bottom 60% of its height.
        camTwo.rect = new Rect(0.6f, 0f, 1f, 0.6f);
    }

    public void CamReset()
    {
        camTwo.gameObject.SetActive(false);
        if (Main)
        {
            Main.CamCtr();
        }
        // The same rect that OnClickRespond sets.
        camTwo.rect = new Rect(0f, 0f, 0.9f, 1f);
    }

    void PlayAni(string AniName)
    {
        // Rebind resets the animator, so the state starts from its beginning even if it was the
        // last one played.
        myAni.Rebind();
        myAni.Play(AniName);
    }

    void CaCulate()
    {
        fieldView = MainCam.fieldOfView;
        // Halving the vertical field of view and taking its tangent gives the visible height per
        // unit distance. At 60 degrees, tan(30°) is 0.577. Divided by tan(17.5°), 0.315, this
        // gives a ratio of about 1.83.
        float vvTan = Mathf.Tan((fieldView * Mathf.PI) / 360f);
        ratio = vvTan / tanPrivate;
        SingleWin.transform.localScale = new Vector3(ScaleWin.x * ratio, ScaleWin.y * ratio, ScaleWin.z * ratio);
    }

    // Update is called once per frame
    void Update()
    {
        CaCulate();
    }
}
