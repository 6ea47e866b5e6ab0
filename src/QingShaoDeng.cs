/*
 * Hides the wait prompt named QingShaoDeng; GameObject.Find only sees active objects, so an
 * already hidden prompt is left alone.
 */
using UnityEngine;

/// <summary>
/// “请稍等”提示
/// </summary>
public static class QingShaoDeng
{
    /// <summary>
    /// 关闭场景里的“请稍等”提示
    /// </summary>
    public static void Close()
    {
        GameObject m_Obj = GameObject.Find("QingShaoDeng");
        if (m_Obj != null)
        {
            m_Obj.SetActive(false);
        }
    }
}
