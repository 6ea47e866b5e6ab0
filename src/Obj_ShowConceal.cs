/*
 * A button click plays an optional audio source, waits for its clip length, then activates one
 * group of objects and deactivates the other. When m_ButtonClickAgain is set, clicks alternate
 * between that switch and its reverse; otherwise every click makes the same switch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 声像面板控制
/// </summary>
public class Obj_ShowConceal : MonoBehaviour
{
    //显示的声像
    public GameObject[] m_ObjShow;

    //隐藏的声相
    public GameObject[] m_ObjShowNot;
    /// <summary>
    /// 是否循环点击产生不同的声像Ture为创作 否则为鉴赏 鉴赏 True为控制声 False为自然声
    /// </summary>
    public bool m_ButtonClickAgain;
    /// <summary>
    /// Starts false, so the first alternating click runs ObjCtrol and the second ObjCtrolBack.
    /// </summary>
    private bool m_ButtonClickAgainCtrol;

    public AudioSource audio;

    Button btn;

    private void Start()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(
            () =>
            {
                if (m_ButtonClickAgain)
                {
                    if (m_ButtonClickAgainCtrol)
                    {
                        // The flag flips at click time, not after the wait, so quick clicks queue
                        // coroutines whose switches land in click order, each after its own wait.
                        StartCoroutine(ObjCtrolBack());
                        m_ButtonClickAgainCtrol = false;
                    }
                    else
                    {
                        StartCoroutine(ObjCtrol());
                        m_ButtonClickAgainCtrol = true;
                    }
                }
                else
                {
                    StartCoroutine(ObjCtrol());
                }
            }
        );
    }
    private IEnumerator ObjCtrol()
    {
        // With no audio source nothing is yielded, so the switch happens at once.
        if (audio)
        {
            audio.Play();
            yield return new WaitForSeconds(audio.clip.length);           
        }
        M_ObjShow(true);
        M_ObjShowNot(false);

    }

    private IEnumerator ObjCtrolBack()
    {
        if (audio)
        {
            audio.Play();
            yield return new WaitForSeconds(audio.clip.length);
        }
        M_ObjShow(false);
        M_ObjShowNot(true);

    }

    /// <summary>
    /// 开启声象
    /// </summary>
    private void M_ObjShow(bool bo)
    {
        for (int i = 0; i < m_ObjShow.Length; i++)
        {
            m_ObjShow[i].gameObject.SetActive(bo);
        }
    }

    /// <summary>
    /// 关闭声象
    /// </summary>
    /// <param name="bo"></param>
    private void M_ObjShowNot(bool bo)
    {
        for (int i = 0; i < m_ObjShowNot.Length; i++)
        {
            m_ObjShowNot[i].gameObject.SetActive(bo);
        }
    }
}
