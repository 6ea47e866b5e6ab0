/*
 * Orbits and zooms a camera rig from input and homes it to a pose held in static fields. Each
 * Update first applies a pending home request (m_GuiWei yaw, pitch, field of view) raised by the
 * static SetGuiWei/CameraHoming. It then applies a pending field-of-view reset raised by SetIndex.
 * While the static m_CtrlCanDo allows, it finally passes seven callbacks to FingerDo that rotate
 * m_LeftRight and change the camera's field of view. Because the angles and flags are static,
 * calls from other classes affect every instance, and a pending flag is cleared by the first
 * instance whose Update sees it.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class LookObjHelperandMove : BaseFingerHelper
{
    public GameObject m_LeftRight;
    public GameObject m_UpDown;
    public GameObject m_Camera;
    public float m_FuDu;

    public static float m_LeftRightTemp = 0f;
    public static float m_UpDownTemp = 0f;

    public float moveSpeed;
    public float m_MaxUp;
    public float m_MixDown;
    public float m_MaxYuan;
    public float m_Mixjin;
    public float m_MaxUpTwo = 0f; 
    public float m_MaxDownTwo = 0f;
    public float m_MaxLeftTwo = 0f;
    public float m_MaxRightTwo = 0f;

    public static float m_LeftRightTempTwo = 0f;//当前
    public static float m_UpDownTempTwo = 0f;//当前

    static bool m_CtrlCameraGuiWei = false;
    static bool m_CtrlCanDo = true;
    public static void SetCanDo(bool n_IsDo)
    {
        m_CtrlCanDo = n_IsDo;
    }

    static Action m_Call;

    static float[] m_GuiWei = new float[3] { 0, 0, 0 };

    private void Start()
    {
        m_GuiWei[0] = this.transform.localEulerAngles.y;
        // DeltaAngle maps 0..360 to -180..180, e.g. a local x of 350 becomes -10, so the pitch
        // limits compare signed values. Needs a child path CameraCtr(UPDown)/Main Camera holding a
        // Camera.
        m_GuiWei[1] = Mathf.DeltaAngle(0f, this.transform.localEulerAngles.x);
        m_GuiWei[2] = this.transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").GetComponent<Camera>().fieldOfView;

        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "自动取值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        ReshGuiWei();
    }

    static bool m_CanGuiWei = false;

    /// <summary>
    /// 设置相机归位三个参数 - 继续执行
    /// </summary>
    /// <param name="m_V"></param>
    public static void SetGuiWei(float m_V, float m_V001, float m_V002)
    {
        m_GuiWei[0] = m_V;
        m_GuiWei[1] = m_V001;
        m_GuiWei[2] = m_V002;

        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        // Homing is deferred: this only raises a flag that Update applies on a later frame.
        LookObjHelperandMove.CameraHoming();
    }

    private void Update()
    {
        if (m_CanGuiWei)
        {
            m_CanGuiWei = false;
            ReshGuiWei();
        }
        if (m_CtrlCameraGuiWei)
        {
            m_CtrlCameraGuiWei = false;
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = 18f;
        }

        if (m_CtrlCanDo) MyFingerDo();
    }

    void ReshGuiWei()
    {
        m_LeftRightTemp = m_GuiWei[0];
        m_UpDownTemp = m_GuiWei[1];
        m_Camera.gameObject.GetComponent<Camera>().fieldOfView = m_GuiWei[2];

        m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0f);
    }
    /// <summary>
    /// 相机归位 - 执行
    /// </summary>
    public static void CameraHoming()
    {
        m_CanGuiWei = true;
    }

    private void MyFingerDo()
    {
        FingerDo(delegate
        {
            m_LeftRightTemp -= m_FuDu;
                m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0f);
        }, delegate
        {
            m_LeftRightTemp += m_FuDu;
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0f);
        }, delegate
        {
            // The bound is tested before the step, so the pitch can end one m_FuDu past it: with
            // m_MixDown 4 and m_FuDu 2, a pitch of 5 becomes 3. Yaw has no bound.
            if (m_UpDownTemp >= m_MixDown)
            {
                m_UpDownTemp -= m_FuDu;
            }
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0f);
        }, delegate
        {
            if (m_UpDownTemp <= m_MaxUp)
            {
                m_UpDownTemp += m_FuDu;
            }
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0f);
        }, delegate
        {
            // The fifth callback narrows the field of view and the sixth widens it, each stopping
            // once past m_Mixjin or m_MaxYuan, with the same one-step overshoot.
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
            }
        }, delegate
        {
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
            }
        }, delegate
        {
        }
        );
    }

    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }

    public static void SetIndex(GameObject n_Obj, GameObject n_Obj_002)
    {
        m_LeftRightTemp = n_Obj.gameObject.transform.eulerAngles.y;
        // Only the stored angles change here; m_LeftRight picks them up on its next rotation
        // callback unless homing replaces them first, and the flag makes the next Update set the
        // field of view to 18.
        m_UpDownTemp = Mathf.DeltaAngle(0f, n_Obj_002.gameObject.transform.eulerAngles.x);

        m_CtrlCameraGuiWei = true;
    }

    private void OnDestroy()
    {
        // Turns the static input switch back on, so a later instance does not start with input
        // disabled.
        m_CtrlCanDo = true;
    }
}
