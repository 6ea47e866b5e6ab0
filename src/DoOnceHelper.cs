/*
 * Holds two static, name-keyed registries that live for the whole app domain. AddDoOnce runs an
 * action the first time a name is used, and again only after SetValue resets that name to false.
 * BtnChangeOC adds a click listener that alternates two actions by a named flag, and every button
 * using the same name shares that flag. GetOnceName and GetChangeOCName log the names in each
 * registry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;

public class DoOnceHelper : MonoBehaviour
{
    private static Dictionary<string, bool> m_OnceDic = new Dictionary<string, bool>();

    private static Dictionary<string, bool> m_Bool = new Dictionary<string, bool>();

    public static void AddDoOnce(string n_OnceName, System.Action n_DoThing)
    {
        if (!m_OnceDic.ContainsKey(n_OnceName))
        {
            Debuger.Log(string.Format("没有一次性控制名:{0},可以使用！", n_OnceName));
            // The name is stored as false before the action runs, so SetValue finds it. If the
            // action throws, the flag stays false and the next call runs it again.
            m_OnceDic.Add(n_OnceName, false);
            n_DoThing();
            SetValue(n_OnceName,true);
        }
        else if (!m_OnceDic[n_OnceName])
        {
            n_DoThing();
            SetValue(n_OnceName, true);
            Debuger.Log(string.Format("您的控制名：{0}，值为：{1}，已经成功运行一次，可以重置达到再次使用的目的！", n_OnceName, m_OnceDic[n_OnceName]));
        }
    }
    public static void ListenDoOnce(string n_OnceName, System.Action n_DoThing)
    {

    }
    public static void SetValue(string n_Name, bool n_Value)
    {
        if (!m_OnceDic.ContainsKey(n_Name))
        {
            // An unknown name is only logged, never added.
            Debuger.Log(string.Format("无法重置，因为您的控制名{0},不存在,请检测控制名是否存在！", n_Name));
        }
        else
        {
            m_OnceDic[n_Name] = n_Value;
        }
    }
    public static void GetOnceName()
    {
        string m_Str = "所有的使用的一次性名字：";
        foreach (string item in m_OnceDic.Keys)
        {
            m_Str = m_Str + "--" + item;
        }
        Debuger.Log(m_Str);
    }


    #region 单独控制按钮

    public static void BtnChangeOC(string n_BoolName, Button n_Btn, System.Action n_Do_1, System.Action n_Do_2)
    {
        n_Btn.onClick.AddListener(() =>
        {
            if (!m_Bool.ContainsKey(n_BoolName))
            {
                Debuger.Log(string.Format("没有切换控制名:{0},可以使用！", n_BoolName));
                // The first click registers false and runs n_Do_1. Later clicks flip the flag
                // first, so the second click runs n_Do_2, the third n_Do_1, and so on.
                m_Bool.Add(n_BoolName, false);
                n_Do_1();
            }
            else
            {
                m_Bool[n_BoolName] = !m_Bool[n_BoolName];
                if (m_Bool[n_BoolName])
                {
                    n_Do_2();
                }
                else
                {
                    n_Do_1();
                }
            }
        });
    }

    public static void GetChangeOCName()
    {
        string m_Str = "所有的使用切换名字性名字：";
        foreach (string item in m_Bool.Keys)
        {
            m_Str = m_Str + "--" + item;
        }
        Debuger.Log(m_Str);
    }
    #endregion

}
