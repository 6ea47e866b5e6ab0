/*
 * Test helpers: a fixed sample JSON string with root, token, uid, matchPicName and sysModel
 * fields, a mapping of A and S key presses to callbacks, and four stacked IMGUI buttons.
 */
using UnityEngine;
using System;
using LitJson;
using WXLLibs;

public class TestHelper : MonoBehaviour
{
    public static string GetTestJosnData()
    {
        JsonData m_JsonData = new JsonData();
        m_JsonData["root"] = "VisitorEnterUnity";
        m_JsonData["token"] = "YOUR_TOKEN";
        m_JsonData["uid"] = "2";
        m_JsonData["matchPicName"] = string.Empty;
        m_JsonData["sysModel"] = "1";
        Debuger.Log("Json保存的路径的数据信息:" + m_JsonData.ToJson());
        return m_JsonData.ToJson().ToString();
    }

    public static void InputASDo(Action m_A, Action m_S)
    {
        // GetKeyDown is true only on the frame the key goes down; if both keys go down together A
        // wins, and null actions are skipped.
        if (Input.GetKeyDown(KeyCode.A))
        {
            Debuger.Log("点击A成功");
            if (m_A != null)
            {
                m_A();
            }
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            Debuger.Log("点击S成功");
            if (m_S != null)
            {
                m_S();
            }
        }
    }

    public static void GUIButtonTest(Action m_A, Action m_B, Action m_C, Action m_D)
    {
        // GUI.Button has to be called from OnGUI; the 100 by 50 buttons sit 50 pixels apart from
        // (10,10), and their actions are not null-checked.
        if (GUI.Button(new Rect(10, 10, 100, 50), "A"))
        {
            m_A();
        }
        if (GUI.Button(new Rect(10, 60, 100, 50), "B"))
        {
            m_B();
        }
        if (GUI.Button(new Rect(10, 110, 100, 50), "C"))
        {
            m_C();
        }

        if (GUI.Button(new Rect(10, 160, 100, 50), "D"))
        {
            m_D();
        }
    }
}
