/*
 * Steps through five data pages, each shown as one m_Data object together with the Animator state
 * Data_1 to Data_5. Buttons under m_AllBtn jump straight to a page. The first two gesture
 * callbacks of the base class step forward or back with wrap-around. m_Count holds the current
 * page, from 1 to 5, for both paths.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class caiwuguanli2ban_ar_p2_wuzhongtouzijuece : BaseFingerHelper
{
    private int m_Count = 0;

    public Animator m_Ani;
    public GameObject[] m_Data;
    public GameObject m_AllBtn;

    void Awake()
    {
        AutoRotationHelper.Left();
    }

    void Start()
    {
        InitBtn();
        Init();
    }

    void Update()
    {
        MyFingerDo();
    }

    private void InitBtn()
    {
        // Children 0 to 4 of m_AllBtn must each carry a Button; child k opens page k+1.
        m_AllBtn.transform.GetChild(0).gameObject.GetComponent<Button>().onClick.AddListener(
            () =>
            {
                BtnDo(1);
            }
        );
        m_AllBtn.transform.GetChild(1).gameObject.GetComponent<Button>().onClick.AddListener(
            () =>
            {
                BtnDo(2);
            }
        );
        m_AllBtn.transform.GetChild(2).gameObject.GetComponent<Button>().onClick.AddListener(
            () =>
            {
                BtnDo(3);
            }
        );
        m_AllBtn.transform.GetChild(3).gameObject.GetComponent<Button>().onClick.AddListener(
            () =>
            {
                BtnDo(4);
            }
        );
        m_AllBtn.transform.GetChild(4).gameObject.GetComponent<Button>().onClick.AddListener(
            () =>
            {
                BtnDo(5);
            }
        );
    }

    private void BtnDo(int n_Count)
    {
        m_Ani.Play("Data_" + n_Count);
        ShowData(n_Count);
        // Storing the page lets a later gesture continue from the clicked page; e.g. after page 4,
        // Left goes to 5.
        m_Count = n_Count;
    }

    private void Init()
    {
        foreach (GameObject item in m_Data)
        {
            item.gameObject.SetActive(false);
        }
        m_Data[0].gameObject.SetActive(true);
        m_Count = 1;
        m_Ani.Play("Data_" + 1);
    }

    private void MyFingerDo()
    {
        // Only the first two callbacks do anything, and both go through DoOnce. The other five are
        // empty.
        FingerDo
        (
            () =>
            {
                DoOnce(Left);
            },
            () =>
            {
                DoOnce(Right);
            },
            () =>
            {
            },
            () =>
            {
            },
            () =>
            {
            },
            () =>
            {
            },
            () =>
            {
            }
        );
    }

    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }

    private void Left()
    {
        m_Count++;
        // Wraps forward: page 5 steps to 1.
        if (m_Count > 5)
        {
            m_Count = 1;
        }
        m_Ani.Play("Data_" + m_Count);
        ShowData(m_Count);
    }

    private void Right()
    {
        m_Count--;
        // Wraps back: page 1 drops to 0 and becomes 5.
        if (m_Count <= 0)
        {
            m_Count = 5;
        }
        m_Ani.Play("Data_" + m_Count);
        ShowData(m_Count);
    }

    private void ShowData(int m_Count)
    {
        foreach (GameObject item in m_Data)
        {
            item.gameObject.SetActive(false);
        }
        // Page numbers are 1-based and m_Data is 0-based, so page 5 shows m_Data[4]. At least five
        // entries are needed.
        m_Data[m_Count - 1].gameObject.SetActive(true);
    }
}
