/*
 * Each mouse-button release whose ray from the main camera hits any collider plays the state
 * m_AnimatorName on every animator in m_NuoDunAnimator and flips them between enabled and
 * disabled, starting with enabled. A single touch that begins only raycasts and logs what it hit.
 */
using UnityEngine;
using WXLLibs;
using UnityEngine.UI;

public class ReLiXue_ObjCtrl : MonoBehaviour
{

    public Animator[] m_NuoDunAnimator;
    bool m_Play;

    public string m_AnimatorName = string.Empty;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        MousePick();

        MobilePick();

    }

    public void AnimatorPlay(string m_AnimatorName)
    {
        // The parameter hides the field of the same name; MousePick passes the field.
        m_Play = !m_Play;
        foreach (var item in m_NuoDunAnimator)
        {
            item.Play(m_AnimatorName);
            Debuger.Log("动画状态机的名字是:" + m_AnimatorName);
            if (m_Play)
            {
                item.enabled = true;
            }
            else
            {
                item.enabled = false;
            }

        }

    }

    #region 1-1 鼠标点击播放动画
    void MousePick()
    {

        if (Input.GetMouseButtonUp(0))
        {

            Ray m_Ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit m_HitInfo;

            // Any collider counts, not only this object's.
            if (Physics.Raycast(m_Ray, out m_HitInfo))
            {
                Debug.Log(m_HitInfo.transform.name);
                AnimatorPlay(m_AnimatorName);

            }

        }
    }
    #endregion

    #region 1-2 触屏点击检测
    void MobilePick()
    {
        // Zero or two or more touches are ignored here.
        if (Input.touchCount != 1) return;
        if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            RaycastHit m_HitInfo;

            Ray m_Ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            if (Physics.Raycast(m_Ray, out m_HitInfo))
            {
                Debug.Log(m_HitInfo.transform.name);
            }
        }
    }
    #endregion
    void PlayMater()
    {

    }
}
