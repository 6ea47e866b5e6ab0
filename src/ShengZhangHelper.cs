using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 生长动画（一组）：ShengZhangAnimator.GuaBianShow without the second group. Hides every child of
/// n_ObjParent, then shows one per n_Time seconds, first to last (n_Zheng) or last to first.
/// </summary>
public static class ShengZhangHelper
{
    public static IEnumerator Show(GameObject n_ObjParent, float n_Time, bool n_Zheng)
    {
        n_ObjParent.SetActive(true);
        List<GameObject> m_All = new List<GameObject>();
        foreach (Transform n_Obj in n_ObjParent.transform)
        {
            m_All.Add(n_Obj.gameObject);
            n_Obj.gameObject.SetActive(false);
        }
        for (int i = 0; i < m_All.Count; i++)
        {
            m_All[n_Zheng ? i : m_All.Count - 1 - i].SetActive(true);
            yield return new WaitForSeconds(n_Time);
        }
    }
}
