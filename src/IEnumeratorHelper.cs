/*
 * Coroutine bodies that wait and then act. They do nothing until a MonoBehaviour passes them to
 * StartCoroutine. The waits use WaitForSeconds, so they stretch with Time.timeScale and never
 * finish while it is zero.
 */
using UnityEngine;
using System.Collections;
using System;

public class IEnumeratorHelper : MonoBehaviour
{
    /// <summary>
    /// 等待一段时间之后你可以添加你需要的东西
    /// </summary>
    /// <param name="m_Time"></param>
    /// <param name="m_Do"></param>
    /// <returns></returns>
    public static IEnumerator WaitForDoSomeThing(float m_Time,Action m_Do)
    {
        yield return new WaitForSeconds(m_Time);
        m_Do();
    }

    public static IEnumerator WaitForShowTusi(float m_Time,string m_Data)
    {
        yield return null;
    }

   
   

    public static IEnumerator WaitForShowObj(float m_Time,GameObject m_Obj,bool m_Show)
    {
        yield return new WaitForSeconds(m_Time);
        m_Obj.SetActive(m_Show);
    }

}
