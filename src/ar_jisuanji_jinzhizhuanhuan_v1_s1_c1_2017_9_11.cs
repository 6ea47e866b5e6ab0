/*
 * Converts a number typed in base 2, 8, 10 or 16 into all four bases, then shows the working for
 * one chosen target base line by line. The convert button parses the input in the base picked on
 * the top toggles, accepting only values from 0 to 255. It splits the value into m_Zheng and
 * m_Xiao and schedules the four m_Show boxes with staggered delays. A side toggle works only after
 * a conversion and picks the target; SetConversionTypeState turns the base pair into a
 * ConversionType. A builder then clones template Text objects into m_GuoChengList and
 * m_GuoChengListX, and a coroutine reveals them one by one in the process panel.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENVOZALibs;

/// <summary>
/// 完成时间2017-9-11
/// 计算机的进制转换主脚本
/// </summary>
public class ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11 : MonoBehaviour
{
    /// <summary>
    /// Digit buffer. The10ChangeTo2X, The10ChangeTo8X and The10ChangeTo16X each append four
    /// fraction digits as ints, and GetResultX turns them into text and empties the buffer. Each of
    /// those calls must therefore finish with GetResultX before the next one starts, or digits from
    /// two conversions would mix.
    /// </summary>
    private List<int> m_ResultX = new List<int>();
    /// <summary>
    /// Shared by every GetResultX call, which sets its length back to zero first instead of
    /// allocating a new builder each time.
    /// </summary>
    private StringBuilder m_StringResultX = new StringBuilder();
    /// <summary>
    /// 输入框
    /// </summary>
    public InputField m_Input;
    //进制转换的方式
    public enum ConversionType { Normal,SanHeYi,SiHeYi,JieChen,YiDeDuo,N8To16,N16To8}
    //进制状态
    private enum InputState { The2, The8, The10, The16 }
    /// <summary>
    /// The source base. It starts as decimal, which is why Init disables the decimal side toggle
    /// with ShowCeBtn(2). The top toggle handlers change it, and JiSuanCtrl, ShowNumber,
    /// InitGuoChengMianBan and the process builders all branch on it.
    /// </summary>
    private InputState m_InputState = InputState.The10;
    /// <summary>
    /// The input text as typed. JiSuanCtrl stores it when the value is in range and no warning is
    /// showing, and CaculateOriginalText cuts it to four fraction digits. ShowNumber puts it
    /// unchanged in the box of the source base, so the process title, which is read from that box,
    /// is this text too. TiShi and an out-of-range value set it to empty.
    /// </summary>
    public string originalText;
    /// <summary>
    /// 显示的数字
    /// </summary>
    public Text[] m_Show = new Text[4];
    /// <summary>
    /// 顶部进制选择Toggle
    /// </summary>
    public GameObject m_DingToggle;
    /// <summary>
    /// 顶部进制类型
    /// </summary>
    public int DingNum;
    /// <summary>
    /// 侧边进制类型
    /// </summary>
    public int CeNum;
    /// <summary>
    /// 顶部进制图片
    /// </summary>
    public Sprite m_Ding1, m_Ding2;
    /// <summary>
    /// 侧边
    /// </summary>
    public GameObject m_CeToggle;
    /// <summary>
    /// ChangeDiToggle gives m_Ce2 to a side toggle that is on and m_Ce1 to the rest.
    /// ShowResultBtnCanDo gives m_Ce2 to enabled side toggles and m_Ce1 to the disabled one.
    /// </summary>
    public Sprite m_Ce1, m_Ce2;
    public GameObject[] m_GuoCheng;
    /// <summary>
    /// 实际结果
    /// </summary>
    public Text m_ShiJi;
    /// <summary>
    /// 过程的返回按钮
    /// </summary>
    public GameObject m_Back;
    /// <summary>
    /// 击中的整数
    /// </summary>
    public Text m_ZhengShu;
    /// <summary>
    /// 击中的小数
    /// </summary>
    public Text m_XiaoShu;
    /// <summary>
    /// 过程的title
    /// </summary>
    public Text m_GuoChengTitle;
    /// <summary>
    /// 过程界面的结果
    /// </summary>
    public Text m_GuoChengJieGuo;
    /// <summary>
    /// 过程过程界面打开
    /// </summary>
    public GameObject m_GuoChengTu;
    /// <summary>
    /// 过程是否可以使用
    /// </summary>
    private bool m_GuoChengCanDo;



    /// <summary>
    /// 结果
    /// </summary>
    public float Result;
    /// <summary>
    /// 富文本高亮颜色
    /// </summary>
    public string ColorId = "#FF83FA"; 
    /// <summary>
    /// 进制转换的方式
    /// </summary>
    public ConversionType m_ConversionType;
    /// <summary>
    /// The convert button; InitBtn hooks it to ShowNumber.
    /// </summary>
    public Button m_ZhuanHua;
    /// <summary>
    /// Decimal value of the last parsed input, rounded to three places when it has a fraction. It
    /// is shown in m_ShiJi and, for non-decimal sources, in the decimal box.
    /// </summary>
    private double m_InputNumber;
    /// <summary>
    /// Integer part used by GuoZheng's repeated division and by the integer halves of the binary,
    /// octal and hex boxes.
    /// </summary>
    private int m_Zheng;
    /// <summary>
    /// Fraction part rounded to four places. It stays 0 for input without a '.', and then GetDian
    /// adds no point.
    /// </summary>
    private double m_Xiao;
    private int ZhengOriginal;
    private double XiaoOriginal;
    /// <summary>
    /// 结果显示对象
    /// </summary>
    public GameObject[] m_AllResultObj;
    /// <summary>
    /// Objects switched on together by ZhengPanerlQieHuan when the input text contains a '.', and
    /// off otherwise.
    /// </summary>
    public GameObject[] GameObject;

    /// <summary>
    /// Cloned Text lines of the integer working. Every builder destroys the old entries before
    /// adding its own. The reveal coroutines skip entries that compare equal to null, which is how
    /// Unity reports a destroyed object.
    /// </summary>
    List<GameObject> m_GuoChengList = new List<GameObject>();
    /// <summary>
    /// The same for the fraction lines, which are cloned from the m_XiaoShu template instead of
    /// m_ZhengShu.
    /// </summary>
    List<GameObject> m_GuoChengListX = new List<GameObject>();
    /// <summary>
    /// 提示
    /// </summary>
    public GameObject m_TiShi;


    #region 进制之间转换

    /// <summary>
    /// Builds the digit string from m_ResultX: 0 to 9 become numerals and 10 to 15 become 'A' to
    /// 'F'; values above 15 add nothing. The buffer is then cleared. For [1, 0, 1, 0] it returns
    /// "1010", and for [10, 0, 0, 0] it returns "A000".
    /// </summary>
    private string GetResultX()
    {
        // The builder is shared across calls, so it must be emptied first or the previous result
        // would prefix the new one.
        m_StringResultX.Length = 0;
        foreach (int m in m_ResultX)
        {
            if (m >= 10)
            {
                switch (m)
                {
                    case 10:
                            m_StringResultX.Append("a".ToUpper());
                        break;
                    case 11:
                            m_StringResultX.Append("b".ToUpper());
                        break;
                    case 12:
                            m_StringResultX.Append("c".ToUpper());
                        break;
                    case 13:
                            m_StringResultX.Append("d".ToUpper());
                        break;
                    case 14:
                            m_StringResultX.Append("e".ToUpper());
                        break;
                     case 15:
                        m_StringResultX.Append("f".ToUpper());
                        break;
                    default:
                        break;
                }
            }
            else
            {
                m_StringResultX.Append(m.ToString());
            }
        }
        // Emptied here so the next The10ChangeTo...X call starts with only its own four digits.
        m_ResultX.Clear();
        return m_StringResultX.ToString();
    }

    private static Dictionary<string, int> vi;
    /// <summary>
    /// 通过控制端来设置计算机的状态
    /// </summary>
    void SetConversionTypeState()
    {
        // Maps the source base DingNum and the target base CeNum to the kind of working. Binary to
        // octal groups bits in threes (SanHeYi) and binary to hex groups them in fours (SiHeYi).
        // Octal or hex to binary expands each digit (YiDeDuo), and binary, octal or hex to decimal
        // sums positional weights (JieChen). Octal and hex convert to each other through binary.
        // Every other pair gets Normal, which is repeated division and multiplication. CeNum must
        // be set before this runs, so DingNum 16 with CeNum 8 gives N16To8.
        if (DingNum == 2)
        {
            if (CeNum == 8)
                m_ConversionType = ConversionType.SanHeYi;
            else if (CeNum == 16)
                m_ConversionType = ConversionType.SiHeYi;
            else if (CeNum == 10)
                m_ConversionType = ConversionType.JieChen;
            else
                m_ConversionType = ConversionType.Normal;
        }
        else if (DingNum == 8)
        {
            if (CeNum == 2)
                m_ConversionType = ConversionType.YiDeDuo;
            else if (CeNum == 10)
                m_ConversionType = ConversionType.JieChen;
            else if (CeNum == 16)
                m_ConversionType = ConversionType.N8To16;
            else
                m_ConversionType = ConversionType.Normal;
        }
        else if (DingNum == 16)
        {
            if (CeNum == 8)
                m_ConversionType = ConversionType.N16To8;
            else if (CeNum == 2)
                m_ConversionType = ConversionType.YiDeDuo;
            else if (CeNum == 10)
                m_ConversionType = ConversionType.JieChen;
            else
                m_ConversionType = ConversionType.Normal;
        }
        else
        {
            // A decimal source (DingNum 10) lands here, so GuoZheng and GuoXiao show the division
            // and multiplication steps for it.
            m_ConversionType = ConversionType.Normal;
        }
    }
    #endregion

    /// <summary>
    /// Called once from Init. The listener re-runs the whole conversion on every click, reading
    /// m_Input.text afresh each time.
    /// </summary>
    private void InitBtn()
    {
        m_ZhuanHua.onClick.AddListener(() =>
        {
            Debuger.Log("开始转化");
            ShowNumber();
        });
    }

    /// <summary>
    /// Cuts the fraction of originalText to its first four digits without rounding, so "101.110011"
    /// becomes "101.1100". Text without a '.', or with four or fewer fraction digits, is left as it
    /// is, and null is ignored. Four matches the number of fraction digits the other boxes show.
    /// </summary>
    private void CaculateOriginalText()
    {
        if (originalText != null)
        {
            string[] fs = originalText.Split('.');
            if (fs.Length > 1 && fs[1].Length > 4)
            {
                fs[1] = fs[1].Substring(0, 4);
                originalText = fs[0] + "." + fs[1];
            }
        }
    }
    #region 程序的多元记述
    /// <summary>
    /// Parses m_Input.text in the source base and stores the parts through SetInputNumber. It then
    /// schedules the four boxes (binary, octal, decimal, hex) through
    /// IEnumeratorHelper.WaitForDoSomeThing with delays 0, 0.5, 1 and 1.5. The lambdas read
    /// m_Zheng, m_Xiao and originalText when they run, not when they are scheduled.
    /// </summary>
    private void ShowNumber()
    {
        // JiSuanCtrl returns the decimal value as text, or "0" when it is out of range, and
        // SetInputNumber splits that text. The integer and fraction parts therefore come from the
        // decimal form, whatever the source base.
        SetInputNumber(JiSuanCtrl(m_InputState, m_Input.text));
        //动画
        m_ShiJi.text = m_InputNumber.ToString();

        // Trimmed before the callbacks run, so the source box shows at most four fraction digits.
        CaculateOriginalText();

        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0, () =>
        {
            // For any source other than binary, the binary text is built from the parts.
            // Convert.ToString gives m_Zheng, The10ChangeTo2X gives four fraction digits that then
            // go through Qu_0, and GetDian adds a point only when a fraction remains. For 10.5 the
            // fraction digits are "1000".
            if (m_InputState != InputState.The2)
            {
                string m_Xiao_2X = Qu_0(The10ChangeTo2X(m_Xiao));
                // The10ChangeTo2X empties m_ResultX through GetResultX, so calling it again here
                // for the log yields the same four digits as before.
                Debuger.Log("得到的结果依次是-" + m_Xiao + "-" + The10ChangeTo2X(m_Xiao) + "-" + m_Xiao_2X);
                m_Show[0].text = The10ChangeTo2(m_Zheng) + GetDian(m_Xiao_2X) + m_Xiao_2X;
            }
            else
            {
                // The box of the source base shows the text as typed rather than a round trip, so
                // leading zeros or lower-case hex letters stay visible.
                m_Show[0].text = originalText;
                Debuger.Log("得到的结果依次是-" + originalText);
            }
        }));
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, () =>
        {
            if (m_InputState != InputState.The8)
            {
                // Octal fraction digits: 0.5 × 8 = 4, then zeros, gives "4000".
                string m_Xiao_8X = Qu_0(The10ChangeTo8X(m_Xiao));
                Debuger.Log("得到的结果依次是-" + m_Xiao + "-" + The10ChangeTo8X(m_Xiao) + "-" + m_Xiao_8X);
                m_Show[1].text = The10ChangeTo8(m_Zheng) + GetDian(m_Xiao_8X) + m_Xiao_8X;
            }
            else
            {
                m_Show[1].text = originalText;
                Debuger.Log("得到的结果依次是-" + originalText);
            }
        }));
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, () =>
        {
            if (m_InputState != InputState.The10)
            {
                // Non-decimal sources show m_InputNumber, which is rounded to three places. Binary
                // "0.0001" is 0.0625, and Math.Round's default to-even rule shows it as 0.062.
                m_Show[2].text = m_InputNumber.ToString();
            }
            else
            {
                m_Show[2].text = originalText;
                Debuger.Log("得到的结果依次是-" + originalText);
            }
        }));
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1.5f, () =>
        {
            if (m_InputState != InputState.The16)
            {
                // Hex fraction digits: 0.5 × 16 = 8, then zeros, gives "8000".
                string m_Xiao_16X = Qu_0(The10ChangeTo16X(m_Xiao));
                Debuger.Log("得到的结果依次是-" + m_Xiao + "-" + The10ChangeTo16X(m_Xiao) + "-" + m_Xiao_16X);
                m_Show[3].text = The10ChangeTo16(m_Zheng) + GetDian(m_Xiao_16X) + m_Xiao_16X;
            }
            else
            {
                m_Show[3].text = originalText;
                Debuger.Log("得到的结果依次是-" + originalText);
            }
        }));
    }

    /// <summary>
    /// Parses _Data in the given base to a double and accepts only 0 through 255 inclusive. In
    /// range, it stores the text in originalText unless the warning is showing, and returns the
    /// value as text. Out of range, it raises the warning, clears originalText and returns "0"; in
    /// decimal, "200" returns "200" while "300" and "-1" return "0". The binary, octal and hex
    /// parsers rethrow on malformed text after raising the warning, so such input leaves by
    /// exception. Decimal parsing returns 0 instead.
    /// </summary>
    private string JiSuanCtrl(InputState _State, string _Data)
    {
        double temp = 0;
        switch (_State)
        {
            case InputState.The2:
                temp = The2ChangeTo10X(_Data);
                break;
            case InputState.The8:
                temp = The8ChangeTo10X(_Data);
                break;
            case InputState.The10:
                temp = The10ChangeTo10(_Data);
                break;
            case InputState.The16:
                temp = The16ChangeTo10X(_Data);
                break;
            default:
                break;
        }
        if (temp <= 255 && temp >= 0)
        {
            if (_Data != null)
            {
                // A bad fraction digit makes a parser raise the warning but still return a number;
                // binary "1.2" yields 1. The warning is then active, so this skip keeps that text
                // out of originalText.
                if (!m_TiShi.activeInHierarchy)
                {
                    originalText = _Data;
                    Debuger.Log("输入的数字是+=====" + originalText);
                }
            }
            return temp.ToString();
        }
        TiShi();
        originalText = string.Empty;
        return 0.ToString();
    }
    #endregion
    public void CloseGuoChengBg()
    {
        // Adds a listener to the panel's child named "Close" that hides the panel and brings back
        // m_Back, which the side toggle handlers hide when they open the panel. Init calls it
        // once; each further call would add another listener.
        m_GuoChengTu.gameObject.transform.FindChild("Close").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            m_GuoChengTu.gameObject.SetActive(false);
            m_Back.gameObject.SetActive(true);
        });
    }
    #region 对于不同的状态进行相应的计算


    #region 整合
    /// <summary>
    /// 进行相应的过程显示
    /// </summary>
    /// <param name="_Data"></param>
    private void ShowGuoCheng(int _Data)
    {
        // Builds the working lines for target base _Data through ShowGuoZhengGai, passing m_Zheng.
        // It then starts a reveal coroutine chosen by the source base: a decimal source uses
        // ShowResult, which also reveals m_AllResultObj[0] and [1], and the other sources use
        // ShowResultWithoutArrow.
        ShowGuoZhengGai(m_Zheng, _Data);

        switch (m_InputState)
        {
            case InputState.The2:
                StartCoroutine(ShowResultWithoutArrow());
                break;
            case InputState.The8:
                StartCoroutine(ShowResultWithoutArrow());
                break;
            case InputState.The10:
                StartCoroutine(ShowResult());
                break;
            case InputState.The16:
                StartCoroutine(ShowResultWithoutArrow());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reveals the working in half-second steps: each integer line, then m_AllResultObj[0], each
    /// fraction line, m_AllResultObj[1], and last m_AllResultObj[2]. Destroyed lines compare equal
    /// to null and are skipped without a wait. GuoChengShow has to run first so the three result
    /// objects start hidden.
    /// </summary>
    IEnumerator ShowResult()
    {
        yield return new WaitForSeconds(0.5f);
        foreach (GameObject item in m_GuoChengList)
        {
            if (item != null)
            {
                item.gameObject.SetActive(true);
                yield return new WaitForSeconds(0.5f);
            }
        }
        yield return new WaitForSeconds(0.5f);
        m_AllResultObj[0].gameObject.SetActive(true);
        foreach (GameObject item in m_GuoChengListX)
        {
            if (item != null)
            {
                item.gameObject.SetActive(true);
                yield return new WaitForSeconds(0.5f);
            }
        }
        yield return new WaitForSeconds(0.5f);
        m_AllResultObj[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        m_AllResultObj[2].gameObject.SetActive(true);
    }
    /// <summary>
    /// The same reveal with no pauses between the groups and without m_AllResultObj[0] and [1];
    /// only m_AllResultObj[2] appears at the end.
    /// </summary>
    IEnumerator ShowResultWithoutArrow()
    {
        yield return new WaitForSeconds(0.5f);
        foreach (GameObject item in m_GuoChengList)
        {
            if (item != null)
            {
                item.gameObject.SetActive(true);
                yield return new WaitForSeconds(0.5f);
            }
        }

        foreach (GameObject item in m_GuoChengListX)
        {
            if (item != null)
            {
                item.gameObject.SetActive(true);
                yield return new WaitForSeconds(0.5f);
            }
        }
        m_AllResultObj[2].gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the three result objects so that the reveal coroutines can show them again in order.
    /// </summary>
    void InitGuoChengpanel()
    {

        m_AllResultObj[0].gameObject.SetActive(false);
        m_AllResultObj[1].gameObject.SetActive(false);
        m_AllResultObj[2].gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets every object in the GameObject array active or inactive; GuoChengShow passes whether
    /// the input has a '.'.
    /// </summary>
    void ZhengPanerlQieHuan(bool _IsOn)
    {
        foreach (GameObject item in GameObject)
        {
            item.gameObject.SetActive(_IsOn);
        }
    }

    /// <summary>
    /// Opens the process panel and resets the result objects. The fraction-related objects are
    /// switched on only when m_Input.text contains a '.'.
    /// </summary>
    void GuoChengShow()
    {
        m_GuoChengTu.gameObject.SetActive(true);
        InitGuoChengpanel();
        if (m_Input.text.Contains("."))
            ZhengPanerlQieHuan(true);
        else
            ZhengPanerlQieHuan(false);
    }

    /// <summary>
    /// Parses the input again so m_Zheng and m_Xiao match the current text, then takes the title
    /// from the box of the source base, with indices 0 to 3 for bases 2, 8, 10 and 16. After a
    /// conversion in the same base, that box holds the input as typed, and the builders read their
    /// digits from this title, so it must be set before ShowGuoZhengGai. The result line is cleared
    /// here and written later by ShowResult(int, int), or by N16To8 and N8To16.
    /// </summary>
    void InitGuoChengMianBan()
    {
        SetInputNumber(JiSuanCtrl(m_InputState, m_Input.text));
        switch (m_InputState)
        {
            case InputState.The2:
                m_GuoChengTitle.text = m_Show[0].text;
                break;
            case InputState.The8:
                m_GuoChengTitle.text = m_Show[1].text;
                break;
            case InputState.The10:
                m_GuoChengTitle.text = m_Show[2].text;
                break;
            case InputState.The16:
                m_GuoChengTitle.text = m_Show[3].text;
                break;
            default:
                break;
        }
        m_GuoChengJieGuo.text = string.Empty;
    }

    /// <summary>
    /// Clones the template, places the clone beside it under the same parent and sets its text.
    /// Assigning transform.parent keeps the world scale, so the local scale is put back to 1. The
    /// font shrinks with text length: under 35 characters it is 25, under 40 it is 23 and under 44
    /// it is 21. Longer or null text keeps the template's size, and a 38-character line gets 23.
    /// Callers add the clone to a list so the next build can destroy it.
    /// </summary>
    GameObject CreateText(GameObject _Text, string _Data)
    {
        GameObject go = Instantiate(_Text).gameObject;
        go.transform.parent = _Text.gameObject.transform.parent;
        go.gameObject.GetComponent<Text>().rectTransform.localScale = new Vector3(1, 1, 1);
        go.gameObject.GetComponent<Text>().text = _Data;
        if (_Data != null)
        {
            if (_Data.Length < 35)
            {
                go.gameObject.GetComponent<Text>().fontSize = 25;
            }
            else if (_Data.Length < 40)
            {
                go.gameObject.GetComponent<Text>().fontSize = 23;
            }
            else if (_Data.Length < 44)
            {
                go.gameObject.GetComponent<Text>().fontSize = 21;
            }
        }
        return go;
    }

    private void ShowGuoZhengGai(int _JinZhi, int _Data)
    {
        // Picks the builder from m_ConversionType and, where needed, the source base. _Data is the
        // target base, used only by the Normal branch. The other builders read
        // m_GuoChengTitle.text, so their digits come from the text shown in the source box.
        switch (m_ConversionType)
        {
            case ConversionType.Normal:
                GuoZheng(m_Zheng, _Data);
                GuoXiao(m_Xiao, _Data);
                Debuger.Log("进入normal方法");
                break;
            case ConversionType.SanHeYi:
                GetNum3(m_GuoChengTitle.text);
                break;
            case ConversionType.SiHeYi:
                GetNum4(m_GuoChengTitle.text);
                break;
            // Binary, octal and hex titles are expanded by positional weights; a decimal source
            // builds nothing here.
            case ConversionType.JieChen:
                switch (m_InputState)
                {
                    case InputState.The2:
                        WeiShuChenFa(m_GuoChengTitle.text, 2);
                        break;
                    case InputState.The8:
                        WeiShuChenFa(m_GuoChengTitle.text, 8);
                        break;
                    case InputState.The10:
                        break;
                    case InputState.The16:
                        WeiShuChenFa(m_GuoChengTitle.text, 16);
                        break;
                    default:
                        break;
                }
                break;
            case ConversionType.N16To8:
                N16To8(m_GuoChengTitle.text);
                break;
            case ConversionType.N8To16:
                N8To16(m_GuoChengTitle.text);
                break;
            // Only octal and hex sources are expanded digit by digit: EightToTwo writes three bits
            // per digit and OneToFour2 writes four.
            case ConversionType.YiDeDuo:
                switch (m_InputState)
                {
                    case InputState.The2:
                        break;
                    case InputState.The8:
                        EightToTwo(m_GuoChengTitle.text);
                        break;
                    case InputState.The10:
                        break;
                    case InputState.The16:
                        OneToFour2(m_GuoChengTitle.text);
                        break;
                    default:
                        break;
                }
                Debuger.Log("进入一对多方法");
                break;
            default:
                break;
        }
        switch (m_InputState)
        {
            case InputState.The2:
                StartCoroutine(ShowResultWithoutArrow());
                break;
            case InputState.The8:
                StartCoroutine(ShowResultWithoutArrow());
                break;
            case InputState.The10:
                StartCoroutine(ShowResult());
                break;
            case InputState.The16:
                StartCoroutine(ShowResultWithoutArrow());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Repeatedly divides the integer by the target base, one line per step with quotient and
    /// remainder; remainders of 10 to 15 are shown as letters. For 10 in base 2 the lines are
    /// "10÷2=5......0", "5÷2=2......1", "2÷2=1......0" and "1÷2=0......1", and the remainders read
    /// upwards give 1010. The loop runs at least once, so 0 gives the single line "0÷2=0......0".
    /// _JinZhi must not be 0.
    /// </summary>
    private void GuoZheng(int _Data, int _JinZhi)
    {
        int m_TempNum = 0;
        int DeOriginalValue = _Data;
        int m_TempZhengNum = _Data;
        #region 临时变量汇总
        int m_YuShu = 0;
        string m_GuoChengShi = string.Empty;
        #endregion
        if (m_GuoChengList != null)
            foreach (GameObject item in m_GuoChengList)
            {
                Destroy(item);
            }
        // Old lines are destroyed and the list is emptied before the new steps are added.
        m_GuoChengList.Clear();
        while (true)
        {
            m_TempNum++;
            DeOriginalValue = m_TempZhengNum;
            m_TempZhengNum = DeOriginalValue / _JinZhi;
            m_YuShu = DeOriginalValue % _JinZhi;
            m_GuoChengShi = DeOriginalValue + "÷" + _JinZhi + "=" + m_TempZhengNum + "......" + The16To10ZiMu(m_YuShu + "");
            Debuger.Log(m_GuoChengShi);
            m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, m_GuoChengShi));
            // Stops once the quotient reaches 0; the last division is still shown.
            if (m_TempZhengNum <= 0)

                break;
        }
    }

    #region 四元语
    /// <summary>
    /// 二进制转十六进制
    /// </summary>
    public void GetNum4(string ErJinZhiNum)
    {
        // Turns a binary title into hex working. The integer part is cut into 4-bit groups from
        // the right, with the leftmost group padded with zeros, and each line shows a group and
        // its hex digit. The fraction, at most four digits from the title, is padded on the right
        // to four bits and shown as one line. "101010.1" gives "0010......2", "1010......A" and
        // "1000 B = 8 H". The title must be plain binary, or Convert.ToInt32 with base 2 throws.
        if (m_GuoChengList != null)
            for (int i = 0; i < m_GuoChengList.Count; i++)
            {
                Destroy(m_GuoChengList[i]);
            }
        if (m_GuoChengListX != null)
            for (int i = 0; i < m_GuoChengListX.Count; i++)
            {
                Destroy(m_GuoChengListX[i]);
            }
        string[] fs = null;
        int baituo = 0;
        fs = ErJinZhiNum.Split('.');

        for (int i = 0; i < fs.Length; i++)
        {
            Debuger.Log("得到的数字是" + i + "__" + fs[i]);
        }

        if (fs[0] != null)
        {
            #region 整数部分
            if (fs[0].Length > 4)
            {
                string touNum = string.Empty;
                for (int i = 0; i < fs[0].Length / 4; i++)
                {
                    // baituo is the number of leading zeros that make the length a multiple of
                    // four: 6 digits give 2 and 8 give 0. The loop recomputes the same value on
                    // each pass, and for 5 to 8 digits the head is the first 4 - baituo digits.
                    baituo = (4 - fs[0].Length % 4 == 4) ? 0 : (4 - (fs[0].Length % 4));
                    Debuger.Log("补足的尾数是" + baituo);
                    Debuger.Log(fs[0].Substring(0, 4));
                    touNum = string.Empty;
                    for (int j = 0; j < baituo; j++)
                    {
                        touNum += "0";
                    }
                    touNum += fs[0].Substring(0, 4 - baituo);
                    Debuger.Log("头部尾数devalue是" + touNum);
                }
                string mm = touNum + "......" + string.Format("{0:X}", System.Convert.ToInt32(touNum, 2));
                Debuger.Log("112311是" + mm);
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                // The head leaves (Length - 1) / 4 full groups: one for 5 to 8 digits, two for 9.
                for (int i = 0; i < (fs[0].Length - 1) / 4; i++)
                {
                    // Each later group starts after the head at 4 - baituo and steps by four. For
                    // "101010" the one group is Substring(2, 4), "1010".
                    string zhengshu = fs[0].Substring(4 - baituo + 4 * i, 4);
                    mm = zhengshu + "......" + string.Format("{0:X}", System.Convert.ToInt32(zhengshu, 2));
                    Debuger.Log("112311是" + mm);
                    m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                }
            }
            else
            {
                #region
                string touWei = string.Empty;
                // A title of at most four digits is padded on the left to one group, so "101"
                // becomes "0101", which is 5. An empty integer part, as in ".1", pads to "0000".
                for (int i = 0; i < 4 - fs[0].Length; i++)
                {
                    touWei += "0";
                }
                touWei += fs[0].Substring(0, fs[0].Length);
                Debuger.Log("头部尾数devalue是" + touWei);
                string go = touWei + "......" + string.Format("{0:X}", System.Convert.ToInt32(touWei, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, go));
                #endregion
            }
            Debuger.Log("头部1234543是" + fs[0].Length);
            #endregion
        }
        #region 小数部分
        // "101." has an empty fraction and builds no fraction line.
        if (fs.Length > 1 && (fs[1]).Length > 0)
        {
            #region 逻辑部分
            string xiaoshu = string.Empty;
            string tempXiaoAll = null;
            Debuger.Log("小数是" + fs[1].Substring(0, fs[1].Length));
            xiaoshu += fs[1].Substring(0, fs[1].Length);
            Debuger.Log("小数是" + xiaoshu);

            // "1" becomes "1000", which is 8, and "11" becomes "1100", which is C.
            for (int i = 0; i < (4 - fs[1].Length); i++)
            {
                xiaoshu += "0";
            }

            tempXiaoAll = string.Format("{0:X}", System.Convert.ToInt32(xiaoshu, 2));
            Debuger.Log("小数是" + xiaoshu);
            string gg = xiaoshu + " B = " + tempXiaoAll + " H";
            m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
            #endregion
        }
        #endregion

    }
    #endregion
    /// <summary>
    /// The same grouping in threes, from a binary title to octal. A 3-bit group is 0 to 7, where
    /// hex and octal digits agree, so {0:X} yields the octal digit. Integers above six digits get a
    /// padded head plus (Length - 1) / 3 groups, four to six digits get a head and one group, and
    /// three or fewer get one padded group. "11111111" (255) gives 011, 111 and 111, which is 377.
    /// </summary>
    public void GetNum3(string ErJinZhiNum)
    {
        if (m_GuoChengList != null)
            for (int i = 0; i < m_GuoChengList.Count; i++)
            {
                Destroy(m_GuoChengList[i]);
            }
        if (m_GuoChengListX != null)
            for (int i = 0; i < m_GuoChengListX.Count; i++)
            {
                Destroy(m_GuoChengListX[i]);
            }
        string[] fs = null;
        int baituo = 0;
        fs = ErJinZhiNum.Split('.');

        for (int i = 0; i < fs.Length; i++)
        {
            Debuger.Log("得到的数字是" + i + "__" + fs[i]);
        }

        if (fs[0] != null)
        {
            if (fs[0].Length > 6)
            {
                string touNum = string.Empty;
                // Leading zeros needed to reach a multiple of three: 8 digits give 1 and 7 give 2.
                baituo = (3 - fs[0].Length % 3 == 3) ? 0 : (3 - (fs[0].Length % 3));
                Debuger.Log("补足11的尾数是" + baituo);
                touNum = string.Empty;
                for (int j = 0; j < baituo; j++)
                {
                    touNum += "0";
                }
                touNum += fs[0].Substring(0, 3 - baituo);
                Debuger.Log("补全尾数后的结果是" + touNum);


                string mm = touNum + "......" + string.Format("{0:X}", System.Convert.ToInt32(touNum, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));

                // Groups start just after the head, at offset 3 - baituo, and step by three; the head
                // leaves (Length - 1) / 3 full groups (two for 7 to 9 digits).
                for (int i = 0; i < (fs[0].Length - 1) / 3; i++)
                {
                    mm = fs[0].Substring(3 + 3 * i - baituo, 3) + "......" + string.Format("{0:X}", System.Convert.ToInt32(fs[0].Substring(3 + 3 * i - baituo, 3), 2));
                    m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                    Debuger.Log("第" + i + 1 + "个填入的数字是=" + mm);
                }
            }
            else if (fs[0].Length > 3)
            {
                // Four to six digits give a head and one group at 3 - baituo. "1010" has baituo 2,
                // head "001" (1) and group "010" (2), so 10 is 12 in octal.
                string touNum = string.Empty;
                for (int i = 0; i < fs[0].Length / 3; i++)
                {
                    baituo = (3 - fs[0].Length % 3 == 3) ? 0 : (3 - (fs[0].Length % 3));
                    Debuger.Log("补足22的尾数是" + baituo);
                    Debuger.Log(fs[0].Substring(0, 3));
                    touNum = string.Empty;
                    for (int j = 0; j < baituo; j++)
                    {
                        touNum += "0";
                    }
                    touNum += fs[0].Substring(0, 3 - baituo);
                    Debuger.Log("头部尾数devalue是" + touNum);
                }
                Debuger.Log("1111是" + touNum);
                string mm = touNum + "......" + string.Format("{0:X}", System.Convert.ToInt32(touNum, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                Debuger.Log("1112是" + fs[0].Substring(3 - baituo, 3));
                mm = fs[0].Substring(3 - baituo, 3) + "......" + string.Format("{0:X}", System.Convert.ToInt32(fs[0].Substring(3 - baituo, 3), 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));

            }
            else
            {
                string touWei = string.Empty;
                for (int i = 0; i < 3 - fs[0].Length; i++)
                {
                    touWei += "0";
                }
                touWei += fs[0].Substring(0, fs[0].Length);
                Debuger.Log("头部尾数devalue是" + touWei);
                string mm = touWei + "......" + string.Format("{0:X}", System.Convert.ToInt32(touWei, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                #endregion
            }

        }

        #region 小数部分
        // Unlike GetNum4, a trailing '.' with an empty fraction still builds the line "000 B = 0
        // O".
        if (fs.Length > 1)
        {
            if (fs[1].Length < 4)
            {
                string xiaoshu = string.Empty;
                string tempXiaoAll = null;
                Debuger.Log("小数是" + fs[1].Substring(0, fs[1].Length));
                xiaoshu += fs[1].Substring(0, fs[1].Length);
                Debuger.Log("小数是" + xiaoshu);
                // A fraction of up to three digits is padded to three bits; "1" becomes "100",
                // which is 4.
                for (int i = 0; i < (3 - fs[1].Length); i++)
                {
                    xiaoshu += "0";
                }
                // A character other than 0 or 1 makes Convert.ToInt32 throw. The catch logs and
                // rethrows, so the exception passes up through ShowGuoZhengGai to the side toggle
                // handler.
                try
                {
                    int value_ = Convert.ToInt32(xiaoshu.Trim(), 2);//二进制转化为10进制

                    tempXiaoAll = Convert.ToString(value_, 8);//10进制转为8进制
                }
                catch (Exception)
                {
                    Debuger.Log("二进数转换为十进制转换失败了");
                    throw;
                }
                Debuger.Log("转换的方法的结果是" + xiaoshu + "--" + tempXiaoAll);
                string gg = xiaoshu + " B = " + tempXiaoAll + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
            }
            else
            {
                // A fraction of four digits (the title keeps at most four) is split into its first
                // three bits and the rest padded on the right: "1011" gives "101" and "100", 5 and 4.
                string xiaoshu = fs[1].Substring(0, 3);
                string xiaoshu2 = fs[1].Substring(3).PadRight(3, '0');
                Debuger.Log("小数是__" + xiaoshu + "__" + xiaoshu2);
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, xiaoshu + " B = " + Convert.ToString(Convert.ToInt32(xiaoshu, 2), 8) + " O"));
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, xiaoshu2 + " B = " + Convert.ToString(Convert.ToInt32(xiaoshu2, 2), 8) + " O"));
            }
        }
        #endregion
    }
    //一对四的应用
    public void OneToFour2(string Num)
    {
        // Expands each digit of the title to four bits through GetTwo, one line per digit, then
        // joins the bits for the integer and fraction summaries. "FF.8" gives "F H = 1111 B"
        // twice, "整数部分 = 11111111", "8 H = 1000 B" and "小数部分 = 1000". Digit lines get text only
        // for octal and hex sources, and other states pass null to CreateText. ShowGuoZhengGai
        // calls it only for a hex source.
        Debuger.Log("进入16-2");
        #region
        if (m_GuoChengList != null)
            for (int i = 0; i < m_GuoChengList.Count; i++)
            {
                Destroy(m_GuoChengList[i]);
            }
        if (m_GuoChengListX != null)
            for (int i = 0; i < m_GuoChengListX.Count; i++)
            {
                Destroy(m_GuoChengListX[i]);
            }

        #endregion

        string[] fs = Num.Split('.');

        for (int i = 0; i < fs.Length; i++)
        {
            Debuger.Log("得到的数字是" + i + "__" + fs[i]);
        }
        #region 整数一对四
        if (fs[0] != null)
        {
            // One padded group per integer digit. Four slots cover the two hex digits of any value
            // up to 255; an index of four or more would throw.
            string[] NumList = new string[4];


            for (int i = 0; i < fs[0].Length; i++)
            {
                string jieguoshi = GetTwo(fs[0].Substring(i, 1));
                if (jieguoshi != null)
                    jieguoshi = jieguoshi.ToString().PadLeft(4, '0');
                string nums = null;
                switch (m_InputState)
                {
                    case InputState.The2:
                        break;
                    case InputState.The8:
                        nums = fs[0].Substring(i, 1) + " O  =  " + jieguoshi + " B";
                        break;
                    case InputState.The10:
                        break;
                    case InputState.The16:
                        nums = fs[0].Substring(i, 1) + " H  =  " + jieguoshi + " B";
                        break;
                    default:
                        break;
                }
                NumList[i] = jieguoshi;

                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, nums));
            }
            // The join skips empty slots. Adding a string to null gives that string, so NumAll
            // needs no starting value.
            if (NumList.Length > 0)
            {
                string results = null;
                string NumAll = null;
                for (int j = 0; j < NumList.Length; j++)
                {
                    if (NumList[j] != null)
                        NumAll += NumList[j].ToString().PadLeft(4, '0');
                }
                results = "整数部分 = " + NumAll;

                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, results));
            }
        }
        #endregion

        #region 小数部分

        // Each fraction digit also becomes four bits, joined without trimming, so "8" stays
        // "1000".
        if (fs.Length > 1 && fs[1] != null)
        {
            string jieguo = null;
            string jieguoshi = null;
            string jieguoSum = null;
            string zifu = null;
            string tempJieGuoOpen = null;

            for (int j = 0; j < fs[1].Length; j++)
            {
                string str = fs[1].Substring(j, 1);
                zifu = GetTwo(str);
                Debuger.Log("长度为212+-" + zifu);
                if (zifu != null)
                    zifu = zifu.ToString().PadLeft(4, '0');
                jieguoshi = zifu;
                jieguoSum += zifu;
                string nums = null;
                switch (m_InputState)
                {
                    case InputState.The2:
                        break;
                    case InputState.The8:
                        nums = fs[1].Substring(j, 1) + " O  =  " + zifu + " B";
                        break;
                    case InputState.The10:
                        break;
                    case InputState.The16:
                        nums = fs[1].Substring(j, 1) + " H  =  " + zifu + " B";
                        break;
                    default:
                        break;
                }
                if (nums != null)
                {
                    m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, nums));
                }
                Debuger.Log("jieguoshi+" + zifu);
            }
            jieguo = "小数部分 = " + jieguoSum;
            m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, jieguo));
        }
        #endregion
    }

    //一对1的应用
    /// <summary>
    /// 八进制转换为二进制
    /// </summary>
    public void EightToTwo(string Num)
    {
        // The same digit-by-digit expansion for an octal title, but with three bits per digit. The
        // integer summary passes through QuTop0 so its leading zeros are coloured with ColorId.
        // "12.4" gives "1 O = 001 B" and "2 O = 010 B", then an integer summary 001010 with "00"
        // highlighted, then "4 O = 100 B" and the fraction summary "100".
        if (m_GuoChengList != null)
            for (int i = 0; i < m_GuoChengList.Count; i++)
            {
                Destroy(m_GuoChengList[i]);
            }
        if (m_GuoChengListX != null)
            for (int i = 0; i < m_GuoChengListX.Count; i++)
            {
                Destroy(m_GuoChengListX[i]);
            }
        string[] fs = Num.Split('.');

        for (int i = 0; i < fs.Length; i++)
        {
            Debuger.Log("得到的数字是" + i + "__" + fs[i]);
        }

        if (fs[0] != null)
        {
            // Four slots; an octal value up to 255 has at most three integer digits (377).
            string[] NumList = new string[4];

            for (int i = 0; i < fs[0].Length; i++)
            {
                // One octal digit to three bits: "4" gives "100" and "1" gives "1", padded to
                // "001".
                string jieguoshi = Convert.ToString(int.Parse(fs[0].Substring(i, 1)), 2);
                if (jieguoshi != null)
                    jieguoshi = jieguoshi.ToString().PadLeft(3, '0');
                string nums = null;
                switch (m_InputState)
                {
                    case InputState.The2:
                        break;
                    case InputState.The8:
                        nums = fs[0].Substring(i, 1) + " O  =  " + jieguoshi + " B";
                        break;
                    case InputState.The10:
                        break;
                    case InputState.The16:
                        nums = fs[0].Substring(i, 1) + " H  =  " + jieguoshi + " B";
                        break;
                    default:
                        break;
                }
                NumList[i] = jieguoshi;

                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, nums));
            }
            if (NumList.Length > 0)
            {
                string results = null;
                string NumAll = null;
                for (int j = 0; j < NumList.Length; j++)
                {
                    if (NumList[j] != null)
                        NumAll += NumList[j].ToString().PadLeft(3, '0');
                }
                // Leading zeros from padding the first digit, such as the "00" in 001010, are kept
                // but wrapped in colour tags.
                NumAll = QuTop0(NumAll);
                results = "整数部分 = " + NumAll;

                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, results));
            }
        }

        #region 小数部分
        if (fs.Length > 1 && fs[1] != null)
        {
            string jieguo = null;
            string jieguoshi = null;
            string jieguoSum = null;
            string zifu = null;
            string tempJieGuoOpen = null;

            for (int j = 0; j < fs[1].Length; j++)
            {
                Debuger.Log("长度为212+" + fs[1].Length);
                zifu = Convert.ToString(int.Parse(fs[1].Substring(j, 1)), 2);
                if (zifu != null)
                    zifu = zifu.ToString().PadLeft(3, '0');
                jieguoshi = zifu;
                jieguoSum += zifu;
                string nums = null;
                switch (m_InputState)
                {
                    case InputState.The2:
                        break;
                    case InputState.The8:
                        nums = fs[1].Substring(j, 1) + " O  =  " + zifu + " B";
                        break;
                    case InputState.The10:
                        break;
                    case InputState.The16:
                        nums = fs[1].Substring(j, 1) + " H  =  " + zifu + " B";
                        break;
                    default:
                        break;
                }
                if (nums != null)
                {
                    m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, nums));
                    tempJieGuoOpen += nums;
                }
            }
            tempJieGuoOpen = "小数部分 = " + jieguoSum;
            m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, tempJieGuoOpen));
        }
        #endregion
    }
    /// <summary>
    /// 十六进制转换为八进制
    /// </summary>
    /// <param name="Num16"></param>
    public void N16To8(string Num16)
    {
        #region
        // Converts a hex title to octal in two stages. First, each hex digit becomes four bits,
        // listed one per line, while tempAll collects the whole binary number with its point. Then
        // leading zeros are stripped and the bits are regrouped in threes from the point: integer
        // groups leftwards, fraction groups rightwards padded with zeros. It writes the result
        // line itself. "FF" gives 1111 1111, then 011, 111, 111, rendered as "FF H =377 O".
        string tempSum2 = null;
        string tempSum8 = null;
        string tempSum8x = null;
        #endregion

        string[] fs16;
        string tempAll = null;
        if (m_GuoChengList != null)
            for (int i = 0; i < m_GuoChengList.Count; i++)
            {
                Destroy(m_GuoChengList[i]);
            }
        if (m_GuoChengListX != null)
            for (int i = 0; i < m_GuoChengListX.Count; i++)
            {
                Destroy(m_GuoChengListX[i]);
            }
        fs16 = Num16.Split('.');

        for (int i = 0; i < fs16.Length; i++)
        {
            Debuger.Log("16进制得到的数字是" + i + "__" + fs16[i]);
        }
        //16转2
        if (fs16[0] != null)
        {
            // Four slots; a hex value up to 255 has at most two integer digits.
            string[] NumList = new string[4];


            for (int i = 0; i < fs16[0].Length; i++)
            {
                string jieguoshi = GetTwo(fs16[0].Substring(i, 1));
                if (jieguoshi != null)
                    jieguoshi = jieguoshi.ToString().PadLeft(4, '0');
                // tempAll collects the same padded bits as the listed lines, so it starts with up
                // to three padding zeros.
                tempAll += jieguoshi;
                string nums = null;
                nums = fs16[0].Substring(i, 1) + " H  =  " + jieguoshi + " B";
                NumList[i] = jieguoshi;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, nums));
            }
            if (NumList.Length > 0)
            {
                string results = null;
                string NumAll = null;
                for (int j = 0; j < NumList.Length; j++)
                {
                    if (NumList[j] != null)
                        NumAll += NumList[j].ToString().PadLeft(4, '0');
                }
                // A single character is kept as it is; longer strings lose their leading zeros, so
                // "00001111" from "0F" is listed as 1111.
                if (NumAll.Length > 1)
                {
                    NumAll = QuTop02(NumAll);
                }
                results = "二进制整数部分 = " + NumAll;
                //临时计算过程
                print("二进制整数部分 = " + NumAll);
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, results));
            }
        }
        if (fs16.Length > 1 && fs16[1] != null)
        {
            string jieguo = null;
            string jieguoshi = null;
            string jieguoSum = null;
            string zifu = null;


            // The point goes into tempAll even when the fraction is empty, so "F." later splits
            // into an empty fraction part.
            tempAll += ".";

            for (int j = 0; j < fs16[1].Length; j++)
            {
                string str = fs16[1].Substring(j, 1);
                zifu = GetTwo(str);
                Debuger.Log("长度为212+-" + zifu);
                if (zifu != null)
                    zifu = zifu.ToString().PadLeft(4, '0');
                jieguoshi = zifu;
                jieguoSum += zifu;
                tempAll += zifu;
                string nums = null;

                nums = fs16[1].Substring(j, 1) + " H  =  " + zifu + " B";
                print(nums + "11");
                if (nums != null)
                {
                    m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, nums));
                }


            }
        }




        // Strips leading zeros from the joined bits. For "0.8", "0000.1000" becomes ".1000", which
        // leaves an empty integer part that the grouping pads to "000", giving 0.
        tempAll = QuTop02(tempAll);
        Debuger.Log("二进制的数字的最终结果是=" + tempAll);


        string[] fs;
        int baituo = 0;
        fs = tempAll.Split('.');

        for (int i = 0; i < fs.Length; i++)
        {
            Debuger.Log("得到的数字是" + i + "__" + fs[i]);
        }

        // Only when the binary string has a point, which happens only when the title had one.
        if (fs.Length > 1)
        {
            // The binary fraction is capped at 18 bits, the longest the last branch below is written
            // for; four hex digits give 16.
            if (fs[1].Length > 18)
                fs[1] = fs[1].Substring(0, 18);
            string results = "二进制小数部分 = " + fs[1];
            m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, results));
        }

        if (fs[0] != null)
        {
            string tempZhengShuAll = null;
            // Seven or eight bits get a padded head and Length / 3 groups at offsets 3 - baituo
            // and 6 - baituo. For 11111111, baituo is 1 and the groups are 011, 111 and 111. The
            // shorter branches follow GetNum3, and every octal digit is also appended to
            // tempZhengShuAll.
            if (fs[0].Length > 6)
            {
                string touNum = string.Empty;
                baituo = (3 - fs[0].Length % 3 == 3) ? 0 : (3 - (fs[0].Length % 3));
                Debuger.Log("补足11的尾数是" + baituo);
                touNum = string.Empty;
                for (int j = 0; j < baituo; j++)
                {
                    touNum += "0";
                }
                touNum += fs[0].Substring(0, 3 - baituo);
                Debuger.Log("补全尾数后的结果是" + touNum);


                string mm = touNum + " = " + string.Format("{0:X}", System.Convert.ToInt32(touNum, 2));
                tempZhengShuAll += string.Format("{0:X}", System.Convert.ToInt32(touNum, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));

                for (int i = 0; i < fs[0].Length / 3; i++)
                {
                    mm = fs[0].Substring(3 + 3 * i - baituo, 3) + " = " + string.Format("{0:X}", System.Convert.ToInt32(fs[0].Substring(3 + 3 * i - baituo, 3), 2));
                    m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                    tempZhengShuAll += string.Format("{0:X}", System.Convert.ToInt32(fs[0].Substring(3 + 3 * i - baituo, 3), 2));
                    Debuger.Log("第" + i + 1 + "个填入的数字是=" + mm);
                }
            }
            else if (fs[0].Length > 3)
            {
                string touNum = string.Empty;
                for (int i = 0; i < fs[0].Length / 3; i++)
                {
                    baituo = (3 - fs[0].Length % 3 == 3) ? 0 : (3 - (fs[0].Length % 3));
                    Debuger.Log("补足22的尾数是" + baituo);
                    Debuger.Log(fs[0].Substring(0, 3));
                    touNum = string.Empty;
                    for (int j = 0; j < baituo; j++)
                    {
                        touNum += "0";
                    }
                    touNum += fs[0].Substring(0, 3 - baituo);
                    Debuger.Log("头部尾数devalue是" + touNum);
                }
                Debuger.Log("1111是" + touNum);
                string mm = touNum + " = " + string.Format("{0:X}", System.Convert.ToInt32(touNum, 2));
                tempZhengShuAll += string.Format("{0:X}", System.Convert.ToInt32(touNum, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                Debuger.Log("1112是" + fs[0].Substring(3 - baituo, 3));
                mm = fs[0].Substring(3 - baituo, 3) + " = " + string.Format("{0:X}", System.Convert.ToInt32(fs[0].Substring(3 - baituo, 3), 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                tempZhengShuAll += string.Format("{0:X}", System.Convert.ToInt32(fs[0].Substring(3 - baituo, 3), 2));
            }
            else
            {
                string touWei = string.Empty;
                for (int i = 0; i < 3 - fs[0].Length; i++)
                {
                    touWei += "0";
                }
                touWei += fs[0].Substring(0, fs[0].Length);
                Debuger.Log("头部尾数devalue是" + touWei);
                string mm = touWei + " = " + string.Format("{0:X}", System.Convert.ToInt32(touWei, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                tempZhengShuAll += string.Format("{0:X}", System.Convert.ToInt32(touWei, 2));
            }
            // Leading zeros of the octal integer are wrapped in colour tags. A lone "0" becomes a
            // fully highlighted 0, which the check after the fraction replaces with a plain 0.
            tempZhengShuAll = QuTop0(tempZhengShuAll);

            string gg = "八进制整数部分 = " + tempZhengShuAll;

            tempSum8 = tempZhengShuAll;
            m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, gg));
        }
        #region 小数部分
        #region 逻辑部分
        if (fs.Length > 1)
        {
            // tempSum8x holds the point, so the result line has one exactly when the title did.
            tempSum8x = ".";
            // A fraction of up to three bits (none for "F.") is padded on the right to three.
            if (fs[1].Length < 4)
            {
                string xiaoshu = string.Empty;
                string tempXiaoAll = null;
                Debuger.Log("小数是" + fs[1].Substring(0, fs[1].Length));
                xiaoshu += fs[1].Substring(0, fs[1].Length);
                Debuger.Log("小数是" + xiaoshu);
                for (int i = 0; i < (3 - fs[1].Length); i++)
                {
                    xiaoshu += "0";
                }
                try
                {
                    int value_ = Convert.ToInt32(xiaoshu.Trim(), 2);//二进制转化为10进制

                    tempXiaoAll = Convert.ToString(value_, 8);//10进制转为8进制
                }
                catch (Exception)
                {
                    Debuger.Log("二进数转换为十进制转换失败了");
                    throw;
                }
                tempSum2 += tempXiaoAll;
                Debuger.Log("转换的方法的结果是" + xiaoshu + "--" + tempXiaoAll);
                string gg = xiaoshu + " B = " + tempXiaoAll + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
            }
            else if (fs[1].Length < 7)
            {
                string xiaoshu1 = string.Empty;
                string tempXiaoAll1 = null;
                string xiaoshu2 = string.Empty;
                string tempXiaoAll2 = null;

                Debuger.Log("小数444是__" + xiaoshu1 + "__" + xiaoshu2 + "__");
                xiaoshu1 += fs[1].Substring(0, 3);
                xiaoshu2 = fs[1].Substring(3, fs[1].Length - 3);
                for (int i = 0; i < (6 - fs[1].Length); i++)
                {
                    xiaoshu2 += "0";
                }
                Debuger.Log("小数444是__" + xiaoshu1 + "__" + fs[1].Substring(1, 3));
                try
                {
                    int value_ = Convert.ToInt32(xiaoshu1.Trim(), 2);//二进制转化为10进制
                    int value_1 = Convert.ToInt32(xiaoshu2.Trim(), 2);//二进制转化为10进制
                    tempXiaoAll1 = Convert.ToString(value_, 8);//10进制转为8进制
                    tempXiaoAll2 = Convert.ToString(value_1, 8);//10进制转为8进制
                }
                catch (Exception)
                {
                    Debuger.Log("二进数转换为十进制转换失败了");
                    throw;
                }
                tempSum2 = tempXiaoAll1 + tempXiaoAll2;
                string gg = xiaoshu1 + " B = " + tempXiaoAll1 + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                gg = xiaoshu2 + " B = " + tempXiaoAll2 + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
            }
            else if (fs[1].Length < 10)
            {
                // Seven to nine bits form two full groups and a third padded on the right.
                string xiaoshu1 = string.Empty;
                string tempXiaoAll1 = null;
                string xiaoshu2 = string.Empty;
                string tempXiaoAll2 = null;
                string xiaoshu3 = string.Empty;
                string tempXiaoAll3 = null;
                Debuger.Log("小数444是" + fs[1].Substring(0, fs[1].Length));
                xiaoshu1 += fs[1].Substring(0, 3);
                xiaoshu2 = fs[1].Substring(3, 3);
                xiaoshu3 = fs[1].Substring(6, fs[1].Length - 6);
                for (int i = 0; i < (9 - fs[1].Length); i++)
                {
                    xiaoshu3 += "0";
                    Debuger.Log("小是" + xiaoshu3 + "__");
                }
                Debuger.Log("小数444是__" + xiaoshu1 + "__" + xiaoshu2 + "__" + xiaoshu3 + "__");
                try
                {
                    int value_ = Convert.ToInt32(xiaoshu1, 2);
                    int value_1 = Convert.ToInt32(xiaoshu2, 2);
                    int value_2 = Convert.ToInt32(xiaoshu3, 2);
                    tempXiaoAll1 = Convert.ToString(value_, 8);
                    tempXiaoAll2 = Convert.ToString(value_1, 8);
                    tempXiaoAll3 = Convert.ToString(value_2, 8);
                }
                catch (Exception)
                {
                    Debuger.Log("二进数转换为十进制转换失败了");
                    throw;
                }
                tempSum2 = tempXiaoAll1 + tempXiaoAll2 + tempXiaoAll3;
                string gg = xiaoshu1 + " B = " + tempXiaoAll1 + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                gg = xiaoshu2 + " B = " + tempXiaoAll2 + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                gg = xiaoshu3 + " B = " + tempXiaoAll3 + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
            }
            else if (fs[1].Length < 19)
            {
                // Ten to eighteen bits form four groups. The fourth takes whatever bits remain, up
                // to three, and is padded when there are fewer than twelve bits.
                string xiaoshu1 = string.Empty;
                string tempXiaoAll1 = null;
                string xiaoshu2 = string.Empty;
                string tempXiaoAll2 = null;
                string xiaoshu3 = string.Empty;
                string tempXiaoAll3 = null;
                string xiaoshu4 = string.Empty;
                string tempXiaoAll4 = null;
                Debuger.Log("小数444是" + fs[1].Substring(0, fs[1].Length));
                xiaoshu1 += fs[1].Substring(0, 3);
                xiaoshu2 = fs[1].Substring(3, 3);
                xiaoshu3 = fs[1].Substring(6, 3);
                xiaoshu4 = fs[1].Substring(9, Math.Min(3, fs[1].Length - 9));
                for (int i = 0; i < (12 - fs[1].Length); i++)
                {
                    xiaoshu4 += "0";
                    Debuger.Log("小是" + xiaoshu3 + "__");
                }
                Debuger.Log("小数444是__" + xiaoshu1 + "__" + xiaoshu2 + "__" + xiaoshu3 + "__" + xiaoshu4);
                try
                {
                    int value_ = Convert.ToInt32(xiaoshu1, 2);
                    int value_1 = Convert.ToInt32(xiaoshu2, 2);
                    int value_2 = Convert.ToInt32(xiaoshu3, 2);
                    int value_3 = Convert.ToInt32(xiaoshu4, 2);
                    tempXiaoAll1 = Convert.ToString(value_, 8);
                    tempXiaoAll2 = Convert.ToString(value_1, 8);
                    tempXiaoAll3 = Convert.ToString(value_2, 8);
                    tempXiaoAll4 = Convert.ToString(value_3, 8);
                }
                catch (Exception)
                {
                    Debuger.Log("二进数转换为十进制转换失败了");
                    throw;
                }
                tempSum2 = tempXiaoAll1 + tempXiaoAll2 + tempXiaoAll3 + tempXiaoAll4;
                string gg = xiaoshu1 + " B = " + tempXiaoAll1 + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                gg = xiaoshu2 + " B = " + tempXiaoAll2 + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                gg = xiaoshu3 + " B = " + tempXiaoAll3 + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                gg = xiaoshu4 + " B = " + tempXiaoAll4 + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                // Bits past the fourth group go on in threes, the last padded on the right.
                for (int i = 12; i < fs[1].Length; i += 3)
                {
                    string xiaoshu5 = fs[1].Substring(i, Math.Min(3, fs[1].Length - i)).PadRight(3, '0');
                    string tempXiaoAll5 = Convert.ToString(Convert.ToInt32(xiaoshu5, 2), 8);
                    tempSum2 += tempXiaoAll5;
                    m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, xiaoshu5 + " B = " + tempXiaoAll5 + " O"));
                }
            }
            // The fraction summary is skipped when the fraction is empty, but the result line
            // still gets its point.
            if (fs[1].Length > 0)
            {
                string tempjieguo222 = tempSum2;

                tempjieguo222 = "八进制小数部分 = " + tempjieguo222;
                Debuger.Log("八进制小数部分 " + tempjieguo222);
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, tempjieguo222));
            }
            // The result line: title, octal integer with its colour tags, point and octal
            // fraction. For "0.8" this would put a highlighted 0 after the '=', so the check below
            // rewrites it as "0.8 H = 0.40 O".
            m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + tempSum8 + tempSum8x + tempSum2 + " O";

            if (tempSum8 == "<color=" + ColorId + ">0</color>" ||
                tempSum8 == "<color=" + ColorId + ">00</color>" ||
                tempSum8 == "<color=" + ColorId + ">000</color>" ||
                tempSum8 == "<color=" + ColorId + ">000</color>")
                m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H = 0" + tempSum8x + tempSum2 + " O";
        }
        else
        {
            // Without a point, the result shows the integer only; "FF" renders as "FF H =377 O".
            m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + tempSum8 + " O";
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// 八进制转换为十六进制
    /// </summary>
    /// <param name="Num8"></param>
    public void N8To16(string Num8)
    {
        #region
        // Converts an octal title to hex the same way: three bits per octal digit, leading zeros
        // stripped, then groups of four from the point. "12.4" gives 001 010 . 100, which becomes
        // "1010.100". The integer "1010" is one group, A, and the fraction "100" padded to "1000"
        // is 8, so the line renders as "12.4 O =A.8 H".
        string tempSum2 = null;
        string tempSum16 = null;
        string tempSum16x = null;

        #endregion
        string[] fs;
        string tempAll = null;
        if (m_GuoChengList != null)
            for (int i = 0; i < m_GuoChengList.Count; i++)
            {
                Destroy(m_GuoChengList[i]);
            }
        if (m_GuoChengListX != null)
            for (int i = 0; i < m_GuoChengListX.Count; i++)
            {
                Destroy(m_GuoChengListX[i]);
            }
        fs = Num8.Split('.');

        for (int i = 0; i < fs.Length; i++)
        {
            Debuger.Log("得到的数字是" + i + "__" + fs[i]);
        }
        //8转2
        if (fs[0] != null)
        {
            // Four slots; octal integers up to 377 have three digits.
            string[] NumList = new string[4];

            for (int i = 0; i < fs[0].Length; i++)
            {
                string jieguoshi = Convert.ToString(int.Parse(fs[0].Substring(i, 1)), 2);
                if (jieguoshi != null)
                    jieguoshi = jieguoshi.ToString().PadLeft(3, '0');
                // The same padded bits go into tempAll, with the point and fraction bits added
                // below.
                tempAll += jieguoshi;
                string nums = null;
                nums = fs[0].Substring(i, 1) + " O  =  " + jieguoshi + " B";
                NumList[i] = jieguoshi;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, nums));
            }
            if (NumList.Length > 0)
            {
                string results = null;
                string NumAll = null;
                for (int j = 0; j < NumList.Length; j++)
                {
                    if (NumList[j] != null)
                        NumAll += NumList[j].ToString().PadLeft(3, '0');
                }
                // A single character is kept as it is; longer strings lose their leading zeros, so
                // "001010" is listed as 1010.
                if (NumAll.Length > 1)
                {
                    print("ssaaww  " + NumAll.Length);
                    NumAll = QuTop02(NumAll);
                }
                results = "二进制整数部分 = " + NumAll;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, results));
            }
        }
        if (fs.Length > 1 && fs[1] != null)
        {
            string jieguo = null;
            string jieguoshi = null;
            string jieguoSum = null;
            string zifu = null;

            tempAll += ".";
            for (int j = 0; j < fs[1].Length; j++)
            {
                Debuger.Log("长度为212+" + fs[1].Length);
                zifu = Convert.ToString(int.Parse(fs[1].Substring(j, 1)), 2);
                if (zifu != null)
                    zifu = zifu.ToString().PadLeft(3, '0');
                tempAll += zifu;
                jieguoshi = zifu;
                jieguoSum += zifu;
                string nums = null;
                nums = fs[1].Substring(j, 1) + " O  =  " + zifu + " B";
                if (nums != null)
                {
                    m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, nums));
                    jieguo += nums;
                }
            }

            jieguoSum = "二进制小数部分 = " + jieguoSum;
            m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, jieguoSum));
        }
        tempAll = QuTop02(tempAll);
        Debuger.Log("二进制的数字的最终结果是=" + tempAll);


        string[] fs16;
        int baituo = 0;
        // Regrouping starts from the stripped binary string; an all-zero integer part such as
        // "000.100" leaves an empty first element here.
        fs16 = tempAll.Split('.');

        for (int i = 0; i < fs16.Length; i++)
        {
            Debuger.Log("得到的数字是" + i + "__" + fs16[i]);
        }

        if (fs16[0] != null)
        {
            string tempZhengShuAll = null;
            // Above eight bits, the integer gets a head padded to four bits and groups at 4 -
            // baituo and 8 - baituo. Five to eight bits get a head and one group: "101010" gives
            // "0010" (2) and "1010" (A), so 42 is 2A. Four or fewer bits form one group padded on
            // the left.
            if (fs16[0].Length > 8)
            {
                string touNum = string.Empty;
                //从最高位开始补足四位

                for (int i = 0; i < (12 - fs16[0].Length); i++)
                {
                    baituo = (4 - fs16[0].Length % 4 == 4) ? 0 : (4 - (fs16[0].Length % 4));
                    touNum = string.Empty;
                    for (int j = 0; j < baituo; j++)
                    {
                        touNum += "0";
                    }
                    touNum += fs16[0].Substring(0, 4 - baituo);
                    Debuger.Log("头部尾数devalue是" + touNum);
                }
                Debuger.Log("1111是" + touNum);
                string mm = touNum + " = " + string.Format("{0:X}", System.Convert.ToInt32(touNum, 2));
                tempZhengShuAll += string.Format("{0:X}", System.Convert.ToInt32(touNum, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                Debuger.Log("1112是" + fs16[0].Substring(4 - baituo, 4));
                string zhengshu = fs16[0].Substring(4 - baituo, 4);

                Debuger.Log("11123是" + string.Format("{0:X}", System.Convert.ToInt32(zhengshu, 2)));
                mm = zhengshu + " = " + string.Format("{0:X}", System.Convert.ToInt32(zhengshu, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                tempZhengShuAll += string.Format("{0:X}", System.Convert.ToInt32(zhengshu, 2));
                zhengshu = fs16[0].Substring(8 - baituo, 4);
                Debuger.Log("11124是" + string.Format("{0:X}", System.Convert.ToInt32(zhengshu, 2)));
                mm = zhengshu + " = " + string.Format("{0:X}", System.Convert.ToInt32(zhengshu, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                tempZhengShuAll += string.Format("{0:X}", System.Convert.ToInt32(zhengshu, 2));
            }
            else if (fs16[0].Length > 4)
            {
                string touNum = string.Empty;
                //从最高位开始补足四位

                for (int i = 0; i < fs16[0].Length / 4; i++)
                {
                    baituo = (4 - fs16[0].Length % 4 == 4) ? 0 : (4 - (fs16[0].Length % 4));
                    touNum = string.Empty;
                    for (int j = 0; j < baituo; j++)
                    {
                        touNum += "0";
                    }
                    touNum += fs16[0].Substring(0, 4 - baituo);
                    Debuger.Log("头部尾数devalue是" + touNum);
                }
                Debuger.Log("1111是" + touNum);
                string mm = touNum + " = " + string.Format("{0:X}", System.Convert.ToInt32(touNum, 2));
                tempZhengShuAll += string.Format("{0:X}", System.Convert.ToInt32(touNum, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                Debuger.Log("1112是" + fs16[0].Substring(4 - baituo, 4));
                string zhengshu = fs16[0].Substring(4 - baituo, 4);

                Debuger.Log("11123是" + string.Format("{0:X}", System.Convert.ToInt32(zhengshu, 2)));
                mm = zhengshu + " = " + string.Format("{0:X}", System.Convert.ToInt32(zhengshu, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                tempZhengShuAll += string.Format("{0:X}", System.Convert.ToInt32(zhengshu, 2));
            }
            else
            {
                string touWei = string.Empty;
                for (int i = 0; i < 4 - fs16[0].Length; i++)
                {
                    touWei += "0";
                }
                touWei += fs16[0].Substring(0, fs16[0].Length);
                Debuger.Log("头部尾数devalue是" + touWei);
                string mm = touWei + " = " + string.Format("{0:X}", System.Convert.ToInt32(touWei, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, mm));
                tempZhengShuAll += string.Format("{0:X}", System.Convert.ToInt32(touWei, 2));
            }
            // Leading zeros are wrapped in colour tags. A lone "0" becomes a highlighted 0, which
            // the check after the fraction replaces with a plain 0.
            tempZhengShuAll = QuTop0(tempZhengShuAll);
            string gg = "十六进制整数部分 = " + tempZhengShuAll;

            tempSum16 = tempZhengShuAll;
            m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, gg));
        }
        #region 小数部分
        if (fs16.Length > 1)
        {
            tempSum16x = ".";
            string tempjieguo222 = null;
            #region 逻辑部分
            // Fraction bits: up to four become one hex digit after right padding, five to eight
            // become two, and nine to twelve become three. A four-digit octal fraction gives at
            // most twelve bits, and "100" pads to "1000", which is 8.
            if (fs16[1].Length < 5)
            {
                string xiaoshu = string.Empty;
                string tempXiaoAll = null;
                Debuger.Log("小数是" + fs16[1].Substring(0, fs16[1].Length));
                xiaoshu += fs16[1].Substring(0, fs16[1].Length);
                Debuger.Log("小数是" + xiaoshu);
                for (int i = 0; i < (4 - fs16[1].Length); i++)
                {
                    xiaoshu += "0";
                }
                tempXiaoAll = string.Format("{0:X}", System.Convert.ToInt32(xiaoshu, 2));
                Debuger.Log("小数是" + xiaoshu);
                string gg = xiaoshu + " B = " + tempXiaoAll + " H";
                tempjieguo222 += tempXiaoAll;
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
            }
            else if (fs16[1].Length < 9)
            {
                string xiaoshu = string.Empty;
                string tempXiaoAll = null;
                string xiaoshu1 = string.Empty;
                string tempXiaoAll1 = null;
                Debuger.Log("小数是" + fs16[1].Substring(0, fs16[1].Length));
                xiaoshu += fs16[1].Substring(0, 4);
                xiaoshu1 += fs16[1].Substring(4, fs16[1].Length - 4);
                Debuger.Log("小数是" + xiaoshu + "_" + xiaoshu1);
                for (int i = 0; i < (8 - fs16[1].Length); i++)
                {
                    xiaoshu1 += "0";
                }
                tempXiaoAll = string.Format("{0:X}", System.Convert.ToInt32(xiaoshu, 2));
                tempXiaoAll1 = string.Format("{0:X}", System.Convert.ToInt32(xiaoshu1, 2));
                Debuger.Log("小数是" + tempXiaoAll + "_" + tempXiaoAll1);
                string gg = xiaoshu + " B = " + tempXiaoAll + " H";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                gg = xiaoshu1 + " B = " + tempXiaoAll1 + " H";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                tempjieguo222 += tempXiaoAll;
                tempjieguo222 += tempXiaoAll1;
            }
            else if (fs16[1].Length < 13)
            {
                string xiaoshu = string.Empty;
                string tempXiaoAll = null;
                string xiaoshu1 = string.Empty;
                string tempXiaoAll1 = null;
                string xiaoshu2 = string.Empty;
                string tempXiaoAll2 = null;
                Debuger.Log("小数是" + fs16[1].Substring(0, fs16[1].Length));
                xiaoshu += fs16[1].Substring(0, 4);
                xiaoshu1 += fs16[1].Substring(4, 4);
                xiaoshu2 += fs16[1].Substring(8, fs16[1].Length - 8);
                Debuger.Log("小数是" + xiaoshu + "_" + xiaoshu1);
                for (int i = 0; i < (12 - fs16[1].Length); i++)
                {
                    xiaoshu2 += "0";
                }
                tempXiaoAll = string.Format("{0:X}", System.Convert.ToInt32(xiaoshu, 2));
                tempXiaoAll1 = string.Format("{0:X}", System.Convert.ToInt32(xiaoshu1, 2));
                tempXiaoAll2 = string.Format("{0:X}", System.Convert.ToInt32(xiaoshu2, 2));
                Debuger.Log("小数是" + tempXiaoAll + "_" + tempXiaoAll1);
                string gg = xiaoshu + " B = " + tempXiaoAll + " H";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                gg = xiaoshu1 + " B = " + tempXiaoAll1 + " H";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                gg = xiaoshu2 + " B = " + tempXiaoAll2 + " H";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, gg));
                tempjieguo222 += tempXiaoAll;
                tempjieguo222 += tempXiaoAll1;
                tempjieguo222 += tempXiaoAll2;
            }
            string results = null;
            results = "十六进制小数部分 = " + tempjieguo222;
            tempSum2 = tempjieguo222;

            m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, results));
            #endregion
            // Octal "0.4" reaches this point with a highlighted 0 as its hex integer, so the check
            // below writes "0.4 O = 0.8 H".
            m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + tempSum16 + tempSum16x + tempSum2 + " H";
            if (tempSum16 == "<color=" + ColorId + ">0</color>" ||
                tempSum16 == "<color=" + ColorId + ">00</color>" ||
                tempSum16 == "<color=" + ColorId + ">000</color>" ||
                tempSum16 == "<color=" + ColorId + ">000</color>")
                m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O = 0" + tempSum16x + tempSum2 + " H";
        }
        else
        {
            m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + tempSum16 + " H";
        }

        #endregion
    }


    /// <summary>
    /// 带有阶乘的过程——方便所有的进制转换
    /// </summary>
    public void WeiShuChenFa(string Num, int jinzhi)
    {
        // Expands the title, read in base jinzhi, into decimal by positional weights. An integer
        // digit d at position i from the left is multiplied by jinzhi to the power Length - i - 1,
        // one line per digit, and a final line adds the products. A fraction digit at position i
        // gets the power -(i + 1) and is shown rounded to four places. Binary "101.11" gives
        // "1×2²=4", "0×2¹=0", "1×2⁰=1", "4+0+1 = 5", then "1×2⁻¹ = 0.5", "1×2⁻² = 0.25",
        // "0.5+0.25=0.75". Hex letters become 10 to 15.
        Debuger.Log("进入阶乘方法");
        if (m_GuoChengList != null)
            for (int i = 0; i < m_GuoChengList.Count; i++)
            {
                Destroy(m_GuoChengList[i]);
            }
        if (m_GuoChengListX != null)
            for (int i = 0; i < m_GuoChengListX.Count; i++)
            {
                Destroy(m_GuoChengListX[i]);
            }


        string[] fs = Num.Split('.');

        for (int i = 0; i < fs.Length; i++)
        {
            Debuger.Log("得到的数字是" + i + "__" + fs[i]);
        }


        if (fs[0] != null)
        {
            // One product per integer digit, in order, so the summary line can list them joined by
            // '+'.
            List<int> m_MyNum = new List<int>();
            m_MyNum.Clear();
            int jieguoInt = 0;

            for (int i = 0; i < fs[0].Length; i++)
            {


                m_MyNum.Add(0);
                int n = 0;
                int szInt = GetTwoInt(fs[0].Substring(i, 1));
                int sz = GetTwoInt(fs[0].Substring(i, 1));
                n = fs[0].Length - i - 1;
                // The power is built by repeated multiplication: the first digit of hex "FF" gives
                // 15 × 16 = 240, shown as "15×16¹=240".
                for (int j = 0; j < fs[0].Length - i - 1; j++)
                    sz *= jinzhi;
                jieguoInt += sz;
                m_MyNum[i] = sz;
                string nums = null;
                nums = szInt + "×" + jinzhi + ShangBiao(n) + "=" + sz;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, nums));
                Debuger.Log("整数数字是" + i + "__");
            }

            string str = null;
            for (int i = 0; i < m_MyNum.Count; i++)
            {
                if (i == m_MyNum.Count - 1)
                {
                    str += m_MyNum[i].ToString();
                    Debuger.Log("haha是-" + i + "__" + (m_MyNum.Count - 1) + "__" + str + "__" + m_MyNum[i]);
                }
                else if (i < m_MyNum.Count - 1)
                {
                    str = str + m_MyNum[i].ToString() + "+";
                    Debuger.Log("hehe是-" + i + "__" + (m_MyNum.Count - 1) + "__" + str + "__" + m_MyNum[i]);
                }
            }
            if (jinzhi == 2)
            {
                str = str + " = " + jieguoInt;
            }
            else
            {
                str = str + " = " + jieguoInt;
            }
            Debuger.Log("带加号的结果是----" + str);
            m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, str));
        }


        #region 小数部分
        // An empty fraction, as in "101.", builds only the summary line "=0".
        if (fs.Length > 1 && fs[1] != null)
        {
            double jieguoDouble = 0;
            List<double> m_MyNum = new List<double>();
            m_MyNum.Clear();
            for (int i = 0; i < fs[1].Length; i++)
            {
                double sz = GetTwoDouble(fs[1].Substring(i, 1));
                double szdouble = GetTwoDouble(fs[1].Substring(i, 1));
                int n = 0;



                // Dividing i + 1 times gives digit / jinzhi^(i+1); an 8 in the first hex place is
                // 0.5.
                for (int j = 0; j < i + 1; j++)
                {
                    sz /= jinzhi;
                }
                n = (-(i)) - 1;
                jieguoDouble += sz;
                string nums;
                if (sz != 0)
                    nums = szdouble + "×" + jinzhi + ShangBiao(n) + " = " + (float)System.Math.Round(sz, 4);
                else
                    nums = szdouble + "×" + jinzhi + ShangBiao(n) + " = " + sz;
                // The summary lists the rounded terms, while the total after '=' is the unrounded
                // sum rounded once.
                m_MyNum.Add(System.Math.Round(sz, 4));


                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, nums));
                Debuger.Log("小数数字是" + i + "__");
            }

            string str = null;
            for (int i = 0; i < m_MyNum.Count; i++)
            {
                if (i == m_MyNum.Count - 1)
                {
                    str += m_MyNum[i];
                }
                else
                {
                    str = str + m_MyNum[i] + "+";
                }
            }
            str = str + "=" + (float)System.Math.Round(jieguoDouble, 4);
            m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, str));
        }
        #endregion
    }
    #endregion

    #region 正数计算
    /// <summary>
    /// Converts the fraction to the target base by repeated multiplication, one line per step
    /// showing the product's new fraction and, after the dots, the digit. For 0.625 in base 2 the
    /// lines are "0.625*2=0.25......1", "0.25*2=0.5......0" and "0.5*2=0......1". It stops when the
    /// fraction is 0, and the digits read downwards give .101. In base 16 the same value gives
    /// "0.625*16=0......A". At most seven lines are added, so 0.1 in base 2 ends there, and a zero
    /// fraction still gets "0*2=0......0".
    /// </summary>
    private void GuoXiao(double _Data, int _JinZhi)
    {
        int m_TempNum = 0;
        double DeOriginalValue = _Data;
        double m_TempZhengNum = _Data;
        #region 临时变量汇总
        int m_YuShu = 0;
        string m_GuoChengShi = string.Empty;
        #endregion
        if (m_GuoChengListX != null)
            foreach (GameObject itemx in m_GuoChengListX)
            {
                Destroy(itemx);
            }
        m_GuoChengListX.Clear();
        while (true)
        {
            m_TempNum++;

            DeOriginalValue = m_TempZhengNum;

            // The running fraction is shortened with SiSheWuRu before each multiplication, so
            // floating-point noise in the last places does not appear in the lines.
            DeOriginalValue = SiSheWuRu(DeOriginalValue);

            // DoubleChange rounds the product to seven places, so a noisy 0.99999999 becomes 1
            // before the digit is taken.
            m_TempZhengNum = DoubleChange(DeOriginalValue * _JinZhi);
            m_TempZhengNum = DoubleChange(m_TempZhengNum);
            m_YuShu = (int)m_TempZhengNum;

            m_TempZhengNum = m_TempZhengNum - m_YuShu;

            m_TempZhengNum = SiSheWuRu(m_TempZhengNum);
            m_GuoChengShi = DeOriginalValue + "*" + _JinZhi + "=" + m_TempZhengNum + "......" + The16To10ZiMu(m_YuShu + "");
            Debuger.Log(m_GuoChengShi);
            if (m_TempNum < 8)
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, m_GuoChengShi));
            else
                break;
            if (m_TempZhengNum <= 0)
                break;
        }
    }

    /// <summary>
    /// Shortens a number whose default text form has more than five fraction digits. It keeps the
    /// first six, then checks the sixth, fifth, fourth, third and second digit in that order, and
    /// cuts just before the first '0' found; with no '0' among them, all six stay. 0.2500001
    /// becomes 0.25, 100.12345678 becomes 100.123456, and 0.1203456 becomes 0.12. Zero, integers
    /// and numbers with five or fewer fraction digits come back unchanged.
    /// </summary>
    public double SiSheWuRu(double num)
    {
        if (num != 0)
        {
            string[] fs = num.ToString().Split('.');
            if (fs.Length > 1)
            {
                if (fs[1].Length > 5)
                {
                    fs[1] = fs[1].Substring(0, 6);
                    if (fs[1].Substring(5, 1) == "0")
                    {
                        fs[1] = fs[1].Substring(0, 5);
                    }
                    else if (fs[1].Substring(4, 1) == "0")
                    {
                        fs[1] = fs[1].Substring(0, 4);
                    }
                    else if (fs[1].Substring(3, 1) == "0")
                    {
                        fs[1] = fs[1].Substring(0, 3);
                    }
                    else if (fs[1].Substring(2, 1) == "0")
                    {
                        fs[1] = fs[1].Substring(0, 2);
                    }
                    else if (fs[1].Substring(1, 1) == "0")
                    {
                        fs[1] = fs[1].Substring(0, 1);
                    }
                    fs[1] = "0." + fs[1];
                    Debug.Log("1112223" + fs[0] + "___" + fs[1] + "___" + (double.Parse(fs[0]) + double.Parse(fs[1])));
                    return (double.Parse(fs[0]) + double.Parse(fs[1]));
                }
                else
                {
                    Debug.Log("11122234567-" + num);
                    return num;
                }
            }
            else
            {
                Debug.Log("1112223345-" + num);
                return num;
            }
        }
        else
        {
            Debug.Log("1112223456-" + num);
            return num;
        }
    }
    #endregion

    #region 计算机和人类的进制计算 1001=9
    #region 2进制转换为十进制
    /// <summary>
    /// Convert.ToInt32 with base 2. On a parse failure it raises the warning and rethrows, so
    /// callers see the exception.
    /// </summary>
    private int The2ChangeTo10(string _Data)
    {
        try
        {
            int m_Temp = 0;
            m_Temp = System.Convert.ToInt32(_Data, 2);
            Debuger.Log("二进制转10：" + m_Temp);
            return m_Temp;
        }
        catch (Exception)
        {
            Debuger.Log("输入有误请重新输入");
            TiShi();

            throw;
        }
    }

    /// <summary>
    /// The integer part goes through The2ChangeTo10, and each fraction digit k, counted from 1,
    /// adds 1/2^k when it is 1; "101.11" gives 5.75. A digit above 1 raises the warning and drops
    /// the whole fraction, so "1.12" gives 1. A non-digit makes int.Parse throw, and the catch
    /// rethrows after the warning.
    /// </summary>
    private double The2ChangeTo10X(string _Data)
    {
        try
        {
            if (_Data.Contains("."))
            {
                string[] FS = _Data.Split('.');
                int m_Temp = 0;
                double TempX = 0;
                char[] CtoArray = FS[1].ToCharArray();
                foreach (char item in CtoArray)
                {
                    m_Temp += 1;
                    if (int.Parse(item.ToString()) > 1)
                    {
                        TiShi();
                        TempX = 0;
                        break;
                    }
                    else
                    {
                        if (int.Parse(item.ToString()) == 1)
                            TempX += (1 / (System.Math.Pow(2, m_Temp)));
                    }
                }
                double ReuslutX = The2ChangeTo10(FS[0]) + TempX;
                Debuger.Log("二进制小数转10：" + ReuslutX);
                return ReuslutX;
            }
            else
            {
                return The2ChangeTo10(_Data);
            }

        }
        catch (Exception)
        {
            Debuger.Log("输入有误请重新输入");
            TiShi();
            throw;
        }
    }
    #endregion

    #region 8进制转换为十进制
    /// <summary>
    /// Convert.ToInt32 with base 8, raising the warning and rethrowing on failure.
    /// </summary>
    private int The8ChangeTo10(string _Data)
    {
        try
        {
            int m_Temp = 0;
            m_Temp = System.Convert.ToInt32(_Data, 8);
            Debuger.Log("八进制转10：" + m_Temp);
            return m_Temp;
        }
        catch (Exception)
        {
            Debuger.Log("输入有误请重新输入");
            TiShi();
            throw;
        }

    }
    /// <summary>
    /// Each fraction digit k adds digit / 8^k, so "12.4" gives 10 + 4/8 = 10.5. A fraction digit of
    /// 8 or 9 raises the warning and drops the fraction.
    /// </summary>
    private double The8ChangeTo10X(string _Data)
    {
        try
        {
            if (_Data.Contains("."))
            {
                string[] FS = _Data.Split('.');
                int m_Temp = 0;
                double TempX = 0;
                char[] CtoArray = FS[1].ToCharArray();
                foreach (char item in CtoArray)
                {
                    m_Temp += 1;
                    if (int.Parse(item.ToString()) > 7)
                    {
                        TiShi();
                        TempX = 0;
                        break;
                    }
                    else
                    {
                        int itemInt = int.Parse(item.ToString());
                        double m = System.Math.Pow(8, m_Temp);
                        TempX += itemInt / m;
                        Debuger.Log(itemInt + "--" + m + "--" + TempX);
                    }
                }
                double ReuslutX = The8ChangeTo10(FS[0]) + TempX;
                Debuger.Log("8进制小数转10：" + ReuslutX);
                return ReuslutX;
            }
            else
            {
                return The8ChangeTo10(_Data);
            }

        }
        catch (Exception)
        {
            Debuger.Log("输入有误请重新输入");
            TiShi();
            throw;
        }
    }
    #endregion

    #region 10进制转换为十进制(为了计算方便定义一个转换值)
    /// <summary>
    /// Unlike the other parsers, a failure raises the warning and returns 0 instead of rethrowing.
    /// JiSuanCtrl then accepts 0 as in range but stores no text, because the warning is active.
    /// </summary>
    private double The10ChangeTo10(string _Data)
    {
        try
        {
            double m_Temp = 0;
            m_Temp = System.Convert.ToDouble(_Data);
            return m_Temp;
        }
        catch (Exception)
        {
            Debuger.Log("输入有误请重新输入");
            TiShi();
            return 0;
        }
    }
    #endregion

    #region 16进制转换为十进制
    /// <summary>
    /// Convert.ToInt32 with base 16, which takes letters in either case.
    /// </summary>
    private int The16ChangeTo10(string _Data)
    {
        try
        {
            int m_Temp = 0;
            m_Temp = System.Convert.ToInt32(_Data, 16);
            Debuger.Log("十六进制转10：" + m_Temp);
            return m_Temp;
        }
        catch (Exception)
        {
            Debuger.Log("输入有误请重新输入");
            TiShi();
            throw;
        }
    }

    /// <summary>
    /// Fraction letters are mapped through The16To10ZiMu, and each digit k adds digit / 16^k, so
    /// "F.8" gives 15.5. A character such as 'g' comes back from the mapping unchanged and makes
    /// int.Parse throw, which the catch rethrows after the warning.
    /// </summary>
    private double The16ChangeTo10X(string _Data)
    {
        try
        {
            if (_Data.Contains("."))
            {
                string[] FS = _Data.Split('.');
                int m_Temp = 0;
                double TempX = 0;
                char[] CtoArray = FS[1].ToCharArray();
                foreach (char item in CtoArray)
                {
                    m_Temp += 1;
                    if (int.Parse(The16To10ZiMu(item.ToString())) > 15)
                    {
                        TiShi();
                        TempX = 0;
                        break;
                    }
                    else
                    {
                        int itemInt = int.Parse(The16To10ZiMu(item.ToString()));
                        double m = System.Math.Pow(16, m_Temp);
                        TempX += itemInt / m;
                    }
                }
                double ReuslutX = The16ChangeTo10(FS[0]) + TempX;
                Debuger.Log("16进制小数转10：" + ReuslutX);
                return ReuslutX;
            }
            else
            {
                return The16ChangeTo10(_Data);
            }

        }
        catch (Exception)
        {
            Debuger.Log("输入有误请重新输入");
            TiShi();
            throw;
        }
    }

    /// <summary>
    /// Maps in both directions: "a" or "A" gives "10" through "f" giving "15", and "10" through
    /// "15" give upper-case "A" through "F". Anything else, such as "7", is returned unchanged.
    /// GuoZheng and GuoXiao use the number-to-letter direction for remainders, and The16ChangeTo10X
    /// uses letter-to-number.
    /// </summary>
    private string The16To10ZiMu(string _Data)
    {
        switch (_Data.ToLower())
        {
            case "a":
                return "10";
            case "b":
                return "11";
            case "c":
                return "12";
            case "d":
                return "13";
            case "e":
                return "14";
            case "f":
                return "15";
            case "10":
                return "a".ToUpper();
            case "11":
                return "b".ToUpper();
            case "12":
                return "c".ToUpper();
            case "13":
                return "d".ToUpper();
            case "14":
                return "e".ToUpper();
            case "15":
                return "f".ToUpper();
            default:
                return _Data;
        }
    }
    #endregion

    /// <summary>
    /// 固定小数点
    /// </summary>
    /// <param name="_Data"></param>
    /// <returns></returns>
    private double DoubleChange(double _Data)
    {
        // The fraction loops call this after each multiplication so accumulated error does not
        // shift a digit. For 0.3 in binary, 1.2 minus 1 leaves 0.19999999999999996; doubling that
        // and rounding gives 0.4.
        double FS = Math.Round(_Data, 7);
        return FS;
    }

    #region 10进制转换
    /// <summary>
    /// No padding: 10 gives "1010" and 0 gives "0".
    /// </summary>
    public string The10ChangeTo2(int _Data)
    {
        string ReuslutInt = string.Empty;
        ReuslutInt = System.Convert.ToString(_Data, 2);
        Debuger.Log("10转二进制：" + ReuslutInt);
        return ReuslutInt;
    }

    /// <summary>
    /// Produces exactly four binary fraction digits by doubling: each step takes the integer part
    /// as the digit and keeps the remainder. 0.3 gives 0, 1, 0, 0, so "0100"; later digits are
    /// dropped, not rounded. The digit is taken through a float conversion and then truncated to
    /// int.
    /// </summary>
    public string The10ChangeTo2X(double _Data)
    {
        double TempDouble = _Data;
        int TempInt = 0;
        for (int i = 0; i < 4; i++)
        {
            TempDouble = DoubleChange(TempDouble * 2);
            TempInt = (int)System.Convert.ToSingle(TempDouble);
            m_ResultX.Add(TempInt);
            TempDouble -= TempInt;
        }
        return GetResultX();
    }

    /// <summary>
    /// No padding: 8 gives "10" and 255 gives "377".
    /// </summary>
    public string The10ChangeTo8(int _Data)
    {
        string ReuslutInt = string.Empty;
        ReuslutInt = System.Convert.ToString(_Data, 8);
        return ReuslutInt;
    }

    /// <summary>
    /// Multiplying by 8: 0.625 gives 5, then 0, 0, 0, so "5000".
    /// </summary>
    public string The10ChangeTo8X(double _Data)
    {
        double TempDouble = _Data;
        int TempInt = 0;
        for (int i = 0; i < 4; i++)
        {
            TempDouble = DoubleChange(TempDouble * 8);
            TempInt = (int)System.Convert.ToSingle(TempDouble);
            m_ResultX.Add(TempInt);
            TempDouble -= TempInt;
        }
        return GetResultX();
    }

    /// <summary>
    /// Upper-cased so the box matches the letters GetResultX produces; 255 gives "FF".
    /// </summary>
    public string The10ChangeTo16(int _Data)
    {
        string ReuslutInt = string.Empty;
        ReuslutInt = System.Convert.ToString(_Data, 16);
        Debuger.Log("10转16进制：" + ReuslutInt);
        return ReuslutInt.ToUpper();
    }

    /// <summary>
    /// Multiplying by 16: 0.625 × 16 = 10 becomes 'A', then three zeros, so "A000".
    /// </summary>
    public string The10ChangeTo16X(double _Data)
    {
        double TempDouble = _Data;
        int TempInt = 0;
        for (int i = 0; i < 4; i++)
        {
            TempDouble = DoubleChange(TempDouble * 16);
            TempInt = (int)System.Convert.ToSingle(TempDouble);
            m_ResultX.Add(TempInt);
            TempDouble -= TempInt;
        }
        return GetResultX();
    }
    #endregion
    #endregion

    #region 初始化程序
    public void SetInputNumber(string _Number)
    {
        // Enables the side toggles, whose handlers check this flag; nothing in this class sets it
        // back to false.
        m_GuoChengCanDo = true;
        // Clears all the parts first, so an input without a '.' leaves m_Xiao at 0.
        InitData();
        if (_Number.Contains("."))
        {
            // The integer part is truncated through a float cast, and the fraction is the
            // remainder rounded to 4 places. "10.625" gives m_Zheng 10 and m_Xiao 0.625; a
            // remainder that rounds to 1 ("F.FFFF") is carried into m_Zheng. The displayed decimal
            // value is rounded to 3 places.
            double Ddata = System.Convert.ToDouble(_Number);
            m_Zheng = (int)System.Convert.ToSingle(_Number);
            m_Xiao = System.Math.Round(Ddata - m_Zheng, 4);
            if (m_Xiao >= 1)
            {
                m_Zheng++;
                m_Xiao = 0;
            }

            ZhengOriginal = (int)System.Convert.ToSingle(_Number);
            XiaoOriginal = System.Math.Round(Ddata - m_Zheng, 4);
            m_InputNumber = System.Math.Round(Ddata, 3);
        }
        else
        {
            // With no '.', "200" gives m_Zheng 200 and the same decimal value.
            m_Zheng = (int)System.Convert.ToSingle(_Number);

            ZhengOriginal = (int)System.Convert.ToSingle(_Number);
            m_InputNumber = m_Zheng;
        }

    }

    /// <summary>
    /// Resets the five number fields to zero before each parse.
    /// </summary>
    private void InitData()
    {
        m_InputNumber = 0;
        m_Zheng = 0;
        m_Xiao = 0;

        XiaoOriginal = 0;
        ZhengOriginal = 0;
    }

    /// <summary>
    /// 初始化Toggle
    /// </summary>
    void ToggleInit()
    {
        // Syncs both toggle groups' sprites with their current isOn state, then attaches the
        // handlers.
        ChangeDingTogle();
        ChangeDiToggle();
        InitDingToggle();
        InitCeToggle();
    }

    void InitDingToggle()
    {
        // Top toggles 0 to 3 stand for bases 2, 8, 10 and 16. Each handler acts only when its
        // toggle turns on, ignoring the off event of the one it replaces. It sets DingNum and
        // m_InputState, refreshes the top sprites, and disables the side toggle with the same
        // index so a base cannot be converted to itself. Changing the source does not redo the
        // conversion; the boxes keep their text until the next click.
        m_DingToggle.transform.GetChild(0).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) =>
        {
            if (m)
            {
                DingNum = 2;
                Debuger.Log("侧部点击了二进制");
                ChangeDingTogle();
                ShowCeBtn(0);
                m_InputState = InputState.The2;
            }
        });

        m_DingToggle.transform.GetChild(1).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) =>
        {
            if (m)
            {
                DingNum = 8;
                Debuger.Log("侧部点击了八进制");
                ChangeDingTogle();
                ShowCeBtn(1);
                m_InputState = InputState.The8;
            }
        });
        m_DingToggle.transform.GetChild(2).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) =>
        {
            if (m)
            {
                DingNum = 10;
                Debuger.Log("侧部点击了十进制");
                ChangeDingTogle();
                ShowCeBtn(2);
                m_InputState = InputState.The10;
            }
        });
        m_DingToggle.transform.GetChild(3).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) =>
        {
            if (m)
            {
                DingNum = 16;
                Debuger.Log("侧部点击了十六进制");
                ChangeDingTogle();
                ShowCeBtn(3);
                m_InputState = InputState.The16;
            }
        });
    }

    void ShowResult(int i, int jinzhi)
    {
        // Writes the summary "title X =box Y", where X is B, O, D or H for the source, Y is the
        // letter for target base jinzhi, and the box is m_Show[i]. Decimal "10" with target 2
        // gives "10 D =1010 B". N16To8 and N8To16 later overwrite it with their own line.
        switch (m_InputState)
        {
            case InputState.The2:
                if (jinzhi == 2)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " B =" + m_Show[i].text + " B";
                else if (jinzhi == 8)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " B =" + m_Show[i].text + " O";
                else if (jinzhi == 10)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " B =" + m_Show[i].text + " D";
                else if (jinzhi == 16)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " B =" + m_Show[i].text + " H";
                break;
            case InputState.The8:
                if (jinzhi == 2)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + m_Show[i].text + " B";
                else if (jinzhi == 8)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + m_Show[i].text + " O";
                else if (jinzhi == 10)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + m_Show[i].text + " D";
                else if (jinzhi == 16)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + m_Show[i].text + " H";
                break;
            case InputState.The10:
                if (jinzhi == 2)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " D =" + m_Show[i].text + " B";
                else if (jinzhi == 8)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " D =" + m_Show[i].text + " O";
                else if (jinzhi == 10)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " D =" + m_Show[i].text + " D";
                else if (jinzhi == 16)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " D =" + m_Show[i].text + " H";
                break;
            case InputState.The16:
                if (jinzhi == 2)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + m_Show[i].text + " B";
                else if (jinzhi == 8)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + m_Show[i].text + " O";
                else if (jinzhi == 10)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + m_Show[i].text + " D";
                else if (jinzhi == 16)
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + m_Show[i].text + " H";
                break;
            default:
                break;
        }
    }

    void InitCeToggle()
    {
        // Side toggles 0 to 3 are the target bases 2, 8, 10 and 16, matching the box indices. A
        // handler runs only when its toggle turns on after a conversion, and its order matters.
        // CeNum must be set before SetConversionTypeState reads it, and the title before
        // ShowResult and the builders read it. GuoChengShow must hide the result objects before
        // ShowGuoCheng's coroutine reveals them.
        m_CeToggle.transform.GetChild(0).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) =>
        {
            if (m && m_GuoChengCanDo)
            {
                CeNum = 2;
                m_Back.gameObject.SetActive(false);
                SetConversionTypeState();
                InitGuoChengMianBan();
                ShowResult(0, 2);
                GuoChengShow();
                ShowGuoCheng(2);
                Debuger.Log("当前的顶部的状态是" + m_InputState + "侧部的状态是" + m_ConversionType);
            }
        });

        m_CeToggle.transform.GetChild(1).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) =>
        {
            if (m && m_GuoChengCanDo)
            {
                CeNum = 8;
                m_Back.gameObject.SetActive(false);
                SetConversionTypeState();
                InitGuoChengMianBan();
                ShowResult(1, 8);
                GuoChengShow();
                ShowGuoCheng(8);
                Debuger.Log("当前的顶部的状态是" + m_InputState + "侧部的状态是" + m_ConversionType);
            }
        });
        m_CeToggle.transform.GetChild(2).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) =>
        {
            if (m && m_GuoChengCanDo)
            {
                CeNum = 10;
                m_Back.gameObject.SetActive(false);
                SetConversionTypeState();
                InitGuoChengMianBan();
                ShowResult(2, 10);
                GuoChengShow();
                ShowGuoCheng(10);
                Debuger.Log("当前的顶部的状态是" + m_InputState + "侧部的状态是" + m_ConversionType);
            }
        });
        m_CeToggle.transform.GetChild(3).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) =>
        {
            if (m && m_GuoChengCanDo)
            {
                CeNum = 16;
                m_Back.gameObject.SetActive(false);
                SetConversionTypeState();
                InitGuoChengMianBan();
                ShowResult(3, 16);
                GuoChengShow();
                ShowGuoCheng(16);
                Debuger.Log("当前的顶部的状态是" + m_InputState + "侧部的状态是" + m_ConversionType);
            }
        });
    }
    #endregion
    #region 改变Tog sprite
    void ChangeDingTogle()
    {
        // Gives m_Ding2 to the top toggle that is on and m_Ding1 to the others. Every child needs
        // both a Toggle and an Image.
        for (int i = 0; i < m_DingToggle.transform.childCount; i++)
        {
            if (m_DingToggle.transform.GetChild(i).gameObject.GetComponent<Toggle>().isOn)
            {
                m_DingToggle.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = m_Ding2;
            }
            else
            {
                m_DingToggle.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = m_Ding1;
            }
        }
    }

    void ChangeDiToggle()
    {
        // The same for the side toggles, with m_Ce2 for on and m_Ce1 for off; it is called only
        // from ToggleInit.
        for (int i = 0; i < m_CeToggle.transform.childCount; i++)
        {
            if (m_CeToggle.transform.GetChild(i).gameObject.GetComponent<Toggle>().isOn)
            {
                m_CeToggle.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = m_Ce2;
            }
            else
            {
                m_CeToggle.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = m_Ce1;
            }
        }

    }
    #endregion
    /// <summary>
    /// 提示
    /// </summary>
    private void TiShi()
    {
        // Shows the warning, clears originalText, and hands a lambda that hides the warning to
        // IEnumeratorHelper.WaitForDoSomeThing with a delay of 2. While the warning is active, a
        // call does nothing, so repeated errors neither clear originalText again nor schedule
        // another hide.
        if (!m_TiShi.activeSelf)
        {
            originalText = string.Empty;
            m_TiShi.gameObject.SetActive(true);
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2, () =>
            {
                m_TiShi.gameObject.SetActive(false);
            }));
        }
    }
    #region 共用程序
    private string Qu_0(string _Data)
    {
        // Scans from the end for the first character that is not '0' and passes the count of
        // trailing zeros after it to StringHelper.GetStringByDe. A string of only zeros, or an
        // empty one, returns an empty string, which makes GetDian leave out the point.
        string m_Temp = string.Empty;
        char[] StringCtoList = _Data.ToCharArray();
        for (int i = 0; i < StringCtoList.Length; i++)
        {
            if (!StringCtoList[StringCtoList.Length - (i + 1)].Equals('0'))
            {
                m_Temp = StringHelper.GetStringByDe(_Data, true, i);
                break;
            }
        }
        return m_Temp;
    }

    //根据小数点位置--显示富文本内容
    private string QuTop0(string _Data)
    {
        // Wraps the leading '0' characters in a Unity rich-text colour tag using ColorId. "001010"
        // becomes "<color=ColorId>00</color>1010" and "0" becomes "<color=ColorId>0</color>". Text
        // without leading zeros gets an empty tag pair in front, and null returns null. Counting
        // stops at the first other character, so "0.5" highlights only its first 0.
        int IndexI = 0;
        string Myresult = string.Empty;
        if (_Data != null)
        {
            //000001101011
            if (_Data.Length > 0)
            {
                for (int i = 0; i < _Data.Length; i++)
                {
                    if (_Data.Substring(i, 1) != "0")
                    {
                        break;
                    }
                    IndexI++;
                }
            }
            Myresult = _Data.Insert(IndexI, "</color>");
            Myresult = "<color=" + ColorId + ">" + Myresult;
            return Myresult;
        }
        return null;
    }

    //根据小数点位置--显示富文本内容
    private string QuTop02(string _Data)
    {
        // Drops the leading '0' characters instead of highlighting them. "00001111" gives "1111",
        // "0000.1000" gives ".1000", and a string of only zeros gives "0". A result whose part
        // before the point is a plain or highlighted run of zeros becomes "0." plus the fraction.
        // Null returns null.
        int IndexI = 0;
        string Myresult = string.Empty;
        if (_Data != null)
        {
            //000001101011
            if (_Data.Length > 0)
            {
                for (int i = 0; i < _Data.Length; i++)
                {
                    if (_Data.Substring(i, 1) != "0")
                    {
                        break;
                    }
                    IndexI++;
                }
            }
            Myresult = _Data.Substring(IndexI, _Data.Length - IndexI);
            string[] fs = Myresult.Split('.');
            if (fs != null)
            {
                if (fs.Length > 1)
                {
                    if (fs[0] == "<color=" + ColorId + ">0</color>" ||
                        fs[0] == "<color=" + ColorId + ">00</color>" ||
                        fs[0] == "<color=" + ColorId + ">000</color>" ||
                        fs[0] == "<color=" + ColorId + ">000</color>" ||
                        fs[0] == "0" ||
                        fs[0] == "00" ||
                        fs[0] == "000" ||
                        fs[0] == "0000")
                    {
                        return "0." + fs[1];
                    }
                }
            }
            if (Myresult == "<color=" + ColorId + ">0</color>" &&
                Myresult == "<color=" + ColorId + ">00</color>" &&
                Myresult == "0" &&
                Myresult == "00")
            {
                return "0";
            }
            if (Myresult != string.Empty && Myresult != null)
                return Myresult;
            else
                return "0";
        }
        return null;
    }

    public string GetTwo(string sss)
    {
        // Converts one hex or decimal digit, letters in either case, to binary without padding:
        // "A" gives "1010" and "3" gives "11". Callers pad the result to three or four bits. Null
        // or empty returns null, and other text makes int.Parse throw.
        if (sss != null && sss != string.Empty)
        {
            if (sss == "a" || sss == "A")
            {
                sss = "10";
            }
            else if (sss == "b" || sss == "B")
            {
                sss = "11";
            }
            else if (sss == "c" || sss == "C")
            {
                sss = "12";
            }
            else if (sss == "d" || sss == "D")
            {
                sss = "13";
            }
            else if (sss == "E" || sss == "e")
            {
                sss = "14";
            }
            else if (sss == "f" || sss == "F")
            {
                sss = "15";
            }
            int a = 0;
            a = int.Parse(sss);

            string b = null;
            b = Convert.ToString(a, 2);
            Debug.Log("转换的数值是..." + sss + "=" + b);
            return b;
        }
        return null;
    }

    public int GetTwoInt(string sss)
    {
        // The same digit mapping, returning the value as an int: "F" gives 15, and null or empty
        // gives 0.
        if (sss != null && sss != string.Empty)
        {
            if (sss == "a" || sss == "A")
            {
                sss = "10";
            }
            else if (sss == "b" || sss == "B")
            {
                sss = "11";
            }
            else if (sss == "c" || sss == "C")
            {
                sss = "12";
            }
            else if (sss == "d" || sss == "D")
            {
                sss = "13";
            }
            else if (sss == "E" || sss == "e")
            {
                sss = "14";
            }
            else if (sss == "f" || sss == "F")
            {
                sss = "15";
            }
            int a = 0;
            a = int.Parse(sss);
            Debug.Log("转换的数值是..." + sss + "=" + a);
            return int.Parse(a.ToString());
        }
        return 0;
    }

    public double GetTwoDouble(string sss)
    {
        // The same digit mapping, returning the value as a double for the fraction terms of
        // WeiShuChenFa: "8" gives 8.0, and null or empty gives 0.
        if (sss != null && sss != string.Empty)
        {
            if (sss == "a" || sss == "A")
            {
                sss = "10";
            }
            else if (sss == "b" || sss == "B")
            {
                sss = "11";
            }
            else if (sss == "c" || sss == "C")
            {
                sss = "12";
            }
            else if (sss == "d" || sss == "D")
            {
                sss = "13";
            }
            else if (sss == "E" || sss == "e")
            {
                sss = "14";
            }
            else if (sss == "f" || sss == "F")
            {
                sss = "15";
            }
            int a = 0;
            a = int.Parse(sss);
            Debug.Log("转换的数值是..." + sss + "=" + a);
            return double.Parse(a.ToString());
        }
        return 0;
    }

    string GetDian(string _Data)
    {
        // Returns "." only when the value has a fraction and the converted fraction digits are not
        // empty. For m_Xiao 0.01, doubling gives 0.02, 0.04, 0.08 and 0.16, so the digits are
        // "0000". Qu_0 empties that, and the binary box shows no point.
        if (!m_Xiao.Equals(0) && _Data != string.Empty)
        {
            return ".";
        }
        return string.Empty;
    }
    #endregion
    private void Init()
    {
        // Wires the convert button, the toggles and the close button, then disables the decimal
        // side toggle to match the default decimal source.
        InitBtn();
        ToggleInit();
        CloseGuoChengBg();
        ShowCeBtn(2);
    }

    private void ShowCeBtn(int _Index)
    {
        // Enables every side toggle, then disables the one at _Index, which must be a valid child
        // index of m_CeToggle.
        foreach (Transform item in m_CeToggle.transform)
        {
            ShowResultBtnCanDo(item.gameObject, true);
        }
        ShowResultBtnCanDo(m_CeToggle.transform.GetChild(_Index).gameObject, false);
    }

    /// <summary>
    /// 控制NextToggle
    /// </summary>
    /// <param name="_Btn"></param>
    /// <param name="_CanDo"></param>
    private void ShowResultBtnCanDo(GameObject _Btn, bool _CanDo)
    {
        // A disabled Toggle component ignores clicks. The sprite marks the state: m_Ce2 means
        // usable and m_Ce1 means not.
        if (_CanDo)
        {
            _Btn.gameObject.GetComponent<Toggle>().enabled = true;
            _Btn.GetComponent<Image>().sprite = m_Ce2;
        }
        else
        {
            _Btn.gameObject.GetComponent<Toggle>().enabled = false;
            _Btn.GetComponent<Image>().sprite = m_Ce1;
        }
    }

    private void Awake()
    {
        AutoRotationHelper.Left();
    }

    void Start()
    {
        // Logs SiSheWuRu for sample values, including zero, long and short fractions and NaN. Init
        // then attaches every listener before any input can arrive.
        print(SiSheWuRu(0));
        print(SiSheWuRu(100.123456));
        print(SiSheWuRu(100.12300));
        print(SiSheWuRu(100.0025001));
        print(SiSheWuRu(101.0025));
        print(SiSheWuRu(0));
        print(SiSheWuRu(System.Double.NaN));
        Init();
    }
    public string ShangBiao(int i)
    {
        // Superscript exponent text for -9 to 8. Any other value returns null, which string
        // concatenation treats as empty, so the exponent then disappears from the line. Values up
        // to 255 need exponents from 7 (eight binary digits) down to -4 (four fraction digits).
        switch (i)
        {
            case 0:
                return "⁰";
            case 1:
                return "¹";
            case 2:
                return "²";
            case 3:
                return "³";
            case 4:
                return "⁴";
            case 5:
                return "⁵";
            case 6:
                return "⁶";
            case 7:
                return "⁷";
            case 8:
                return "⁸";
            case -1:
                return "⁻¹";
            case -2:
                return "⁻²";
            case -3:
                return "⁻³";
            case -4:
                return "⁻⁴";
            case -5:
                return "⁻⁵";
            case -6:
                return "⁻⁶";
            case -7:
                return "⁻⁷";
            case -8:
                return "⁻⁸";
            case -9:
                return "⁻⁹";
            default:
                return null;
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            float m1 = 62.115124f;
            m1 = (float)Math.Round(m1, 2);
        }
    }
}
