/*
 * Orbits and zooms a camera rig from finger input, with a home pose kept in static fields so other
 * scripts can request homing. SetGuiWei stores yaw, pitch and field of view and only raises a
 * flag; the next Update copies these into the rotation values and the camera. SetIndex copies a
 * rig orientation and forces the field of view to 18 on the next frame. SetCanDo turns finger
 * handling on or off. Because the fields are static, their values outlive the instance, so
 * OnDestroy turns input back on to keep a later scene from starting frozen.
 */
using UnityEngine;
using System;

public class LookObjHelper_DianGong : BaseFingerHelper
{
    public GameObject m_LeftRight;
    public GameObject m_UpDown;
    public GameObject m_Camera;
    public float m_FuDu;
    public float m_MaxUp;
    public float m_MixDown;
    public float m_MaxYuan;
    public float m_Mixjin;
    public static float m_LeftRightTemp = 0;
    public static float m_UpDownTemp = 0;

    static bool m_CtrlCameraGuiWei = false;
    static bool m_CtrlCanDo = true;
    static float[] m_GuiWei = new float[3];
    static bool m_CanGuiWei = false;


    static Action tp;

    void Start()
    {
        m_GuiWei[0] = transform.localEulerAngles.y;
        // DeltaAngle turns the 0 to 360 Euler pitch into a signed value, so 350 becomes -10,
        // matching the signed limits m_MixDown and m_MaxUp. Start overwrites any home pose set
        // before it runs.
        m_GuiWei[1] = Mathf.DeltaAngle(0f, transform.localEulerAngles.x);
        m_GuiWei[2] = transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").GetComponent<Camera>().fieldOfView;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "自动取值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        ReshGuiWei();
    }

    void Update()
    {
        if (m_CanGuiWei == true)
        {
            m_CanGuiWei = false;
            ReshGuiWei();
        }

        if (m_CtrlCameraGuiWei == true)
        {
            m_CtrlCameraGuiWei = false;
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = 18;
        }

        if (m_CtrlCanDo == true)
        {
            MyFingerDo();
        }
    }
    void ReshGuiWei()
    {
        m_LeftRightTemp = m_GuiWei[0];
        m_UpDownTemp = m_GuiWei[1];
        m_Camera.gameObject.GetComponent<Camera>().fieldOfView = m_GuiWei[2];
        // Pitch and yaw are applied together to m_LeftRight as world angles with zero roll.
        m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);

    }
    public static void SetGuiWei(float m_V, float m_V001, float m_V002)
    {
        m_GuiWei[0] = m_V;
        m_GuiWei[1] = m_V001;
        m_GuiWei[2] = m_V002;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        CameraHoming();
    }

    public static void CameraHoming()
    {
        m_CanGuiWei = true;
    }
    void MyFingerDo()
    {
        FingerDo(() =>
        {
            m_LeftRightTemp -= m_FuDu;
            m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            m_LeftRightTemp += m_FuDu;
            m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            // The limit is checked before the step, so pitch can pass it by up to one m_FuDu: with
            // m_MixDown 0, m_FuDu 2 and pitch 1, pitch ends at -1.
            if (m_UpDownTemp >= m_MixDown)
            {
                m_UpDownTemp -= m_FuDu;
            }
            m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            if (m_UpDownTemp <= m_MaxUp)
            {
                m_UpDownTemp += m_FuDu;
            }
            m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            // Lowering the field of view zooms in, down to about m_Mixjin; the next callback zooms
            // out, up to about m_MaxYuan.
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
            }
        }, () =>
        {
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
            }
        }, () =>
        {
        });
    }
    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }
    public static void SetCanDo(bool n_IsDo)
    {
        m_CtrlCanDo = n_IsDo;
    }
    /// <summary>
    /// 赋值给静态变量
    /// </summary>
    public static void SetIndex(GameObject n_Obj, GameObject n_Obj_002)
    {
        m_LeftRightTemp = n_Obj.gameObject.transform.eulerAngles.y;
        m_UpDownTemp = Mathf.DeltaAngle(0f, n_Obj_002.gameObject.transform.eulerAngles.x);
        m_CtrlCameraGuiWei = true;
    }

    private void OnDestroy()
    {
        m_CtrlCanDo = true;
    }
}
