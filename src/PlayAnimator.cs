/*
 * Holds an Animator frozen at the start of m_AniName whenever the object is enabled, and plays the
 * clip at normal speed when this object's Button is clicked.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using WXLLibs;

public class PlayAnimator : MonoBehaviour
{
    public string m_AniName = string.Empty;
    public Animator m_Ani;
    private Button m_ThisBtn;

    void Start()
    {
        m_ThisBtn = this.gameObject.GetComponent<Button>();
        m_ThisBtn.onClick.AddListener(() =>
        {
            ReshAni();
            m_Ani.Play(m_AniName);
            m_Ani.speed = 1;
        }
        );
    }
    private void ReshAni()
    {
        // Switching to New State and updating by zero time resets the animator, so the next Play
        // starts the clip afresh.
        m_Ani.Play("New State");
        m_Ani.Update(0);
    }
    void OnEnable()
    {
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.01f, () =>
        {
            ReshAni();
            m_Ani.Play(m_AniName);
            m_Ani.speed = 0;
            Debug.Log(m_AniName);
        }));
    }
}
