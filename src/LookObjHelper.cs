/*
 * Turns drag and zoom gestures into an orbiting view: a pivot (m_LeftRight) is rotated by a pitch
 * and yaw kept in static fields, and the camera's field of view is narrowed or widened. Gesture
 * recognition is done by BaseFingerHelper.FingerDo, which this class feeds seven callbacks each
 * Update while dragging is enabled. Because the angles, home values and flags are static,
 * SetGuiWei, CameraHoming, SetIndex and SetCanDo need no instance, and their requests take effect
 * in a later Update. Start records the home pose.
 */
using UnityEngine;
using System;

public class LookObjHelper : BaseFingerHelper
{
    /*饺子*/
    public GameObject m_LeftRight;
    /*坐标系*/
    public GameObject m_UpDown;
    /*摄像机*/
    public GameObject m_Camera;
    /*幅度*/
    public float m_FuDu;
    /*向上的幅度*/
    public float m_MaxUp;
    /*向下的幅度*/
    public float m_MixDown;
    /*最大的字段角度*/
    public float m_MaxYuan;
    /*最小的视角的角度*/
    public float m_Mixjin;

    static public float m_LeftRightTemp = 0f;
    static public float m_UpDownTemp = 0;

    /*控制是否归位摄像机*/
    static bool m_CtrlCameraGuiWei = false;
    /*控制是否可以调用方法FINGERDO*/
    static bool m_CtrlCanDo = true;


    void Start()
    {
        // The home pose comes from this object's own rotation and from the camera at the child
        // path "CameraCtr(UPDown)/Main Camera". DeltaAngle turns a stored pitch such as 350 into
        // -10, so it matches the signed range the pitch limits use.
        m_GuiWei[0] = this.transform.localEulerAngles.y;
        m_GuiWei[1] = Mathf.DeltaAngle(0f, this.transform.localEulerAngles.x);
        m_GuiWei[2] = this.transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").GetComponent<Camera>().fieldOfView;
        ReshGuiWei();
    }


    static float[] m_GuiWei = new float[3];

    void Update()
    {
        // Requests from SetGuiWei or CameraHoming are handled once, on the next frame after they
        // are made.
        if (m_CanGuiWei == true)
        {
            m_CanGuiWei = false;
            ReshGuiWei();
        }
        // Set by SetIndex. Only the field of view is forced to 18 here; the angles SetIndex stored
        // reach the pivot when a drag callback next writes eulerAngles.
        if (m_CtrlCameraGuiWei == true)
        {
            m_CtrlCameraGuiWei = false;
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = 18;
        }
        /*控制是否可以拖动*/
        if (m_CtrlCanDo == true)
        {
            MyFingerDo();
        }
    }

    private void ReshGuiWei()    
    {
        m_LeftRightTemp = m_GuiWei[0];
        m_UpDownTemp = m_GuiWei[1];
        m_Camera.gameObject.GetComponent<Camera>().fieldOfView = m_GuiWei[2];

        // Pitch goes in x and yaw in y, in world space, with roll kept at 0.
        this.m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
    }

    /// <summary>
    /// 设置归位
    /// </summary>
    /// <param name="m_V"></param>
    /// <param name="m_V001"></param>
    /// <param name="m_V002"></param>
    public static void SetGuiWei(float m_V, float m_V001, float m_V002)
    {
        m_GuiWei[0] = m_V;
        m_GuiWei[1] = m_V001;
        m_GuiWei[2] = m_V002;
        Debug.Log( string.Format("{0}--{1}--{2}--{3}","设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        CameraHoming();
    }
    /// <summary>
    /// 是否归位
    /// </summary>
    static bool m_CanGuiWei = false;

    public static void CameraHoming()
    {
        m_CanGuiWei = true;
    }


    /// <summary>
    /// 我自定义调用FINGERDO的对象
    /// </summary>
    private void MyFingerDo()
    {
        FingerDo(
            /*左*/
            () =>
            {
                /*摄像机往右面移动*/
                m_LeftRightTemp -= m_FuDu;
                // Yaw is not clamped and keeps growing or shrinking past 360 as drags continue.
                m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },
            /*右*/
           () =>
           {
               /*摄像机往左边移动*/
               m_LeftRightTemp += m_FuDu;
               m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
           },
            /*下*/
           () =>
           {
               // The limit is checked before the step, so pitch can pass m_MixDown by up to one
               // step. With m_MixDown -30 and m_FuDu 2, -29 goes to -31 and then stops.
               if (m_UpDownTemp >= m_MixDown)
               {
                   /*摄像机往上移动*/
                   m_UpDownTemp -= m_FuDu;
               }
               m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
           },
             /*上*/
           () =>
           {
               // Same check-then-step rule at the upper limit: with m_MaxUp 30 and m_FuDu 2, 29
               // becomes 31.
               if (m_UpDownTemp <= m_MaxUp)
               {
                   /*摄像机往下玩*/
                   m_UpDownTemp += m_FuDu;
               }
               m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
           },
            /*最大*/
            () =>
            {
                // Zoom follows the same check-then-step rule: with m_Mixjin 10 and m_FuDu 2, a
                // field of view of 11 becomes 9. m_FuDu serves as the step for both rotation
                // degrees and field-of-view degrees.
                if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
                {
                    /*摄像机视角拉伸*/
                    m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
                }
            },
            /*最小*/
            () =>
            {
                if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
                {
                    /*摄像机视角拉伸*/
                    m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
                }
            },
            /*终结者*/
            () =>
            {
                return;
            }
            );
    }

    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }

    /// <summary>
    /// 用于设置是否可以拖动
    /// </summary>
    /// <param name="n_IsDo">设置值</param>
    public static void SetCanDo(bool n_IsDo)
    {
        m_CtrlCanDo = n_IsDo;
    }

    /// <summary>
    /// 用来设置外部需要饺子运行到的位置.
    /// </summary>
    /// <param name="n_Obj">饺子平台</param>
    /// <param name="n_Obj_002">支幅平台</param>
    public static void SetIndex(GameObject n_Obj, GameObject n_Obj_002)
    {
        // Yaw is taken as read. Pitch becomes a signed angle (340 turns into -20) to match the
        // range the pitch limits use.
        m_LeftRightTemp = n_Obj.gameObject.transform.eulerAngles.y;
        m_UpDownTemp = Mathf.DeltaAngle(0f, n_Obj_002.gameObject.transform.eulerAngles.x);
        /*控制摄像机指定*/
        m_CtrlCameraGuiWei = true;
    }

    private void WritePosion()
    {
    }

    /// <summary>
    /// 在界面被销毁之前将可拖动设置为
    /// </summary>
    private void OnDestroy()
    {
        // The static flag outlives this object, so dragging is re-enabled here; a later instance
        // is then not left locked by an earlier SetCanDo(false).
        m_CtrlCanDo = true;
    }
}
