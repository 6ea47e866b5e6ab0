/*
 * Base controller for a lesson screen: a light toggle, four mode buttons and a back button are
 * wired in Start. Subclasses add behavior by overriding the virtual hooks, CloseAllWindow,
 * AddReset, Awake, Start and Update. A mode click stores the mode in a static field, resets the
 * windows, opens that mode's window, hides the 3D UI and then calls the hook. Back resets and
 * either closes the scene or returns to TheEmpty and calls AddReset.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ass_JindDianPingBi_CtrBase : BaseFingerHelper
{
    public enum State
    {
        TheEmpty,
        YanShi,
        GaiNian,
        FenXi,
        YingYong
    }



    //基础UI
    public GameObject m_CameraFinger;
    public Camera m_MainCamera;

    //开关灯控制
    public Button m_CloseLightBtn;
    public Sprite m_Open;
    public Sprite m_Close;
    public GameObject[] m_Bg;


    /// <summary>
    /// Starts true, matching the lit background. Each toggle click flips it before the sprite and
    /// backgrounds are set from it.
    /// </summary>
    private bool m_IsCloseLight = true;
    private static State m_State = State.TheEmpty;


    public GameObject m_3DUIParent;

    //四个点击
    public Button[] m_4Btn;
    public GameObject[] m_Window;

    //返回
    public Button m_Back;


    public static State GetState()
    {
        return m_State;
    }

    public static void SetState(State n_State)
    {
        m_State = n_State;
    }

    //=============开关灯===============
    private void CloseLight()
    {
        m_CloseLightBtn.onClick.AddListener(()=>
        {
            // Example: the first click turns true into false, so the m_Close sprite shows, Bg[0]
            // hides and Bg[1] shows. A second click restores Bg[0] and m_Open.
            m_IsCloseLight= !m_IsCloseLight;
            if (m_IsCloseLight == true)
            {
                m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Open;
            }
            else if(m_IsCloseLight == false)
            {
                m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Close;
            }
            m_Bg[0].SetActive(m_IsCloseLight);
            m_Bg[1].SetActive(!m_IsCloseLight);
        });
    }


    /// <summary>
    /// 四个按钮
    /// </summary>
    private void Btn3DDo()
    {
        m_4Btn[0].onClick.AddListener(()=>
        {
               SetState(State.YanShi);
               CloseAllWindow();              
               Set3DUIShow(false);
               YanShiDo();
        });
        m_4Btn[1].onClick.AddListener(()=>
        {
               SetState(State.GaiNian);
               CloseAllWindow();
               m_Window[0].SetActive(true);          
               Set3DUIShow(false);
               GaiNianDo();
        });
        m_4Btn[2].onClick.AddListener(()=>
        {
               SetState(State.FenXi);
               CloseAllWindow();
               m_Window[1].SetActive(true);                  
               Set3DUIShow(false);
               FenXiDo();
        });
        m_4Btn[3].onClick.AddListener(()=>
        {
               SetState(State.YingYong);
               CloseAllWindow();
               m_Window[2].SetActive(true);                   
               Set3DUIShow(false);
               YingYongDo();         
        });
    }


    /// <summary>
    /// 演示
    /// </summary>
    public virtual void YanShiDo()
    {
        Debug.Log("演示操作成功");
    }

    /// <summary>
    /// 概念
    /// </summary>
    public virtual void GaiNianDo()
    {
        Debug.Log("概念操作成功");
    }

    /// <summary>
    /// 分析
    /// </summary>
    public virtual void FenXiDo()
    {
        Debug.Log("分析操作成功");
    }

    /// <summary>
    /// 应用
    /// </summary>
    public virtual void YingYongDo()
    {
        Debug.Log("应用操作成功");
    }

    /// <summary>
    /// Only hides the three mode windows, so m_Window needs at least three entries. Subclasses
    /// extend it to reset their own scene, and it runs on every mode click as well as on back.
    /// </summary>
    protected virtual void CloseAllWindow()
    {
        for(int i  = 0;i<3;i++)
        {
            m_Window[i].SetActive(false);
        }
    }

    private void BackDo()
    {
        m_Back.onClick.AddListener(() =>
        {
            CloseAllWindow();
            Set3DUIShow(true);
            // AddReset runs after InitScene only when leaving a mode, so subclasses can undo
            // mode-specific changes. From TheEmpty the scene is closed instead.
            if(GetState()==State.TheEmpty)
            {
                 ResetSceneButton.Close();
            }
            else
            {
                InitScene();
                AddReset();
            }
          
        });
    }

    public virtual void AddReset()
    {

    }


    private void Set3DUIShow(bool n_Do)
    {
        m_3DUIParent.SetActive(n_Do);     
    }


    /// <summary>
    /// 初始化状态
    /// </summary>
    public virtual void InitScene()
    {
        Debug.Log("进入初始化界面");
        SetState(State.TheEmpty);
    }

    /// <summary>
    /// 场景初始值
    /// </summary>
    /// <param name="n_X">上下</param>
    /// <param name="n_Y">左右</param>
    /// <param name="n_Z">摄像头距离</param>
    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)
    {
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0);
        LookObjHelper.SetGuiWei(n_Y, n_X, n_Z);
    }
    //===========================================




    protected virtual void  Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");
        AutoRotationHelper.Left();
    }

    // Use this for initialization
    protected virtual void Start()
    {//按钮初始化

       

        // Listeners are registered only here, so an override of Start must call base.Start or the
        // buttons do nothing.
        CloseLight();
        Btn3DDo();
        BackDo();
        SetState(State.TheEmpty);
       
    }

    // Update is called once per frame
    protected virtual void Update()
    {

    }
}
