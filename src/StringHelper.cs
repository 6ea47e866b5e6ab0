/*
 * Static helpers that split a string on one character and pick a piece, or cut or keep a number of
 * characters at either end.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Linq;

public class StringHelper : MonoBehaviour
{
    /// <summary>
    /// Throws NullReferenceException for a null m_Data, while the other split helpers return an
    /// empty string instead.
    /// </summary>
    public static string[] GetStringByChar(string m_Data, char m_Char)
    {
        string[] Strings = m_Data.ToString().Split(m_Char);
        return Strings;
    }

    public static string GetFistString(string m_Data, char m_Char)
    {
        string m_Return = string.Empty;
        if (m_Data != null)
        {
            // The check uses the trimmed text but the split uses the untrimmed text, so leading
            // whitespace stays in the result; e.g. " a,b" with ',' gives " a".
            if (m_Data.Trim().ToString().Contains(m_Char.ToString()) == true)
            {
                string[] Strings = m_Data.ToString().Split(m_Char);
                m_Return = Strings[0];
            }
            else
            {
                m_Return = m_Data;
            }
        }
        return m_Return;
    }

    public static string GetString(string m_Data, char m_Char, int m_Count)
    {
        string m_Return = string.Empty;
        if (m_Data != null)
        {
            string[] Strings = m_Data.ToString().Split(m_Char);
            // m_Count is 1-based: "a,b,c" with ',' and 2 gives "b"; 0 or a count above the number
            // of pieces gives an empty string.
            if (m_Count >= 1 && m_Count <= Strings.Length && Strings[m_Count - 1] != null)
            {
                return Strings[m_Count - 1];
            }
        }
        return m_Return;
    }

    public static string GetLastString(string m_Data, char m_Char)
    {
        string m_Return = string.Empty;
        if (m_Data != null)
        {
            string[] Strings = m_Data.ToString().Split(m_Char);
            // Split always returns at least one element, so this index is never negative; "a,b,"
            // with ',' gives an empty string.
            int m_LastMark = Strings.Count() - 1;
            m_Return = Strings[m_LastMark];
        }
        return m_Return;
    }

    /// <summary>
    /// 删除前几个或者后面几个
    /// m_Left = true从右边数删除，false从左边数删除
    /// </summary>
    public static string GetStringByDe(string m_Data, bool m_Left, int m_Count)
    {
        string m_Return = string.Empty;
        // Example with "abcdef" and 2: false gives "cdef", true gives "abcd"; an m_Count above the
        // length throws ArgumentOutOfRangeException.
        if (!m_Left)
        {
            m_Return = m_Data.Remove(0, m_Count);
        }
        else
        {
            m_Return = m_Data.Substring(0, m_Data.Length - m_Count);
        }
        return m_Return;
    }

    /// <summary>
    /// 获取前面的几个或者后面的几个
    /// m_Left = true获取后面几个，false获取前面几个
    /// </summary>
    public static string GetStringByHead(string m_Data, bool m_Left, int m_Count)
    {
        string m_Return = string.Empty;
        // Example with "abcdef" and 2: false keeps "ab", true keeps "ef".
        if (!m_Left)
        {
            m_Return = m_Data.Substring(0, m_Count);
        }
        else
        {
            m_Return = m_Data.Remove(0, m_Data.Length - m_Count);
        }
        return m_Return;
    }

}
