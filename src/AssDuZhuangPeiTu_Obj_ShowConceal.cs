/*
 * When the Button on this GameObject is clicked, shows the m_ObjShow objects after an optional
 * sound finishes. Each click first hides both lists. With m_ButtonClickAgain set, clicks alternate
 * between showing and keeping the objects hidden, starting with show. Both coroutines leave
 * m_ObjShowNot hidden.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AssDuZhuangPeiTu_Obj_ShowConceal : MonoBehaviour
{
    public GameObject[] m_ObjShow;
    public GameObject[] m_ObjShowNot;
    public bool m_ButtonClickAgain;
    /// <summary>
    /// Stays false until the first toggled click, so the first click runs ObjCtrol.
    /// </summary>
    bool m_ButtonClickAgainCtrol;

    public AudioSource audio;

    void Awake()
    {

    }


    // Use this for initialization
    Button btn;
    void Start()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            M_ObjShow(false);
            M_ObjShowNot(false);
            if (m_ButtonClickAgain)
            {
                if (m_ButtonClickAgainCtrol)
                {
                    StartCoroutine(ObjCtrolBack());
                    // Flipped right after the coroutine starts, so a second click during the sound
                    // already takes the other branch.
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

        });
    }



    IEnumerator ObjCtrol()
    {
        if (audio)
        {
            audio.Play();
            // Waits the full clip length before changing visibility; a clip must be assigned.
            yield return new WaitForSeconds(audio.clip.length);

        }
        M_ObjShow(true);
        M_ObjShowNot(false);
    }


    IEnumerator ObjCtrolBack()
    {
        if (audio)
        {
            audio.Play();
            yield return new WaitForSeconds(audio.clip.length);
        }
        M_ObjShow(false);
        M_ObjShowNot(false);
    }

    void M_ObjShow(bool bo)
    {
        for (int i = 0; i < m_ObjShow.Length; i++)
        {
            m_ObjShow[i].gameObject.SetActive(bo);
        }
    }


    void M_ObjShowNot(bool bo)
    {
        for (int i = 0; i < m_ObjShowNot.Length; i++)
        {
            m_ObjShowNot[i].gameObject.SetActive(bo);

        }
    }

}
