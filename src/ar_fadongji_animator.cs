/*
 * Drives the engine animation on m_Ani: opening restarts clip m_AniName at normal speed, and
 * closing resets it and sets speed 0 so it holds the first frame.
 */
using UnityEngine;

/// <summary>
/// 发动机爆炸演示：打开时从头播放发动机的动画，关闭时停下并回到第一帧。
/// </summary>
public class ar_fadongji_animator : MonoBehaviour
{
    public Animator m_Ani;
    public string m_AniName = "FaDongJi";

    public void FaDongJiOpen()
    {
        AnimatorHelper.RefreshPlayAnimator(m_Ani, m_AniName, null);
        m_Ani.speed = 1;
    }

    public void FaDongJiClose()
    {
        AnimatorHelper.InitAni(m_Ani, m_AniName);
        m_Ani.speed = 0;
    }
}
