/*
 * Static helpers that start Animator states by name, either directly or from a coroutine for the
 * button states "Big" and "Small". RefreshPlayAnimator first resets the animator to a base state
 * through InitAni. InitAni's Update(0) applies that reset before the target state is played, so
 * the target starts from the base pose.
 */
using System.Collections;
using UnityEngine;

public class AnimatorHelper : MonoBehaviour
{
    public static void PlayAnimatorOnce(Animator m_Animator, string m_Name)
    {
        m_Animator.enabled = true;
        m_Animator.Play(m_Name);
        AnimatorStateInfo info = m_Animator.GetCurrentAnimatorStateInfo(0);
        // Rebinds and disables only when layer 0 already reports m_Name and its normalized time
        // has reached 1, the end of one pass.
        if (info.normalizedTime >= 1.0f && info.IsName(m_Name))
        {
            m_Animator.Rebind();
            m_Animator.enabled = false;
        }
    }
    public static IEnumerator BtnAnimator(GameObject m_Animator, string m_AniMatorName)
    {
        // Play runs when the coroutine starts, and yielding null ends it after one frame. The
        // object must carry an Animator.
        m_Animator.GetComponent<Animator>().Play(m_AniMatorName);
        yield return null;
    }
    public static IEnumerator BtnBig(GameObject m_Animator)
    {
        m_Animator.GetComponent<Animator>().Play("Big");
        yield return null;
    }
    public static IEnumerator BtnSmall(GameObject m_Animator)
    {
        m_Animator.GetComponent<Animator>().Play("Small");
        yield return null;
    }

    public static void RefreshPlayAnimator(Animator _Ani, string _Name, string _BaseName)
    {
        InitAni(_Ani, _BaseName);
        _Ani.Play(_Name);
    }

    public static void InitAni(Animator _Ani, string _Name)
    {
        if (_Name == null)
        {
            // A null base name falls back to a state called "New State".
            _Ani.Play("New State");
        }
        else
        {
            _Ani.Play(_Name);
        }
        // A zero-delta update makes the state change take effect now instead of on the next frame.
        _Ani.Update(0);
    }
}
