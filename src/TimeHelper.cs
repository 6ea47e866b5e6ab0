/*
 * Runs callbacks periodically, one timer per string id, by adding frame time into a shared static
 * dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using WXLLibs;
using System;

public class TimeHelper : MonoBehaviour
{

    static Dictionary<string, float> m_PassTime = new Dictionary<string, float>();

    /// <summary>
    /// The first call for an id only registers it at zero; later calls add Time.deltaTime and, once
    /// n_Time is reached, run n_Do and reset to zero, dropping any overshoot.
    /// </summary>
    public static void TimeStart(string n_Id, float n_Time,Action n_Do)
    {
        if (!m_PassTime.ContainsKey(n_Id))
        {
            Debuger.Log(string.Format("没有一次性控制名:{0},可以使用！", n_Id));
            m_PassTime.Add(n_Id, 0);
        }

        else
        {
            m_PassTime[n_Id] += Time.deltaTime;
            if (m_PassTime[n_Id] >= n_Time) 
            {
                n_Do();
                m_PassTime[n_Id] = 0;
            }
        }
    }

    public static void ReTime()
    {
        
    }
}
