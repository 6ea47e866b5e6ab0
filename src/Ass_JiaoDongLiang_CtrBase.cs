/*
 * Runs a lesson screen with four mode buttons, a back button and a light toggle, on top of
 * BaseFingerHelper. Start registers every listener. Btn3DDo and BtnMainAdd each attach a handler
 * to the same four buttons, and Unity runs them in the order they were added. So CloseAllWindow's
 * reset happens first, and BtnMainAdd's changes to OBJ, table, the camera helper and the light
 * then override it. The current mode lives in a static field shared by every instance, and the
 * back handler reads it to decide whether to return to TheEmpty or close the scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ass_JiaoDongLiang_CtrBase : BaseFingerHelper
{
    public enum State
    {
        TheEmpty,
        YanShi,
        GaiNian,
        FenXi,
        YingYong
    }

    public enum BtnState
    {
        TheEmpty,
        YOpenJClose,
        YOpenJOpen,
        YCloseJOpen,
        YCloseJClose
    }

    //基础UI
    public GameObject m_CameraFinger;
    public Camera m_MainCamera;

    //开关灯控制
    public Button m_CloseLightBtn;
    public Sprite m_Open;
    public Sprite m_Close;
    public GameObject[] m_Bg;

    private bool m_IsCloseLight = true;
    /// <summary>
    /// Static, so every instance reads and writes the same mode. Start puts it back to TheEmpty.
    /// </summary>
    private static State m_State = State.TheEmpty;
    private static BtnState m_BtnState;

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

    public static BtnState GetBtnState()
    {
        return m_BtnState;
    }

    public static void SetBtnState(BtnState n_BtnState)
    {
        m_BtnState = n_BtnState;
    }

    //=============开关灯===============
    private void CloseLight()
    {
        // The toggle reads which background is active rather than a flag. With Bg[1] showing it
        // switches to Bg[0] and the m_Open sprite, and the reverse. If neither is active, a click
        // changes nothing.
        m_CloseLightBtn.onClick.AddListener(()=>
        {
                if(m_Bg[1].activeInHierarchy==true)
                {
                    m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Open;
                    m_Bg[0].SetActive(true);
                    m_Bg[1].SetActive(false);
                }
                else if(m_Bg[0].activeInHierarchy == true)
                {
                    m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Close;
                    m_Bg[1].SetActive(true);
                    m_Bg[0].SetActive(false);
                }
        });
    }


    /// <summary>
    /// 四个按钮
    /// </summary>
    private void Btn3DDo()
    {
        // Each handler records the mode before CloseAllWindow resets the screen. It then opens
        // that mode's window (m_Window 0 to 2 for buttons 1 to 3; button 0 opens none), hides the
        // 3D UI and calls the virtual hook last, so a subclass works on the already reset scene.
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
    /// Needs m_Window to hold at least three entries. Besides closing windows, it puts the light
    /// back on (Bg[0] with the m_Open sprite), shows OBJ[0] and the table, and sets the camera
    /// helper to 0, 30, 50. Mode buttons then change parts of this in their BtnMainAdd handlers.
    /// </summary>
    private void CloseAllWindow()
    {
        for(int i  = 0;i<3;i++)
        {
            m_Window[i].SetActive(false);
        }
        m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Open;
        m_Bg[0].SetActive(true);
        m_Bg[1].SetActive(false);
        LookObjHelper.SetCanDo(true);
        LookObjHelper.SetGuiWei(0, 30, 50);
        SetActive(0);
        CommonThing();
        table.SetActive(true);
        AssWuliNew_GameMain_GameControl.CanActive = false;
        myCtr.HandBack();
    }

    private void BackDo()
    {
        // Back always resets windows and shows the 3D UI. From TheEmpty it calls
        // ResetSceneButton.Close. From any mode it calls InitScene, which sets TheEmpty, so a
        // second press takes the close branch.
        m_Back.onClick.AddListener(() =>
        {
            CloseAllWindow();
            Set3DUIShow(true);
            if(GetState()==State.TheEmpty)
            {
                ResetSceneButton.Close();
            }
            else
            {
                // The 应用 handler in BtnMainAdd hides the light button, so it is shown again only
                // when leaving that mode.
                if (GetState() == State.YingYong)
                {
                    OpenLight();
                }
                InitScene();
            }
        });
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
        // n_Z becomes the field of view, and n_X and n_Y the pitch and yaw of m_CameraFinger. The
        // helper receives them in the order n_Y, n_X, n_Z.
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0);
        LookObjHelper.SetGuiWei(n_Y, n_X, n_Z);

    }
    //===========================================




    private void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");
        AutoRotationHelper.Left();
    }

    // Use this for initialization
    void Start()
    {//按钮初始化
        // Btn3DDo must register before BtnMainAdd so its reset runs first when a mode button is
        // clicked. The same holds for BackDo and the back listener added in BtnMainAdd.
        CloseLight();
        Btn3DDo();
        BackDo();

        SetState(State.TheEmpty);






        BtnMainAdd();
        SetActive(0);
        CommonThing();
    }

    public void OpenLight()
    {
        m_CloseLightBtn.gameObject.SetActive(true);
    }


    // Update is called once per frame
    void Update()
    {

    }



    private void BtnMainAdd()
    {

        // Runs after Btn3DDo's handler. It hides the table that CloseAllWindow just showed and
        // replaces the helper values 0, 30, 50 with 20, 30, 50.
        m_4Btn[0].onClick.AddListener(() =>
        {
            YanShiUI.SetActive(true);
            SetActive(0);
            table.SetActive(false);
            LookObjHelper.SetGuiWei(20f, 30f, 50f);
        });



        m_4Btn[1].onClick.AddListener(() =>
        {
            SetActive(3);
        });





        m_4Btn[2].onClick.AddListener(() =>
        {
            SetActive(1);
            table.SetActive(false);
        });

        // Undoes the light reset done by CloseAllWindow by switching to Bg[1] with the m_Close
        // sprite. It also hides the toggle, so the light cannot be switched in this mode until
        // back calls OpenLight.
        m_4Btn[3].onClick.AddListener(() =>
        {
            m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Close;
            m_Bg[1].SetActive(true);
            m_Bg[0].SetActive(false);
            SetActive(2);
            LookObjHelper.SetCanDo(true);
            LookObjHelper.SetGuiWei(0, 30, 40);
            table.SetActive(false);
            m_CloseLightBtn.gameObject.SetActive(false);
        });


        //返回


        m_Back.onClick.AddListener(() =>
        {
            YanShiUI.SetActive(false);

        });







    }
    private void CommonThing()
    {
        // Restores normal time flow in case something else paused or slowed it.
        Time.timeScale = 1;
    }

    private void SetActive(int index)
    {
        // With OBJ unset nothing happens. Otherwise every entry is hidden and only OBJ[index] is
        // shown, so index must be below OBJ.Length. The 概念 button passes 3, which needs four
        // entries.
        if (OBJ != null)
        {
            for (int i = 0; i < OBJ.Length; i++)
            {
                OBJ[i].SetActive(false);
            }
            OBJ[index].SetActive(true);
        }
    }




    //===============================================
    /*演示UI*/
    public GameObject YanShiUI;
    public Button mbtn_yanshi1;
    public GameObject mbtn1Open;
    public GameObject mbtn1Close;
    private int indexBtn1;
    private int indexBtn2;
    public GameObject mbtn2Open;
    public GameObject mbtn2Close;

    public Button mbtn_yanshi2;



    //物体集
    public GameObject[] OBJ;

    public GameObject table;
    //脚本

    public AssWuliNew_GameMain_GameControl myCtr;

}
