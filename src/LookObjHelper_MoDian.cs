/*
 * An orbit-camera controller. Finger gestures handled by BaseFingerHelper rotate m_LeftRight in
 * yaw and pitch, and change the camera's field of view by m_FuDu per step. Static fields let other
 * scripts steer it without a reference. SetGuiWei stores a home pose and flags a reset that the
 * next Update applies, SetCanDo turns gestures on or off, and SetIndex copies angles and forces a
 * field of view of 18. Start records the starting pose as the first home.
 */
using System;
using UnityEngine;

public class LookObjHelper_MoDian : BaseFingerHelper
{
    /// <summary>
    /// 左右控制旋转
    /// </summary>
    public GameObject m_LeftRight;

    /// <summary>
    /// 上下控制旋转
    /// </summary>
    public GameObject m_UpDown;

    /// <summary>
    /// 摄像机
    /// </summary>
    public GameObject m_Camera;

    /// <summary>
    /// 旋转的数值
    /// </summary>
    public float m_FuDu;

    /// <summary>
    /// 上仰最大
    /// </summary>
    public float m_MaxUp;

    /// <summary>
    /// 下俯最大
    /// </summary>
    public float m_MixDown;

    /// <summary>
    /// 放大和缩小的值
    /// </summary>
    public float m_MaxYuan;

    /// <summary>
    /// 放大和缩小的值
    /// </summary>
    public float m_Mixjin;

    /// <summary>
    /// These are static so that SetIndex and the gesture actions share one yaw and pitch.
    /// </summary>
    public static float m_LeftRightTemp = 0;
    public static float m_UpDownTemp = 0;

    static bool m_CtrlCameraGuiWei = false;

    /// <summary>
    /// AssMoDian_CirCleCtr clears this while its dial is held, and OnDestroy sets it back to true.
    /// </summary>
    public static bool m_CtrlCanDo = true;

    /// <summary>
    /// Index 0 is yaw, 1 is pitch and 2 is field of view.
    /// </summary>
    static float[] m_GuiWei = new float[3];
    static bool m_CanGuiWei = false;

    void Start()
    {
        //获取初始的角度
        m_GuiWei[0] = base.transform.localEulerAngles.y;
        // DeltaAngle maps 0–360 into -180–180, so 350 becomes -10 and compares correctly with the
        // pitch limits.
        m_GuiWei[1] = Mathf.DeltaAngle(0f, base.transform.localEulerAngles.x);
        // The field of view is read from the camera at child path CameraCtr(UPDown)/Main Camera.
        m_GuiWei[2] = base.transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").GetComponent<Camera>().fieldOfView;

        ReshGuiWei();
    }

    void Update()
    {
        // A static setter can only raise the flag, so this instance applies the reset on its next
        // frame and clears the flag so it happens once.
        if (m_CanGuiWei)
        {
            m_CanGuiWei = false;
            ReshGuiWei();
        }

        // This runs after the reset above, so if both flags are set in one frame the field of view
        // ends at 18.
        if (m_CtrlCameraGuiWei)
        {
            m_CtrlCameraGuiWei = false;
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = 18;
        }

        if (m_CtrlCanDo)
        {
            MyFingerDo();
        }

    }





    void ReshGuiWei()
    {
        //角度旋转重置
        m_LeftRightTemp = m_GuiWei[0];
        m_UpDownTemp = m_GuiWei[1];
        m_Camera.gameObject.GetComponent<Camera>().fieldOfView = m_GuiWei[2];
        // World Euler angles are used, with pitch as x and yaw as y.
        m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
    }
    /// <summary>
    /// 记录归位的状态
    /// </summary>
    /// <param name="m_V"></param>
    /// <param name="m_V001"></param>
    public static void SetGuiWei(float m_V, float m_V001, float m_V002)
    {
        m_GuiWei[0] = m_V;
        m_GuiWei[1] = m_V001;
        m_GuiWei[2] = m_V002;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));

        CameraHoming();
    }

    /// <summary>
    /// 归位（重置）
    /// </summary>
    public static void CameraHoming()
    {
        m_CanGuiWei = true;
    }

    void MyFingerDo()
    {
        //2019.1.31使用新的脚本操作更改UI界面的控制
        FingerDo(
                () =>
                {
                    // The actions go to FingerDo as its left, right, up, down, max, mix and end
                    // parameters, in that order.
                    m_LeftRightTemp -= m_FuDu;
                    m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
                },
                () =>
                {
                    m_LeftRightTemp += m_FuDu;
                    m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
                },
                () =>
                {
                    // The limit is checked before the step, so pitch can end one step past it.
                    // With m_MixDown -30 and m_FuDu 2, a pitch of -30 still moves to -32.
                    if (m_UpDownTemp >= m_MixDown)
                    {
                        m_UpDownTemp -= m_FuDu;
                    }
                    m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
                },
                () =>
                {
                    if (m_UpDownTemp <= m_MaxUp)
                    {
                        m_UpDownTemp += m_FuDu;
                    }
                    m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
                },
                () =>
                {
                    // The field of view shrinks while it is at least m_Mixjin and grows while it
                    // is at most m_MaxYuan. Both checks come before the step.
                    if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
                    {
                        m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
                    }
                },
                () =>
                {
                    if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
                    {
                        m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
                    }
                },
                () => {
                }
        );

    }

    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        // This override only passes the actions through to BaseFingerHelper.
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }



    public static void SetCanDo(bool n_IsDo)
    {
        m_CtrlCanDo = n_IsDo;
    }

    public static void SetIndex(GameObject n_Obj, GameObject n_Obj_002)
    {
        // Only the stored angles change here. The transform picks them up the next time a gesture
        // action writes eulerAngles.
        m_LeftRightTemp = n_Obj.gameObject.transform.eulerAngles.y;
        m_UpDownTemp = Mathf.DeltaAngle(0f, n_Obj_002.gameObject.transform.eulerAngles.x);

        m_CtrlCameraGuiWei = true;

    }

    void WritePosion()
    {
    }

    void OnDestroy()
    {
        // Turns gestures back on when this object is destroyed, so a cleared flag does not carry
        // over to later uses of the static state.
        m_CtrlCanDo = true;
    }

}
