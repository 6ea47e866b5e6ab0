/*
 * Checks whether a list contains a given string by scanning in order and stopping at the first
 * equal item. The comparison is ordinal and case-sensitive, and an empty list gives false.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class ListHelper : MonoBehaviour
{


    /// <summary>
    /// 是否检索得到给定的名字
    /// </summary>
    /// <param name="m_List">检索的list</param>
    /// <param name="m_Name">检索的名字</param>
    /// <returns>是否检索到</returns>
    public static bool ChackNameHave(List<string> m_List,string m_Name)
    {
        foreach (var item in m_List)
        {
            if (item == m_Name)
            {
                return true;
            }
        }
        return false;
    }

}
