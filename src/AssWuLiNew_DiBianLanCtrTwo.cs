/*
 * Runs a bottom bar with two play/pause toggles that drive mybase, plus an Animator that slides
 * the bar in and out. If a toggle's pause object is active in the hierarchy, pressing it pauses
 * mybase and shows its play object. Otherwise it starts its own play method on mybase and returns
 * the other toggle to its play look, so these handlers leave at most one pause object visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssWuLiNew_DiBianLanCtrTwo : MonoBehaviour
{
    public GameObject playOne;
    public GameObject pauseOne;

    public GameObject playTwo;
    public GameObject pauseTwo;


    private Animator m_Ani;//动画

    public Button m_PlayOne;
    public Button m_PlayTwo;

    private bool isPlayOne;
    private bool isPlayTwo;

    public Ass_TongShiDeXiangDuiXing_CtrBase mybase;

    void Awake()
    {
        // Searches this object first and then its parents, so the bar may sit under the animated
        // object.
        m_Ani = GetComponentInParent<Animator>();
    }

    void Start()
    {
        isPlayOne = true;
        isPlayTwo = true;

        iniBtn();

    }

    private void iniBtn()
    {
        m_PlayOne.onClick.AddListener(() =>
        {
            if (pauseOne.activeInHierarchy)
            {
                playOne.SetActive(true);
                pauseOne.SetActive(false);
                mybase.Pause();
            }
            else
            {
                playOne.SetActive(false);
                pauseOne.SetActive(true);
                
                mybase.Play1();
                playTwo.SetActive(true);
                pauseTwo.SetActive(false);

            }
          


        });
        m_PlayTwo.onClick.AddListener(() =>
        {
            if (pauseTwo.activeInHierarchy)
            {
                playTwo.SetActive(true);
                pauseTwo.SetActive(false);
                mybase.Pause();

            }
            else
            {
                playTwo.SetActive(false);
                pauseTwo.SetActive(true);
                
                mybase.Play2();
                playOne.SetActive(true);
                pauseOne.SetActive(false);
            }
        });
    }

    /// <summary>
    /// Click counter: odd counts play DiBianStart and even counts play Disable, so the first call
    /// opens the bar and the second closes it.
    /// </summary>
    int iss;
    public void click()//.。。。暂时命名为click
    {
        iss++;
        if (iss % 2 == 1)//点一下  打开一下  反之 关闭
        {
            if (m_Ani)
            {
                m_Ani.Play("DiBianStart");
                
            }
        }
        else if (iss % 2 == 0)
        {
            if (m_Ani)
            {
                m_Ani.Play("Disable");
                
            }
        }
        print((iss % 2 == 1) + "--" + (iss % 2 == 0));
    }

    /// <summary>
    /// Open and Close leave iss untouched, so the next click still follows its own count.
    /// </summary>
    public void Open()
    {
        if (m_Ani)
        {
            m_Ani.Play("DiBianStart");
        }
    }
    public void Close()
    {
        if (m_Ani)
        {
            m_Ani.Play("Disable");
        }
    }
}
