/*
 * Drives a two-level camera rig kept in statics, so Init must run first. It finds the rig under
 * mono, records the starting pitch, yaw and field of view, and resets to them. UpDate runs once
 * per frame and maps WxlHelper.FingerDo's swipe and pinch callbacks to 2-unit steps of yaw, pitch
 * or field of view, and Turn writes pitch and yaw back as local Euler angles. End restores the
 * recorded values.
 */
using UnityEngine;

/// <summary>
/// 实验的摄像机管理：Init 找到 mono 下的 "CameraFinger" 和 "CameraFinger/Main Camera" 并记下归位值，
/// UpDate 每帧把单指滑动变成转动（每步 2 度，俯仰 −10..80）、双指缩放变成视角（20..50），
/// 与 WxlCameraManager 一样先判断界限再走一步；End 归位。
/// </summary>
public static class Dra_CameraManager_001
{
    static GameObject m_LeftRight;
    static Camera m_Camera;
    static float m_LeftRightTemp, m_UpDownTemp;
    static float[] m_GuiWei = new float[3];
    static float m_FuDu = 2, m_MaxUp = 80, m_MixDown = -10, m_MaxYuan = 50, m_Mixjin = 20;

    public static void Init(MonoBehaviour mono)
    {
        m_LeftRight = mono.transform.Find("CameraFinger").gameObject;
        m_Camera = mono.transform.Find("CameraFinger/Main Camera").GetComponent<Camera>();
        m_GuiWei[0] = m_LeftRight.transform.localEulerAngles.x;
        m_GuiWei[1] = m_LeftRight.transform.localEulerAngles.y;
        m_GuiWei[2] = m_Camera.fieldOfView;
        WxlHelper.FingerInit(m_LeftRight);
        End();
    }

    public static void UpDate()
    {
        // Each limit is checked before the step is taken, so a value can pass its bound by one
        // step: pitch at 80 goes to 82, and a field of view of 20 goes to 18. Yaw has no limit.
        WxlHelper.FingerDo(
            () => { m_LeftRightTemp -= m_FuDu; Turn(); },
            () => { m_LeftRightTemp += m_FuDu; Turn(); },
            () => { if (m_UpDownTemp >= m_MixDown) m_UpDownTemp -= m_FuDu; Turn(); },
            () => { if (m_UpDownTemp <= m_MaxUp) m_UpDownTemp += m_FuDu; Turn(); },
            () => { if (m_Camera.fieldOfView >= m_Mixjin) m_Camera.fieldOfView -= m_FuDu; },
            () => { if (m_Camera.fieldOfView <= m_MaxYuan) m_Camera.fieldOfView += m_FuDu; },
            null);
    }

    public static void End()
    {
        m_UpDownTemp = m_GuiWei[0];
        m_LeftRightTemp = m_GuiWei[1];
        m_Camera.fieldOfView = m_GuiWei[2];
        Turn();
    }

    static void Turn()
    {
        m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
    }
}
