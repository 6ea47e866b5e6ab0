/*
 * Drives a scene with four modes picked from 3D buttons, plus a Back button, a background-light
 * toggle and a train animation with audio. Start wires the listeners, caches the Animator and
 * AudioSource in ini, hooks the long-press left/right controls and plays AniStart. The mode and
 * button state are static, so every instance and any reader of GetState share one value. Each mode
 * button first calls CloseAllWindow to return the camera, train and sound to a neutral pose, then
 * opens its window and calls a virtual hook that subclasses may override. Camera homing goes
 * through LookObjHelperandMove's static SetGuiWei/CameraHoming, which take effect on that
 * component's next Update.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//运输篇统一的相对性 - 总控
public class Ass_TongShiDeXiangDuiXing_CtrBase : BaseFingerHelper
{
    public enum State
    {
        TheEmpty,//空
        YanShi,//演示
        GaiNian,//概念
        FenXi,//分析
        YingYong,//应用
    }

    /// <summary>
    /// Shared by all instances; Start and InitScene both set it back to TheEmpty.
    /// </summary>
    static State m_State = State.TheEmpty;
    public static State GetState()
    {
        return m_State;
    }

    public static void SetState(State n_State)
    {
        m_State = n_State;
    }


    public enum BtnState//按钮状态
    {
        TheEmpty,

        YOpenJClose,
        YOpenJOpen,

        YCloseJOpen,
        YCloseJClose,
    }

    static BtnState m_BtnState = BtnState.TheEmpty;
    public static BtnState GetBtnState()
    {
        return m_BtnState;
    }

    public static void SetBtnState(BtnState n_BtnState)
    {
        m_BtnState = n_BtnState;
    }

    bool m_IsCloseLight = true;
    public GameObject m_CameraFinger;
    public Camera m_MainCamera;
    public UnityEngine.UI.Button m_CloseLightBtn;
    public Sprite m_Open;
    public Sprite m_Close;
    public GameObject[] m_Bg;
    public AudioSource bgSounds;
    //3DUI的处理
    public GameObject m_3DUIParent;
    public UnityEngine.UI.Button[] m_4Btn;
    public GameObject[] m_Window;
    public UnityEngine.UI.Button m_Back;

    public float m_MaxUpTwo = 0f; 
    public float m_MaxDownTwo = 0f; 
    public float m_MaxLeftTwo = 0f;
    public float m_MaxRightTwo = 0f;
    float m_LeftRightTemp = 0f;//当前 
    float m_UpDownTemp = 0f;//当前
    float m_LeftRightTempTwo = 0f;//当前
    float m_UpDownTempTwo = 0f;//当前
    public float moveSpeed;
    public AssWuLiNew_MoveDirectionCtr[] All_Ctr;
    public GameObject m_Camera;

    public GameObject Title;


    /// <summary>
    /// Idle horizontal camera offset: ini and MoveBack set m_LeftRightTempTwo to it, while
    /// Play1/Play2 centre at 0 through MoveZero.
    /// </summary>
    public float xDis = -4.5f;

    // Use this for initialization
    void Start()
    {
        CloseLight();
        Btn3DDo();
        BackDo();
        SetState(State.TheEmpty);
        // Must run before playStartAni, which needs mainAni; the listeners above only touch
        // mainAni and mySource when clicked, so registering them earlier works.
        ini();
        iniAnd();
        playStartAni();
    }

    public AudioClip[] clips;
    AudioSource mySource;

    public GameObject TrainShort;
    public GameObject TrainLong;
    Animator mainAni;

    void ini()
    {
        mainAni = GetComponent<Animator>();
        m_LeftRightTempTwo = xDis;
        mySource = GetComponent<AudioSource>();
    }

    private void OnEnable()
    {
        // Plays only when a clip is assigned; calling Play again restarts the clip.
        if (bgSounds && bgSounds.clip != null) bgSounds.Play();
    }

    void Update()
    {

        // Menu, Escape or Home restarts the background music from the start.
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            if (bgSounds && bgSounds.clip != null) bgSounds.Play();
        }
    }

    private void OnDisable()
    {
        
    }

    public void CloseAni()
    {
        mainAni.enabled = false;
    }

    void CloseLight()
    {
        m_CloseLightBtn.onClick.AddListener(delegate
        {
            // m_IsCloseLight starts true, so the first click makes it false, shows m_Close and
            // swaps the background from m_Bg[0] to m_Bg[1].
            m_IsCloseLight = !m_IsCloseLight;
            if (m_IsCloseLight)
            {
                m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Open;
            }
            else
            {
                m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Close;
            }

            m_Bg[0].SetActive(m_IsCloseLight);
            m_Bg[1].SetActive(!m_IsCloseLight);
        });
    }

    void Btn3DDo()
    {
        // Button i selects mode i; buttons 1..3 open m_Window[i-1]. CloseAllWindow runs first
        // because it re-shows MoveUI and Title and re-enables camera input, which each hook then
        // hides or disables again.
        m_4Btn[0].onClick.AddListener(delegate
        {
            SetState(State.YanShi);

            CloseAllWindow();

            Set3DUIShow(false);
            YanShiDo();
        });

        m_4Btn[1].onClick.AddListener(delegate
        {
            SetState(State.GaiNian);
            CloseAllWindow();
            m_Window[0].SetActive(true);

            Set3DUIShow(false);
            GaiNianDo();
        });

        m_4Btn[2].onClick.AddListener(delegate
        {
            SetState(State.FenXi);

            CloseAllWindow();
            m_Window[1].SetActive(true);

            Set3DUIShow(false);
            FenXiDo();
        });

        m_4Btn[3].onClick.AddListener(delegate
        {
            SetState(State.YingYong);

            CloseAllWindow();
            m_Window[2].SetActive(true);

            Set3DUIShow(false);
            YingYongDo();
        });
    }

    #region 此问题覆盖1
    /// <summary>
    /// The demo mode opens YanShiUI instead of a window and, unlike the other three hooks, leaves
    /// LookObjHelperandMove input enabled.
    /// </summary>
    public virtual void YanShiDo()
    {
        Debug.Log("演示操作成功");
        Title.SetActive(false);
        MoveUI.SetActive(false);
        CarBack();//小车回去
        YanShiUI.Open();
        MainSoundPause();
    }

    public virtual void GaiNianDo()
    {
        Debug.Log("概念操作成功");
        MoveUI.SetActive(false);
        MainSoundPause();
        Title.SetActive(false);
        LookObjHelperandMove.SetCanDo(false);
    }

    public virtual void FenXiDo()
    {
        Debug.Log("分析操作成功");
        MoveUI.SetActive(false);
        MainSoundPause();
        Title.SetActive(false);
        LookObjHelperandMove.SetCanDo(false);
    }    

    public virtual void YingYongDo()
    {
        Debug.Log("应用操作成功");
        MoveUI.SetActive(false);
        MainSoundPause();
        Title.SetActive(false);
        LookObjHelperandMove.SetCanDo(false);
    }

    #endregion
    void CloseAllWindow()
    {
        // Expects m_Window to hold at least three entries.
        for (int i = 0; i < 3; i++)
        {
            m_Window[i].SetActive(false);
        }

        MoveUI.SetActive(true);
        YanShiUI.Close();
        LookObjHelperandMove.SetCanDo(true);
        // Home pose is yaw 250, pitch 6 and field of view 45; SetGuiWei already requests homing,
        // so the CameraHoming call below repeats the same request.
        LookObjHelperandMove.SetGuiWei(250f, 6f, 45f);
        MoveBack();

        CarBack();//小车回去
        MainSoundPause();

        LookObjHelperandMove.CameraHoming();
        Title.SetActive(true);
    }

    void BackDo()
    {
        m_Back.onClick.AddListener(delegate
        {
            // CloseAllWindow leaves m_State unchanged, so the test below still sees the mode that
            // was open, and InitScene then resets it to TheEmpty.
            CloseAllWindow();
            Set3DUIShow(true);
            CarBack();//小车回去
            playStartAni();//物体回去
            if (m_State != State.TheEmpty)
            {
                InitScene();
            }
            else
            {
                ResetSceneButton.Close();
            }
            mySource.pitch = 1;
        });
    }

    void Set3DUIShow(bool n_Do)
    {
        m_3DUIParent.SetActive(n_Do);
    }

    public virtual void InitScene()//回归初始
    {
        Debug.Log("进入初始化界面");
        SetState(State.TheEmpty);
    }

    /// <summary>
    /// 二级菜单的视角处理
    /// </summary>
    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)//视角设置
    {
        // Arguments go to SetGuiWei as yaw (n_Y), pitch (n_X), field of view (n_Z), so the stored
        // home pose matches the angles applied here.
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0f);
        LookObjHelperandMove.SetGuiWei(n_Y, n_X, n_Z);
    }

    private void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");
        AutoRotationHelper.Left();
    }
    #region 运动方向控制

    public void Play1()
    {
        // Centres the camera, shows the short train, and Rebinds the Animator so AniOneFirst
        // starts from its first frame; the pitch is set after Play and MainSoundPause puts it back
        // to 1.
        LookObjHelperandMove.SetGuiWei(220f, 15f, 45);//相机的X:0/360,视角，相机的Y:-23-23，图标的X，图标的Y，目标视角,目标视角

        MoveZero();

        TrainLong.SetActive(false);
        TrainShort.SetActive(true);

        mainAni.enabled = true;
        mainAni.Rebind();
        mainAni.speed = 1;
        mainAni.Play("AniOneFirst");

        mySource.clip = clips[0];
        mySource.Play();
        mySource.pitch = pitchSpeed;
    }

    public float pitchSpeed = 1.2f;

    void MainSoundPause()
    {
        mySource.pitch = 1;
        mySource.Pause();
    }

    public void Pause()
    {
        LookObjHelperandMove.SetGuiWei(220f, 15f, 45);//相机的X:0/360,视角，相机的Y:-23-23，图标的X，图标的Y，目标视角,目标视角

        TrainLong.SetActive(false);
        TrainShort.SetActive(true);

        // Speed 0 freezes the Animator on its current frame; Play1, Play2 and playStartAni set it
        // back to 1.
        mainAni.speed = 0;
        mySource.Pause();
    }


    public void Play2()
    {
        LookObjHelperandMove.SetGuiWei(220f, 15f, 45);//相机的X:0/360,视角，相机的Y:-23-23，图标的X，图标的Y，目标视角,目标视角

        MoveZero();

        TrainLong.SetActive(false);
        TrainShort.SetActive(true);

        mainAni.enabled = true;
        mainAni.Rebind();
        mainAni.speed = 1;

        mainAni.Play("AniTwoFirst");

        mySource.clip = clips[1];
        mySource.Play();
        mySource.pitch = pitchSpeed;
    }

    void iniAnd()
    {
        // Long presses on All_Ctr[0] and All_Ctr[1] drive MoveLeft and MoveRight.
        All_Ctr[0].LongPress += new LongPressEvent(MoveLeft);
        All_Ctr[1].LongPress += new LongPressEvent(MoveRight);
    }

    void ClampPos()
    {
        // Mathf.Clamp takes min then max, so m_MaxRightTwo is the lower bound and m_MaxLeftTwo the
        // upper; with all four left at 0 the offset is pinned to 0 on the next call. Clamping
        // happens before the step, so the stored value can end one moveSpeed past a bound.
        m_LeftRightTempTwo = Mathf.Clamp(m_LeftRightTempTwo, m_MaxRightTwo, m_MaxLeftTwo);
        m_UpDownTempTwo = Mathf.Clamp(m_UpDownTempTwo, m_MaxDownTwo, m_MaxUpTwo);
    }

    void MoveLeft()
    {
        ClampPos();
        // When the rig's yaw is between 90 and 270 degrees the camera faces the other way, so the
        // step's sign flips to keep the on-screen direction; e.g. yaw 180 makes MoveLeft add
        // moveSpeed.
        if ((m_CameraFinger.transform.localEulerAngles.y < 270f) && (m_CameraFinger.transform.localEulerAngles.y > 90f))
        {
            m_LeftRightTempTwo += moveSpeed;
        }
        else
        {
            m_LeftRightTempTwo -= moveSpeed;
        }

        m_Camera.transform.localPosition = new Vector3(m_LeftRightTempTwo, m_UpDownTempTwo, 0f);
    }

    void MoveRight()
    {
        ClampPos();

        if ((m_CameraFinger.transform.localEulerAngles.y < 270f) && (m_CameraFinger.transform.localEulerAngles.y > 90f))
        {
            m_LeftRightTempTwo -= moveSpeed;
        }
        else
        {
            m_LeftRightTempTwo += moveSpeed;
        }
        m_Camera.transform.localPosition = new Vector3(m_LeftRightTempTwo, m_UpDownTempTwo, 0f);
    }

    void MoveUp()
    {
        ClampPos();
        m_UpDownTempTwo += moveSpeed;
        m_Camera.transform.localPosition = new Vector3(m_LeftRightTempTwo, m_UpDownTempTwo, 0f);
    }

    void MoveDown()
    {
        ClampPos();
        m_UpDownTempTwo -= moveSpeed;
        m_Camera.transform.localPosition = new Vector3(m_LeftRightTempTwo, m_UpDownTempTwo, 0f);
    }

    void MoveBack()
    {
        // Resets only the horizontal offset state; m_UpDownTempTwo keeps its value even though the
        // camera's local y is set to 0.
        m_Camera.transform.localPosition = new Vector3(xDis, 0f, 0f);
        m_LeftRightTempTwo = xDis;
    }

    void MoveZero()
    {
        m_Camera.transform.localPosition = new Vector3(0f, 0f, 0f);
        m_LeftRightTempTwo = 0f;
    }

    #endregion
    /// <summary>
    /// 这是属于非regin区域 - 封闭区域
    /// </summary>
    public void CarBack()//小车回去
    {
        // The reverse of Play1/Play2/Pause: shows the long train, hides the short one and switches
        // to AniNone.
        TrainLong.SetActive(true);
        TrainShort.SetActive(false);

        mainAni.Play("AniNone");
        Debug.Log("CallBack");
    }

    void playStartAni()
    {
        // Enabling and Rebinding first lets the start clip play from its beginning even after
        // CloseAni disabled the Animator or Pause set its speed to 0.
        mainAni.enabled = true;
        mainAni.Rebind();
        mainAni.speed = 1;
        mainAni.Play("AniStart");
    }

    public GameObject MoveUI;
    public AssWuLiNew_DiBianLanCtrTwo YanShiUI;

}
