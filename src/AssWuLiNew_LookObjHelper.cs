/*
 * Turns swipe gestures into rotation and zoom of a camera rig: yaw and pitch are kept in static
 * fields and written to m_LeftRight's local Euler angles, while zoom changes the Camera's field of
 * view. Other scripts control it only through static calls: SetCanDo decides whether Update
 * forwards input, SetGuiWei stores the home values, and CameraHoming raises a flag that the next
 * Update consumes. Because this state is static, every instance shares it and the last caller
 * wins.
 */
using UnityEngine;
using System;

public class AssWuLiNew_LookObjHelper : BaseFingerHelper {

    /// <summary>
    /// 横向转动 摄像机左右偏移
    /// </summary>
    public GameObject m_LeftRight;

    /// <summary>
    /// 竖向滑动 摄像机上读偏移
    /// </summary>
    public GameObject m_UpDown;

    /// <summary>
    /// 摄像机
    /// </summary>
    public GameObject m_Camera;

    /// <summary>
    /// 滑动幅度
    /// </summary>
    public float m_FuDu;
    /// <summary>
    /// 向上 最大值
    /// </summary>
    public float m_MaxUp;
    /// <summary>
    /// 向下 最小值
    /// </summary>
    public float m_MixDown;
    /// <summary>
    /// 远 最大值
    /// </summary>
    public float m_MaxYuan;
    /// <summary>
    /// 近 最小值
    /// </summary>
    public float m_Mixjin;

    /// <summary>
    /// Current yaw and pitch, kept between frames so each gesture step adds to the last one.
    /// </summary>
    public static float m_LeftRightTemp = 0;
    public static float m_UpDownTemp = 0;

    private static bool m_CtrlCameraGuiWei = false;
    private static bool m_CtrlCanDo = true;

    /// <summary>
    /// Home values: [0] yaw, [1] pitch, [2] field of view.
    /// </summary>
    private static float[] m_GuiWei = new float[3];
    private static bool m_CanGuiWei = false;
    void Start()
    {
        m_GuiWei[0] = m_LeftRight.transform.localEulerAngles.y;
        // DeltaAngle turns the 0 to 360 Euler reading into a signed angle, for example 350 becomes
        // -10, so pitch can be compared with negative limits.
        m_GuiWei[1] = Mathf.DeltaAngle(0f, m_LeftRight.transform.localEulerAngles.x);
        m_GuiWei[2] = m_Camera.GetComponent<Camera>().fieldOfView;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "自动取值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        Debug.Log(m_LeftRight.transform.eulerAngles);
    }
    void Update()
    {
        // A flag raised by CameraHoming is applied here once and cleared, so homing always happens
        // on the main thread in the next frame.
        if (m_CanGuiWei)
        {
            m_CanGuiWei = false;
            m_LeftRightTemp = m_GuiWei[0];
            m_UpDownTemp = m_GuiWei[1];
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = m_GuiWei[2];

            // The Vector3 order is pitch on x and yaw on y, matching how the gesture actions write
            // it.
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            Debug.Log("pos is =" + m_LeftRight.transform.eulerAngles);
        }
        if (m_CtrlCameraGuiWei)
        {
            m_CtrlCameraGuiWei = false;
            // Raised by SetIndex; it only resets the field of view to 18 and leaves the angles
            // alone.
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = 18;
        }
        if (m_CtrlCanDo)
        {
            MyFingerDo();
        }

    }
    /// <summary>
    /// 手动设置回退值
    /// </summary>
    public static void SetGuiWei(float m_V, float m_V001, float m_V002)
    {
        m_GuiWei[0] = m_V;
        m_GuiWei[1] = m_V001;
        m_GuiWei[2] = m_V002;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
    }
    /// <summary>
    /// 摄像机回退位置
    /// </summary>
    public static void CameraHoming()
    {
        m_CanGuiWei = true;
    }
    /// <summary>
    /// 	动手指
    /// </summary>
    private void MyFingerDo()
    {
        // Seven actions in BaseFingerHelper's parameter order: left, right, up, down, max, mix and
        // end. Which gesture triggers each one is decided in the base class.
        FingerDo(new System.Action(()
            =>
        {
            m_LeftRightTemp -= m_FuDu;
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }),
            new System.Action(()
            =>
        {
            m_LeftRightTemp += m_FuDu;
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }),
            new System.Action(()
            =>
        {
            // The limit is checked before subtracting, so pitch can end one step past it: with
            // m_MixDown -10, m_FuDu 2 and pitch -9, the result is -11.
            if (m_UpDownTemp >= m_MixDown)
            {
                m_UpDownTemp -= m_FuDu;
            }
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }),
            new System.Action(()
            =>
        {
            if (m_UpDownTemp <= m_MaxUp)
            {
                m_UpDownTemp += m_FuDu;
            }
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }),
            new System.Action(()
            =>
        {
            // The max action narrows the field of view (zooms in) while it is at least m_Mixjin;
            // the mix action widens it up to about m_MaxYuan.
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
            }
        }),
            new System.Action(()
            =>
        {
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
            }
        }),
            new System.Action(()
            =>
        {
            return;
        })
            );
    }
    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }
    /// <summary>
    /// 控制是否可以滑动
    /// </summary>
    public static void SetCanDo(bool n_IsDo)
    {
        m_CtrlCanDo = n_IsDo;
    }
    /// <summary>
    /// 设置 上次缓存 并重置摄像机
    /// </summary>
    public static void SetIndex(GameObject n_Obj, GameObject n_Obj_002)
    {
        // Caches angles from two objects without rotating the rig; the next swipe continues from
        // these values, and the flag resets the field of view.
        m_LeftRightTemp = n_Obj.gameObject.transform.eulerAngles.y;
        m_UpDownTemp = Mathf.DeltaAngle(0f, n_Obj_002.gameObject.transform.eulerAngles.x);
        m_CtrlCameraGuiWei = true;
    }
    private void OnDestroy()
    {
        // The static flag outlives this object, so it is reset here and a later scene starts with
        // swiping enabled.
        m_CtrlCanDo = true;
    }
}
