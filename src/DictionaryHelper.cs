/*
 * Reads from string dictionaries. GetKey and GetValues return the first key or value in
 * enumeration order, or an empty string when the dictionary is empty; that order is undefined, so
 * "first" need not be the first added. HaveKeyDo calls back with a value only when its key exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictionaryHelper : MonoBehaviour
{
    public static string GetKey(Dictionary<string, string> m_Data)
    {
        foreach (string item in m_Data.Keys)
        {
            return item;
        }
        return string.Empty;
    }
    public static string GetValues(Dictionary<string, string> m_Data)
    {
        foreach (string item in m_Data.Values)
        {
            return item;
        }
        return string.Empty;
    }
    public static void HaveKeyDo(Dictionary<string, string> m_Dic, string m_Key, System.Action<string> m_Do)
    {
        if (m_Dic.ContainsKey(m_Key))
        {
            m_Do(m_Dic[m_Key]);
        }
    }
}
