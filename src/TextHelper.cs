/*
 * Coroutines that reveal a string one character at a time on a Text or TextMesh component,
 * optionally with a line break every n characters or a callback at the end. The file also has
 * helpers that indent with full-width spaces and that wrap text so a line doesn't start with a
 * full-width punctuation mark.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Linq;

public class TextHelper : MonoBehaviour
{
    /// <summary>
    /// 显示文字一个接着一个
    /// </summary>
    public static IEnumerator ShowTextOneByOne(string m_Data, float m_WaiteTime, GameObject m_ShowObj, int m_CountToHuanHang)
    {
        string m_TempData = string.Empty;
        int m_TempCount = 0;

        // Each step rebuilds the whole prefix and waits m_WaiteTime seconds after showing it, so
        // the reveal takes about length times m_WaiteTime; it runs only when started with
        // StartCoroutine.
        foreach (char m_CharData in m_Data)
        {
            m_TempData += m_CharData;
            m_TempCount++;
            // With 3, "abcdef" ends up "abc" CRLF "def" CRLF, a break also following the last
            // group; 0 or less never matches after the increment, so no breaks appear.
            if (m_TempCount == m_CountToHuanHang)
            {
                m_TempData += "\r\n";
                m_TempCount = 0;
            }
            // Both components are checked, so an object with both gets the same text twice; with
            // neither, nothing shows but the waits still happen.
            if (m_ShowObj.gameObject.GetComponent<Text>())
            {
                m_ShowObj.gameObject.GetComponent<Text>().text = m_TempData.ToString();
            }
            if (m_ShowObj.gameObject.GetComponent<TextMesh>())
            {
                m_ShowObj.gameObject.GetComponent<TextMesh>().text = m_TempData.ToString();
            }
            yield return new WaitForSeconds(m_WaiteTime);
        }
    }

    public static IEnumerator ShowTextOneByOne(string m_Data, float m_WaiteTime, GameObject m_ShowObj, int m_CountToHuanHang, Action m_Do)
    {
        string m_TempData = string.Empty;
        int m_TempCount = 0;

        foreach (char m_CharData in m_Data)
        {
            m_TempData += m_CharData;
            m_TempCount++;
            if (m_TempCount == m_CountToHuanHang)
            {
                m_TempData += "\r\n";
                m_TempCount = 0;
            }
            if (m_ShowObj.gameObject.GetComponent<Text>())
            {
                m_ShowObj.gameObject.GetComponent<Text>().text = m_TempData.ToString();
            }
            if (m_ShowObj.gameObject.GetComponent<TextMesh>())
            {
                m_ShowObj.gameObject.GetComponent<TextMesh>().text = m_TempData.ToString();
            }
            yield return new WaitForSeconds(m_WaiteTime);
        }
        // Runs only after the last character's wait, straight away for an empty string, and not at
        // all if the coroutine is stopped early.
        m_Do();
    }

    public static IEnumerator ShowTextOneByOne(string m_Data, float m_WaiteTime, GameObject m_ShowObj)
    {
        string m_TempData = string.Empty;

        foreach (char m_CharData in m_Data)
        {
            m_TempData += m_CharData;
            if (m_ShowObj.gameObject.GetComponent<Text>())
            {
                m_ShowObj.gameObject.GetComponent<Text>().text = m_TempData.ToString();
            }
            if (m_ShowObj.gameObject.GetComponent<TextMesh>())
            {
                m_ShowObj.gameObject.GetComponent<TextMesh>().text = m_TempData.ToString();
            }
            yield return new WaitForSeconds(m_WaiteTime);
        }
    }


    /// <summary>
    /// Prepends m_KongJiGe ideographic (full-width) spaces; 2 and "ab" give two wide spaces then
    /// "ab", and 0 or less returns m_Data unchanged.
    /// </summary>
    public static string Tab(string m_Data, int m_KongJiGe)
    {
        string m_Return = string.Empty;
        for (int m_Count = 0; m_Count < m_KongJiGe; m_Count++)
        {
            m_Return += "　";
        }
        m_Return += m_Data;
        return m_Return;
    }

    public static string TextNoFuHaoStart(string m_Data, int m_Count)
    {
        bool m_OnePanduan = false;
        string m_Return = string.Empty;
        int m_TongJiCount = 0;

        for (int i = 0; i < m_Data.ToCharArray().Count(); i++)
        {
            m_Return += m_Data.ToCharArray()[i];
            m_TongJiCount++;

            // The flag set one character earlier puts the break right after the punctuation mark,
            // so it ends the line instead of starting the next one.
            if (m_OnePanduan)
            {
                m_Return += "\r\n";
                m_OnePanduan = false;
                m_TongJiCount = 0;
            }

            // The i + 1 test adds no break after the last character. With m_Count 2 and "ab，cd",
            // the character after 'b' is '，', so the break moves past it: "ab，" CRLF "cd".
            if (m_TongJiCount == m_Count && i + 1 < m_Data.ToCharArray().Count())
            {
                //如果下一个字符是符号，那么先继续
                if (m_Data.ToCharArray()[i + 1] == '，' ||
                    m_Data.ToCharArray()[i + 1] == '。' ||
                    m_Data.ToCharArray()[i + 1] == '：' ||
                    m_Data.ToCharArray()[i + 1] == '；' ||
                    m_Data.ToCharArray()[i + 1] == '？' ||
                    m_Data.ToCharArray()[i + 1] == '！')
                {
                    m_OnePanduan = true;
                }
                else
                {
                    m_Return += "\r\n";
                    m_TongJiCount = 0;
                }
            }
        }
        return m_Return;
    }
}
