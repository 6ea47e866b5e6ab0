/*
 * Platform selection helpers that always take the Android branch. The action overloads log a
 * message and run the Android action, and the string overload returns the Android value; the iOS
 * and other arguments are not used.
 */
using UnityEngine;
using WXLLibs;

public class ChangeTerrace : MonoBehaviour
{
    public static void Path(System.Action n_AndroidDo, System.Action n_IOSDo)
    {
        Debuger.Log("我们使用的是Android平台");
        n_AndroidDo();
    }
    public static string Path(string m_And, string m_IOS)
    {
        Debuger.Log("我们使用的是Android平台");
        return m_And;
    }
    public static void Path(System.Action n_AndroidDo, System.Action n_IOSDo, System.Action n_OtherDo)
    {
        Debuger.Log("我们使用的是Android平台");
        n_AndroidDo();
    }
}
