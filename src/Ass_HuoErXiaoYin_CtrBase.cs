/*
 * Runs the scene's mode menu and circuit animation. Start wires the light toggle, the four mode
 * buttons and the back button, resets the static state to TheEmpty, and subscribes to the events
 * relayed by DianLuM's AssWuLiNew_AnimationEvent. Choosing a mode closes every window, hides the
 * 3D menu and calls an overridable handler. The demo mode enables the switch click, which starts
 * PlayDianNiu; the circuit clip's events then move the meter needles and start or stop mySource.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ass_HuoErXiaoYin_CtrBase : BaseFingerHelper
{
    public GameObject m_CameraFinger;
    public Camera m_MainCamera;
    public Button m_CloseLightBtn;
    public Sprite m_Open;
    public Sprite m_Close;
    public GameObject[] m_Bg;
    public GameObject m_3DUIParent;
    public Button[] m_4Btn;
    public GameObject[] m_Window;
    public Button m_Back;
    /// <summary>
    /// Static, so the button state is shared by all instances and read through the static
    /// accessors.
    /// </summary>
    private static BtnState m_BtnState;
    /// <summary>
    /// Starts true and flips on each click, so the first click shows m_Close and switches from
    /// m_Bg[0] to m_Bg[1].
    /// </summary>
    private bool m_IsCloseLight = true;

    private static State m_State = State.TheEmpty;

    public static State GetState()
    {
        return m_State;
    }

    public static void SetState(State n_State)
    {
        m_State = n_State;
    }

    public static BtnState GetBtnState()
    {
        return m_BtnState;
    }

    public static void SetBtnState(BtnState n_BtnState)
    {
        m_BtnState = n_BtnState;
    }

    private void CloseLight()
    {
        m_CloseLightBtn.onClick.AddListener(() =>
                                            {
                                                m_IsCloseLight = !m_IsCloseLight;
                                                if (m_IsCloseLight)
                                                    m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Open;
                                                else
                                                    m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Close;
                                                m_Bg[0].SetActive(m_IsCloseLight);
                                                m_Bg[1].SetActive(! m_IsCloseLight);
                                            });
    }

    /// <summary>
    /// Button order fixes the mode: element 0 is YanShi, 1 GaiNian, 2 FenXi and 3 YingYong. Modes
    /// 1–3 open m_Window[0]–[2]; CloseAllWindow runs first, so only one window is visible at a
    /// time.
    /// </summary>
    private void Btn3DDo()
    {
        m_4Btn[0].onClick.AddListener(() =>
                                      {
                                          SetState(State.YanShi);
                                          CloseAllWindow();
                                          Set3DUIShow(false);
                                          YanShiDo();
                                      });
        m_4Btn[1].onClick.AddListener(() =>
                                      {
                                          SetState(State.GaiNian);
                                          CloseAllWindow();
                                          m_Window[0].SetActive(true);
                                          Set3DUIShow(false);
                                          GaiNianDo();
                                      });
        m_4Btn[2].onClick.AddListener(() =>
                                      {
                                          SetState(State.FenXi);
                                          CloseAllWindow();
                                          m_Window[1].SetActive(true);
                                          Set3DUIShow(false);
                                          FenXiDo();
                                      });
        m_4Btn[3].onClick.AddListener(() =>
                                      {
                                          SetState(State.YingYong);
                                          CloseAllWindow();
                                          m_Window[2].SetActive(true);
                                          Set3DUIShow(false);
                                          YingYongDo();
                                      });
    }

    public virtual void YanShiDo()
    {
        Debug.Log("演示操作成功");
        YanShiUI.gameObject.SetActive(true);
        // Only the demo mode arms the switch click and shows its hint; the other three handlers
        // disarm it and call SetCanDo(false).
        ClickCtr.Canclick = true;
        hintClick.SetActive(true);
    }

    public virtual void GaiNianDo()
    {
        Debug.Log("概念操作成功");
        LookObjHelper.SetCanDo(false);
        ClickCtr.Canclick = false;
        hintClick.SetActive(false);
    }

    public virtual void FenXiDo()
    {
        Debug.Log("分析操作成功");
        LookObjHelper.SetCanDo(false);
        ClickCtr.Canclick = false;
        hintClick.SetActive(false);
    }

    public virtual void YingYongDo()
    {
        Debug.Log("应用操作成功");
        LookObjHelper.SetCanDo(false);
        ClickCtr.Canclick = false;
        hintClick.SetActive(false);
    }

    /// <summary>
    /// Needs at least three windows. It also hides YanShiUI and calls LookObjHelper with
    /// SetCanDo(true), fixed SetGuiWei values and CameraHoming, so every mode change and back press
    /// goes through these calls.
    /// </summary>
    private void CloseAllWindow()
    {
        for (int i = 0; i < 3; i++)
            m_Window[i].SetActive(false);
        YanShiUI.gameObject.SetActive(false);
        LookObjHelper.SetCanDo(true);
        LookObjHelper.SetGuiWei(200, 20, 37);
        LookObjHelper.CameraHoming();
        hintClick.SetActive(false);
    }

    private void BackDo()
    {
        m_Back.onClick.AddListener(() =>
                                   {
                                       CloseAllWindow();
                                       Set3DUIShow(true);
                                       // With a mode active, back returns to TheEmpty through
                                       // InitScene and rewinds the animations with PlayBack; from
                                       // the empty state it only calls ResetSceneButton.Close.
                                       if (m_State != State.TheEmpty)
                                       {
                                           InitScene();
                                           PlayBack();
                                       }
                                       else
                                       {
                                           ResetSceneButton.Close();
                                       }
                                   });
    }

    private void Set3DUIShow(bool n_Do)
    {
        m_3DUIParent.SetActive(n_Do);
    }

    /// <summary>
    /// The back button uses the TheEmpty value set here to choose its path, so overrides that skip
    /// this base call change that behaviour.
    /// </summary>
    public virtual void InitScene()
    {
        Debug.Log("进入初始化界面");
        SetState(State.TheEmpty);
    }

    /// <summary>
    /// Field of view comes from n_Z, and the finger rig gets x rotation n_X and y rotation n_Y.
    /// LookObjHelper receives them in the order (n_Y, n_X, n_Z).
    /// </summary>
    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)
    {
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0);
        LookObjHelper.SetGuiWei(n_Y, n_X, n_Z);
    }

    public enum BtnState
    {
        TheEmpty = 0,

        YOpenJClose,

        YOpenJOpen,

        YCloseJOpen,

        YCloseJClose
    }

    public enum State
    {
        TheEmpty = 0,

        YanShi,

        GaiNian,

        FenXi,

        YingYong
    }

    void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");
        AutoRotationHelper.Left();
    }

    void Start()
    {
        CloseLight();
        Btn3DDo();
        BackDo();
        SetState(State.TheEmpty);
        // Events raised before ini subscribes reach no handler.
        ini();
    }

    private void ini()
    {
        MyAudio = GetComponent<AudioSource>();
        // Replaces any Inspector value of myevent with the relay on DianLuM's GameObject;
        // OnDisable removes the same three handlers.
        myevent = DianLuM.GetComponent<AssWuLiNew_AnimationEvent>();
        myevent.enterDianLiuBiao += DianLiuBiaoMove;
        myevent.enterDianYaBiao += DianYaBiaoMove;
        myevent.stopSound += stopSound;
    }

    private void OnDisable()
    {
        myevent.enterDianLiuBiao -= DianLiuBiaoMove;
        myevent.enterDianYaBiao -= DianYaBiaoMove;
        myevent.stopSound -= stopSound;
    }

    public void stopSound()
    {
        // Called when the circuit clip raises stopSound, hiding mySource.
        mySource.gameObject.SetActive(false);
    }
    public void playE()
    {
        // Decides by which button is active. With play showing, time resumes and mySource's
        // AudioSource plays; with pause showing, time stops and it pauses. If neither is active,
        // nothing happens.
        if (playbtn.activeInHierarchy)
        {
            Time.timeScale = 1;
            playbtn.SetActive(false);
            pausebtn.SetActive(true);
            mySource.GetComponent<AudioSource>().Play();
        }
       else if (pausebtn.activeInHierarchy)

        {

            Time.timeScale = 0;
            mySource.GetComponent<AudioSource>().Pause();
            playbtn.SetActive(true);
            pausebtn.SetActive(false);

        }
    }
    /// <summary>
    /// Rewinds to the start poses, restores normal time in case play was paused, then replays the
    /// switch sequence.
    /// </summary>
    public void Replay()
    {
        PlayBack();
        Time.timeScale = 1;
        PlayDianNiu();
    }
    public void PlayDianNiu()
    {
        // Rebind resets each Animator so the clips start from their defaults. mySource stays
        // hidden until the ammeter event turns it back on.
        myKaiGuan.Rebind();
        mySource.SetActive(false);
        myKaiGuan.Play("kaiguanani");
        DianLuM.Rebind();
        if (DianLuM && DianLuName != null)
            DianLuM.Play(DianLuName);
        if (myDlb)
            myDlb.Play("New State");
        if (myDyb)
            myDyb.Play("New State");
        if (myCiChang)
            myCiChang.Play("New State");
    }

    public void PlayBack()
    {
        myKaiGuan.Rebind();
        mySource.SetActive(false);
        // Puts the switch at "kaiguanstart" and the circuit at "dianliunull", with each meter
        // returned to "New State".
        myKaiGuan.Play("kaiguanstart");
        DianLuM.Play("dianliunull");
        if (myDlb)
            myDlb.Play("New State");
        if (myDyb)
            myDyb.Play("New State");
        if (myCiChang)
            myCiChang.Play("New State");
    }
    public void DianLiuBiaoMove()
    {
        print("电流表动");
        if (myDlb)
            myDlb.Play("dianliuzhizhenmove");
        if (mySource)
        {
            // Turning mySource off and on re-runs its enable step, so an AudioSource set to play
            // on awake restarts each time this event fires.
            mySource.SetActive(false);
            mySource.SetActive(true);
        }
    }
    public void DianYaBiaoMove()
    {
        print("电压表动");
        // Unlike DianLiuBiaoMove, this calls myDyb and myCiChang without null checks, so both must
        // be assigned.
        myDyb.Play("dianyabiaomove");
        myCiChang.Play("cichang");
    }
    public GameObject YanShiUI;
    private AudioSource MyAudio;
    public AudioClip[] CLip1;
    public Animator DianLuM;
    public string DianLuName;
    public AssWuLiNew_AnimationEvent myevent;
    public Animator myDlb;
    public Animator myDyb;
    public Animator myCiChang;
    public Animator myKaiGuan;
    public GameObject mySource;
    public GameObject playbtn;
    public GameObject pausebtn;
    /// <summary>
    /// The switch handler whose Canclick the mode handlers set; hintClick is shown only in demo
    /// mode.
    /// </summary>
    public AssWuliNew_KaiGuanCtr ClickCtr;
    public GameObject hintClick;
}
