/*
 * Defines a four-step animation contract (Init, Play, Pause, RePlay) as a MonoBehaviour base, a
 * plain wrapper that forwards each call to one assigned implementation, and a button
 * implementation whose steps do nothing.
 */
using UnityEngine;


/// <summary>
/// 动画基类
/// </summary>
public abstract class AnimatorBase :MonoBehaviour
{
    public abstract void Init();
    public abstract void Play();
    public abstract void Pause();
    public abstract void RePlay();
}

/// <summary>
/// 动画操作类
/// </summary>
public class AnimatorCtrl  {
    /// <summary>
    /// Only SetAnimator assigns this, so it must run before any of the forwarding calls.
    /// </summary>
    private AnimatorBase m_Animator;
    public void SetAnimator(AnimatorBase _Animator)
    {
        m_Animator = _Animator;
    }
 
    public void Init()
    {
        m_Animator.Init();
    }
    public void Play()
    {
        m_Animator.Play();
    }
    public void Pause()
    {
        m_Animator.Pause();
    }
    public void RePlay()
    {
        m_Animator.RePlay();
    }
}

public class AnimatorBtn : AnimatorBase
{
    public override void Init()
    {
    }

    public override void Play()
    {
    }

    public override void Pause()
    {
    }

    public override void RePlay()
    {
    }
}
