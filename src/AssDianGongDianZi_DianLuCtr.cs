using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 电路控制器（挂在 "Canvas" 上）：按钮 SB1..SB4（AssDianGongDianZi_WhenClick）把状态写进所在回路的字典
/// （DianluChoice）和触点字典 myDic；电子流放在当前回路下，回路上的触点都闭合时才流动。
/// </summary>
public class AssDianGongDianZi_DianLuCtr : MonoBehaviour
{
    //引导：SB2、SB3 第一次按下时加一
    public int indexyinDao;
    //开关动画播完的时间
    public float time_AniOverChangePar = 1f;
    public GameObject yindao5;
    //按钮按过的标记
    public bool Sb1Click, Sb2Click, Sb3Click, Sb4Click, Sb3Click2, Sb4Click2;
    //各回路按钮的状态：按钮名 → 名字 + OPEN/CLOSE
    public Dictionary<string, string> DianLuOneShang = new Dictionary<string, string>();
    public Dictionary<string, string> DianLuOne = new Dictionary<string, string>();
    public Dictionary<string, string> DianLuTwo = new Dictionary<string, string>();
    public Dictionary<string, string> DianLuThree = new Dictionary<string, string>();
    //触点状态：按钮名 → OPEN/CLOSE
    public Dictionary<string, string> myDic = new Dictionary<string, string>();
    //回路（DianluChoice 顺序）、电子流、提示音
    public Transform[] HuiLu;
    public GameObject DianZi;
    public AudioSource DiDi;
    private int m_HuiLu;
    private AssDianGongDianZi_WhenClick[] m_Buttons;

    void Start()
    {
        // Each contact starts at rest, as the buttons' PlayAniKaiGuan writes it: normally open "OPEN", else "CLOSE".
        m_Buttons = FindObjectsOfType<AssDianGongDianZi_WhenClick>();
        foreach (var sb in m_Buttons)
        {
            myDic[sb.name] = sb.isChangKai ? "OPEN" : "CLOSE";
        }
        CheckForChangKai();
    }

    /// <summary>
    /// 电子流移到第 n 个回路下
    /// </summary>
    public void SetParent(int n)
    {
        m_HuiLu = n;
        DianZi.transform.SetParent(HuiLu[n], false);
    }

    /// <summary>
    /// 当前回路上的按钮触点都闭合时电子流动，否则停下
    /// </summary>
    public void CheckForChangKai()
    {
        DianZi.SetActive(m_Buttons.Where(sb => (int)sb.myChoice == m_HuiLu).All(sb => myDic[sb.name] == "CLOSE"));
    }

    /// <summary>
    /// 按钮再次按下：响提示音
    /// </summary>
    public void CheckDiDi()
    {
        if (DiDi)
        {
            DiDi.Play();
        }
    }

    /// <summary>
    /// 打印按钮标记（最后一个引导出现时）
    /// </summary>
    public void test()
    {
        Debug.Log("SB1-4:" + Sb1Click + "-" + Sb2Click + "-" + Sb3Click + "-" + Sb4Click + " SB3/4 2:" + Sb3Click2 + "-" + Sb4Click2 + " 引导:" + indexyinDao);
    }
}
