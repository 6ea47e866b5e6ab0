/*
 * Menu controller for a scene: four buttons switch a static State among demo, concept, analysis
 * and application, hide the 3D menu and show that section's objects. The last three also open a
 * window and lock LookObjHelper's camera control, and the back button undoes this and calls the
 * virtual InitScene. Start registers the click listeners once. A light button swaps two
 * backgrounds, listed objects lock the camera while pressed, and FangBao throttles repeated
 * actions.
 */
using UnityEngine;
using System.Collections;
using WXLLibs;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using EventTriggerListener = RenvozaHelper.EventTriggerListener;

public class WL001Base : BaseFingerHelper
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

    /// <summary>
    /// 演示显示的东西
    /// </summary>
    public GameObject[] m_YanShi;
    /// <summary>
    /// 概念显示的东西
    /// </summary>
    public GameObject[] m_GaiNian;
    /// <summary>
    /// 分析显示的东西
    /// </summary>
    public GameObject[] m_FenXi;
    /// <summary>
    /// 应用显示的东西
    /// </summary>
    public GameObject[] m_YingYong;
    /// <summary>
    /// 初始化界面显示的东西
    /// </summary>
    public GameObject[] m_NullShow;
    public Button m_Back;


    public GameObject m_BackMain;

    public enum State
    {
        TheEmpty,
        YanShi,
        GaiNian,
        FenXi,
        YingYong
    }
    /// <summary>
    /// Static, so all instances and any code calling GetState see one value.
    /// </summary>
    static State m_State;
    public static State GetState()
    {
        return m_State;
    }
    public static void SetState(State n_State)
    {
        m_State = n_State;
    }
    static bool m_CtrlAuto = false;
    /// <summary>
    /// 在旋转的过程中需要控制是否允许旋转的物体
    /// </summary>
    public GameObject[] m_ObjCtrlNoAuto;


    /// <summary>
    /// Starts true, so the first click shows m_Close, hides m_Bg[0] and shows m_Bg[1].
    /// </summary>
    bool m_IsCloseLight = true;

    private void CloseLight()
    {
        // Adds a listener on every call, so it must run only once, as Start does.
        m_CloseLightBtn.onClick.AddListener(() =>
        {
            m_IsCloseLight = !m_IsCloseLight;
            if (m_IsCloseLight == true)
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

    /// <summary>
    /// 按钮按下和三个需要显示的Window物体一一对应
    /// </summary>
    public void Btn3DDo()
    {
        // The demo button opens no window and leaves camera control as it is, unlike the other
        // three.
        m_4Btn[0].onClick.AddListener(() =>
        {
            Debug.Log("演示操作成功");
            SetState(State.YanShi);
            CloseAllWindow();
            Set3DUIShow(false);
            ObjShow(0);
            SetStateEmptyObjShow(false);
            BackBtnChange(false);
        });

        m_4Btn[1].onClick.AddListener(() =>
        {
            Debug.Log("概念操作成功");
            SetState(State.GaiNian);
            CloseAllWindow();
            // Windows are indexed one below their buttons: button 1 opens m_Window[0].
            m_Window[0].SetActive(true);
            Set3DUIShow(false);
            ObjShow(1);
            LookObjHelper.SetCanDo(false);
            SetStateEmptyObjShow(false);
            BackBtnChange(false);
        });
        m_4Btn[2].onClick.AddListener(() =>
        {
            Debug.Log("分析操作成功");
            SetState(State.FenXi);
            CloseAllWindow();
            m_Window[1].SetActive(true);
            Set3DUIShow(false);
            ObjShow(2);
            LookObjHelper.SetCanDo(false);
            SetStateEmptyObjShow(false);
            BackBtnChange(false);
        });
        m_4Btn[3].onClick.AddListener(() =>
        {
            Debug.Log("应用操作成功");
            SetState(State.YingYong);
            CloseAllWindow();
            m_Window[2].SetActive(true);
            Set3DUIShow(false);
            ObjShow(3);
            LookObjHelper.SetCanDo(false);
            SetStateEmptyObjShow(false);
            BackBtnChange(false);
        });
    }

    /// <summary>
    /// 显示那些需要显示内容
    /// </summary>
    void ObjShow(int m_Idx)
    {
        // All four groups are hidden before one is shown; an index outside 0–3, such as BackDo's
        // 4, leaves all hidden.
        for (int i = 0; i < m_YanShi.Length; i++)
        {
            m_YanShi[i].SetActive(false);
        }
        for (int i = 0; i < m_GaiNian.Length; i++)
        {
            m_GaiNian[i].SetActive(false);
        }
        for (int i = 0; i < m_FenXi.Length; i++)
        {
            m_FenXi[i].SetActive(false);
        }
        for (int i = 0; i < m_YingYong.Length; i++)
        {
            m_YingYong[i].SetActive(false);
        }

        if (m_Idx.Equals(0))
        {
            for (int i = 0; i < m_YanShi.Length; i++)
            {
                m_YanShi[i].SetActive(true);
            }
        }
        else if (m_Idx.Equals(1))
        {
            for (int i = 0; i < m_GaiNian.Length; i++)
            {
                m_GaiNian[i].SetActive(true);
            }
        }
        else if (m_Idx.Equals(2))
        {
            for (int i = 0; i < m_FenXi.Length; i++)
            {
                m_FenXi[i].SetActive(true);
            }
        }
        else if (m_Idx.Equals(3))
        {
            for (int i = 0; i < m_YingYong.Length; i++)
            {
                m_YingYong[i].SetActive(true);
            }
        }
        else
        {
            Debug.Log(string.Format("对不起，没有这个数{0},只关闭，不显示", m_Idx));
        }
    }
    void CloseAllWindow()
    {
        // Assumes m_Window holds at least three entries.
        for (int i = 0; i < 3; i++)
        {
            m_Window[i].SetActive(false);
        }
    }

    /// <summary>
    /// 返回主界面对应要做的事情
    /// </summary>
    void BackDo()
    {
        m_Back.onClick.AddListener(() =>
        {
            CloseAllWindow();
            Set3DUIShow(true);
            // Leaving a section shows the start objects, gives camera control back, hides every
            // section group and resets through InitScene, which subclasses can extend. On the
            // start screen it calls ResetSceneButton.Close instead.
            if (GetState().Equals(State.TheEmpty) == false)
            {
                SetStateEmptyObjShow(true);
                LookObjHelper.SetCanDo(true);
                ObjShow(4);
                InitScene();
            }
            else
            {
                ResetSceneButton.Close();
            }
        });
    }

    void InitCtrlAotuo()
    {
        // Pressing any of these objects locks camera control and releasing unlocks it, so dragging
        // a control does not also turn the view.
        for (int i = 0; i < m_ObjCtrlNoAuto.Length; i++)
        {
            EventTriggerListener.Get(m_ObjCtrlNoAuto[i]).onUp = WhenTiaoJieUp;
            EventTriggerListener.Get(m_ObjCtrlNoAuto[i]).onDown = WhenTiaoJieDown;
        }
    }

    void WhenTiaoJieUp(GameObject go)
    {
        LookObjHelper.SetCanDo(true);
    }
    void WhenTiaoJieDown(GameObject go)
    {
        LookObjHelper.SetCanDo(false);
    }
    bool m_FangBao;
    public void SetFangBao(bool _Result)
    {
        m_FangBao = _Result;
    }
    /// <summary>
    /// Runs m_Do only if no accepted call happened in the last n_PassTime seconds; the flag is set
    /// before m_Do runs and cleared by FanBaoDianJi. With 0.5, calls at 0 and 0.3 s run once, a
    /// call at 0.6 s runs again; SetFangBao(false) lifts the block early.
    /// </summary>
    public void FangBao(Action m_Do, float n_PassTime)
    {
        if (m_FangBao == false)
        {
            m_FangBao = true;
            StartCoroutine(FanBaoDianJi(n_PassTime));
            m_Do();
        }
    }
    IEnumerator FanBaoDianJi(float n_WaiteTime)
    {
        yield return new WaitForSeconds(n_WaiteTime);
        m_FangBao = false;
    }
    void BackBtnChange(bool _IsMain)
    {
        // A null target is skipped; true shows m_BackMain and hides the back button's parent,
        // false does the reverse.
        if (m_BackMain != null)
        {
            m_BackMain.gameObject.SetActive(_IsMain);
        }
        if (m_Back != null)
        {
            m_Back.transform.parent.gameObject.SetActive(!_IsMain);
        }
    }
    void SetStateEmptyObjShow(bool _IsShow)
    {
        if (m_NullShow != null)
        {
            for (int i = 0; i < m_NullShow.Length; i++)
            {
                m_NullShow[i].gameObject.SetActive(_IsShow);
            }
        }
    }

    void Set3DUIShow(bool n_Do)
    {
        m_3DUIParent.SetActive(n_Do);
    }
    /// <summary>
    /// 在这个地方做所有的初始化界面的操作
    /// </summary>
    public virtual void InitScene()
    {
        Debug.Log("进入初始化界面");
        SetState(State.TheEmpty);
    }

    /// <summary>
    /// 设置摄像机的初始位置
    /// </summary>
    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)
    {
        // n_Z is the field of view, n_X and n_Y the pitch and yaw of the finger rig, and
        // LookObjHelper receives them in the order (Y, X, Z).
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0);
        LookObjHelper.SetGuiWei(n_Y, n_X, n_Z);
    }












    /// <summary>
    /// Not virtual, so a subclass Awake hides this one and must call base.Awake to keep the
    /// AutoRotationHelper.Left call.
    /// </summary>
    protected void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");

        AutoRotationHelper.Left();
    }

    // Use this for initialization; subclasses with their own Start call base.Start().
    protected void Start()
    {
        // Listeners are added before the state is set to TheEmpty; InitCtrlAotuo needs
        // m_ObjCtrlNoAuto filled in.
        CloseLight();
        Btn3DDo();
        BackDo();
        SetState(State.TheEmpty);
        InitCtrlAotuo();
    }

    void OnDestroy()
    {
        Debug.Log("项目退出");
    }
}
