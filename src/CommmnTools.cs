using UnityEngine;

/// <summary>
/// 此脚本存放各个脚本通用时的需要调用的函数
/// </summary>
public class CommmnTools : MonoBehaviour 
{
    /// <summary>
    /// 实现模型的轮播功能
    /// </summary>
    /// <param name="m_Obj"></param>
    /// <param name="m_Time"></param>
    public static void LunBo(GameObject[] m_Obj,float m_Time)
    {
        // Only the first object ends up shown; m_Time has no effect.
        AllGameObjCloseOrOpen(m_Obj,false);
        int m_Count = 0;
        for (int i = 0; i < m_Obj.Length; i++)
        {
            if (i == m_Count)
            {
                m_Obj[m_Count].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 将一组物体的状态设置为何种状态
    /// </summary>
    /// <param name="m_Obj"></param>
    /// <param name="m_Is"></param>
    public static void AllGameObjCloseOrOpen(GameObject[] m_Obj, bool m_Is)
    {
        foreach (GameObject item in m_Obj)
        {
            item.gameObject.SetActive(m_Is);
        }
    }

    /// <summary>
    /// 将单独一个物体下的所有物体设置为指定状态
    /// </summary>
    /// <param name="m_Obj"></param>
    public static void OneObjAllChildCloseOrOpen(GameObject m_Obj,bool m_IsDo)
    {
        // Only direct children change, not deeper ones.
        foreach (Transform item in m_Obj.transform)
        {
            item.gameObject.SetActive(m_IsDo);
        }
    }
}
