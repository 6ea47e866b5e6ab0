/*
 * Takes a snapshot in Awake of the local position and rotation of this object and of every
 * descendant, inactive ones included, in arrays that match by index. HandBack writes those values
 * back in the same order. CanActive is one static flag shared by every instance.
 */
using UnityEngine;

/// <summary>
/// 角动量应用界面的小游戏：CanActive 表示游戏是否可操作（退出界面时关闭），
/// HandBack 把手臂等子物体放回场景开始时的位置。
/// </summary>
public class AssWuliNew_GameMain_GameControl : MonoBehaviour
{
    public static bool CanActive;

    Transform[] m_Parts;
    Vector3[] m_Pos;
    Quaternion[] m_Rot;

    void Awake()
    {
        // GetComponentsInChildren includes this object's own Transform, so HandBack resets the
        // root as well as its children.
        m_Parts = GetComponentsInChildren<Transform>(true);
        m_Pos = new Vector3[m_Parts.Length];
        m_Rot = new Quaternion[m_Parts.Length];
        for (int i = 0; i < m_Parts.Length; i++)
        {
            m_Pos[i] = m_Parts[i].localPosition;
            m_Rot[i] = m_Parts[i].localRotation;
        }
    }

    /// <summary>
    /// 手臂归位
    /// </summary>
    public void HandBack()
    {
        for (int i = 0; i < m_Parts.Length; i++)
        {
            m_Parts[i].localPosition = m_Pos[i];
            m_Parts[i].localRotation = m_Rot[i];
        }
    }
}
