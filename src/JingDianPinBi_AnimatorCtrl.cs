/*
 * Plays the state named m_AnimatorName on m_NuoDunAnimator when the Toggle on this object turns
 * on; turning it off plays nothing. The listener is added in Start, so a Toggle must be on the
 * same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class JingDianPinBi_AnimatorCtrl : MonoBehaviour {
    public string m_AnimatorName = string.Empty;
    public Animator m_NuoDunAnimator;

    Toggle toggle;

    // Use this for initialization
    void Start () {
        Init();
    }

    private void Init()
    {
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }

    private void ShowMoldule(bool isShow)
    {
        AnimatorPlay(m_AnimatorName,isShow);   
    }

    /// <summary>
    /// The parameter hides the field of the same name, so callers can play any state.
    /// </summary>
    public void AnimatorPlay(string m_AnimatorName,bool m_IsShow)
    {
        if (m_IsShow)
        {
            m_NuoDunAnimator.Play(m_AnimatorName);      //播放动画
        }
    }
}
