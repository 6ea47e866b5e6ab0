/*
 * A button click deactivates every child of m_Music, then activates child m_Indx, leaving it as
 * the only active child.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour
{
    public GameObject m_Music;
    public int m_Indx;

    Button m_Btn;

    private void InitMusic(GameObject _Music)
    {
        if (_Music != null)
        {
            for (int i = 0; i < m_Music.transform.childCount; i++)
            {
                m_Music.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        m_Btn = GetComponent<Button>();
        m_Btn.onClick.AddListener(delegate ()
        {
            if (m_Music != null)
            {
                InitMusic(m_Music);
                // m_Indx must be below the child count of m_Music.
                m_Music.transform.GetChild(m_Indx).gameObject.SetActive(true);
            }
        }
        );
    }
}
