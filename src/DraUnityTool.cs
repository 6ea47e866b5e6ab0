/*
 * Small lookup helpers. FindGameObj passes straight to GameObject.Find, which returns null when
 * nothing active matches. AllChildGameObject copies the direct children into a new list on each
 * call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 查找物体的工具
/// </summary>
public static class DraUnityTool
{
    /// <summary>
    /// 按名字或路径找激活的物体（路径可以从任一层开始）
    /// </summary>
    public static GameObject FindGameObj(string path)
    {
        return GameObject.Find(path);
    }

    /// <summary>
    /// 物体的所有直接子物体，按层级顺序
    /// </summary>
    public static List<GameObject> AllChildGameObject(GameObject parent)
    {
        List<GameObject> allChild = new List<GameObject>();
        foreach (Transform child in parent.transform)
        {
            allChild.Add(child.gameObject);
        }
        return allChild;
    }
}
