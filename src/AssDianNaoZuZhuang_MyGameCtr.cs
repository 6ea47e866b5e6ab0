/*
 * Records in Awake each direct child's world position, local scale and world Euler angles, filed
 * under the child's name in three tables keyed "Position", "Scale" and "Rotation". Children with
 * the same name overwrite one another, and the last in hierarchy order wins.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 电脑组装的目标位置表：Awake 时按子物体名（部件名）记下各自的位置、缩放和旋转（欧拉角），
/// 供 AssDianNaoZuZhuang_ArraySortInRandom.objBack 把部件放回原位。
/// </summary>
public class AssDianNaoZuZhuang_MyGameCtr : MonoBehaviour
{
    public Dictionary<string, Dictionary<string, Vector3>> targetDic = new Dictionary<string, Dictionary<string, Vector3>>();

    void Awake()
    {
        targetDic["Position"] = new Dictionary<string, Vector3>();
        targetDic["Scale"] = new Dictionary<string, Vector3>();
        targetDic["Rotation"] = new Dictionary<string, Vector3>();
        foreach (Transform item in transform)
        {
            targetDic["Position"][item.name] = item.position;
            targetDic["Scale"][item.name] = item.localScale;
            targetDic["Rotation"][item.name] = item.eulerAngles;
        }
    }
}
