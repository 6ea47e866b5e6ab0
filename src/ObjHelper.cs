/*
 * Runs the given callback once for each direct child of a GameObject, in sibling order; deeper
 * descendants are not visited.
 */
using UnityEngine;
using System;

public class ObjHelper : MonoBehaviour {
    /// <summary>
    /// 遍历一个对象的所有子对象
    /// </summary>
    /// <param name="m_Obj"></param>
    /// <param name="m_Do"></param>
    public static void GetObjAllChild(GameObject m_Obj,Action<GameObject> m_Do)
    {
        foreach (Transform item in m_Obj.transform)
        {
            m_Do(item.gameObject);
        }
    }

}
