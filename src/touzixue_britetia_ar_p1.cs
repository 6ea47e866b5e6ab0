/*
 * Computes four rates for three input rows. Each row is a GameObject with T and PT input fields
 * and result texts under Show (1) to Show (4), and all rows share one FV field found at
 * Canvas/BG/FV. A calculate button starts ShowAll for its row. ShowAll fills the first result at
 * once and the other three after 0.5, 1 and 1.5 seconds. The reset button empties every row and
 * sets m_GuoZhai to 100.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;

public class touzixue_britetia_ar_p1 : MonoBehaviour

{
    public Button[] m_JiSuan;
    public GameObject[] m_Line;
    public Button m_ChongZhi;
    public InputField m_Demo;

    public InputField m_GuoZhai;
    public GameObject m_Tishi;

    void Awake()
    {
        Debuger.Log("投资学（torlenex）_章");
        AutoRotationHelper.Left();
    }

    void Start()
    {

        // These listeners only log text changes of m_Demo.
        m_Demo.onValueChanged.AddListener((string m) => //事件监听
        {
            Debuger.Log("sssssssss");
        });
        m_Demo.onEndEdit.AddListener((string m) => //事件监听
        {
            Debuger.Log("wwwwwwwwwwwww");

        });



        Init();
    }

    private void Init()
    {
        ChongZhiMain();
        InitBtn();
    }

    private void InitBtn()
    {
        // Button i and line i share an index; three of each are used.
        m_JiSuan[0].onClick.AddListener(() =>
        {
            StartCoroutine(ShowAll(m_Line[0]));
        }
        );
        m_JiSuan[1].onClick.AddListener(() =>
        {
            StartCoroutine(ShowAll(m_Line[1]));
        }
        );
        m_JiSuan[2].onClick.AddListener(() =>
        {
            StartCoroutine(ShowAll(m_Line[2]));
        }
        );
        m_ChongZhi.onClick.AddListener(() =>
        {
            ChongZhiMain();
        }
        );
    }

    private void ChongZhiMain()
    {
        ChongZhi(m_Line[0]);
        ChongZhi(m_Line[1]);
        ChongZhi(m_Line[2]);
        m_GuoZhai.text = 100.ToString();
    }

    /// <summary>
    /// Runs the three rows in turn, each ShowAll finishing its first frame before the next starts.
    /// The delayed results run in their own coroutines and are not waited for.
    /// </summary>
    private IEnumerator HeJi()
    {
        yield return StartCoroutine(ShowAll(m_Line[0]));
        yield return StartCoroutine(ShowAll(m_Line[1]));
        yield return StartCoroutine(ShowAll(m_Line[2]));
    }

    private void ChongZhi(GameObject m_Data)
    {
        m_Data.transform.FindChild("T").GetComponent<InputField>().text = string.Empty;
        m_Data.transform.FindChild("PT").GetComponent<InputField>().text = string.Empty;
        // The shared FV field is cleared by each of the three row resets.
        GameObject.Find("Canvas/BG/FV").GetComponent<InputField>().text = string.Empty;

        m_Data.transform.FindChild("Show (1)").FindChild("Text").GetComponent<Text>().text = string.Empty;
        m_Data.transform.FindChild("Show (2)").FindChild("Text").GetComponent<Text>().text = string.Empty;
        m_Data.transform.FindChild("Show (3)").FindChild("Text").GetComponent<Text>().text = string.Empty;
        m_Data.transform.FindChild("Show (4)").FindChild("Text").GetComponent<Text>().text = string.Empty;
    }

    private IEnumerator ShowAll(GameObject m_Data)
    {
        try
        {
            float m_T = StringFloat(m_Data.transform.FindChild("T").GetComponent<InputField>().text.ToString());
            float m_PT = StringFloat(m_Data.transform.FindChild("PT").GetComponent<InputField>().text.ToString());
            float m_FV = StringFloat(GameObject.Find("Canvas/BG/FV").GetComponent<InputField>().text.ToString());

            // Example with T = 2, PT = 100, FV = 121: the four texts become 0.21000, 0.10500,
            // 0.10000 and 0.09531.
            m_Data.transform.FindChild("Show (1)").FindChild("Text").GetComponent<Text>().text = JiSuanFuLiLv(m_T, m_PT, m_FV).ToString(GetJiWei());
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, () =>
            {
                m_Data.transform.FindChild("Show (2)").FindChild("Text").GetComponent<Text>().text = JiSuanDanLiLiLv(m_T, m_PT, m_FV).ToString(GetJiWei());
            }
            ));
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1f, () =>
            {
                m_Data.transform.FindChild("Show (3)").FindChild("Text").GetComponent<Text>().text = JiSuanFuLiLiLv(m_T, m_PT, m_FV).ToString(GetJiWei());
            }
            ));
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1.5f, () =>
            {
                m_Data.transform.FindChild("Show (4)").FindChild("Text").GetComponent<Text>().text = JiSuanLianXuFuLiLiLv(m_T, m_PT, m_FV).ToString(GetJiWei());
            }
            ));
        }
        catch (Exception)
        {
            StartCoroutine(TiShi(2f, "对不起，无法计算，请保证所有输入，均为数字！"));
            // The prompt runs in its own coroutine, and the exception is passed on after that
            // coroutine is started.
            throw;
        }
        yield return null;
    }

    private string GetJiWei()
    {
        // Format string for five decimal places, e.g. 0.105 prints as 0.10500.
        return "0.00000";
    }

    private float StringFloat(string m_Data)
    {
        return (float)Convert.ToDouble(m_Data);
    }

    private float JiSuanFuLiLv(float m_T, float m_PT, float m_FV)
    {
        Debuger.Log("收益率计算，输入的数字为" + string.Format("{0}--{1}--{2}", m_T, m_PT, m_FV));

        // FV / PT - 1, which does not depend on T: 121 / 100 - 1 = 0.21.
        float m_Temp = m_FV / m_PT - 1;
        return m_Temp;
    }

    private float JiSuanDanLiLiLv(float m_T, float m_PT, float m_FV)
    {
        Debuger.Log("单利利率计算，输入的数字为" + string.Format("{0}--{1}--{2}", m_T, m_PT, m_FV));

        // The same gain divided evenly by T: 0.21 / 2 = 0.105.
        float m_Temp = 1 / m_T * (m_FV / m_PT - 1);
        return m_Temp;
    }

    private double JiSuanFuLiLiLv(float m_T, float m_PT, float m_FV)
    {
        Debuger.Log("复利利率计算，输入的数字为" + string.Format("{0}--{1}--{2}", m_T, m_PT, m_FV));
        // (FV / PT) raised to 1/T, minus 1: 1.21^(1/2) - 1 = 0.1.
        double m_Temp = Math.Pow(m_FV / m_PT, 1 / m_T) - 1;
        return m_Temp;
    }

    private double JiSuanLianXuFuLiLiLv(float m_T, float m_PT, float m_FV)
    {
        Debuger.Log("连续复利利率计算，输入的数字为" + string.Format("{0}--{1}--{2}", m_T, m_PT, m_FV));
        // ln(FV / PT) divided by T: ln 1.21 / 2 ≈ 0.09531.
        double m_Temp = Math.Log(m_FV / m_PT);
        return 1 / m_T * m_Temp;
    }

    private IEnumerator TiShi(float m_Time, string n_Data)
    {
        // Shows the message in BG/Text for m_Time seconds, then hides the prompt again.
        if (m_Tishi.gameObject != null)
        {
            m_Tishi.gameObject.SetActive(true);
            m_Tishi.gameObject.transform.FindChild("BG/Text").GetComponent<Text>().text = n_Data;
            yield return new WaitForSeconds(m_Time);
            m_Tishi.gameObject.SetActive(false);
        }
    }
}
