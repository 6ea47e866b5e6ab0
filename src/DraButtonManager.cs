/*
 * Wires click callbacks. Every public overload ends in the private AddButton, which adds a
 * listener that hands the button's own GameObject to n_Do. Listeners are added and never replaced,
 * so registering a button twice runs its callback twice per click.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 按钮管理：点击时把按钮物体交给回调
/// </summary>
public static class DraButtonManager
{
    /// <summary>
    /// Every direct child of parent that has a Button.
    /// </summary>
    public static void AddButtonParent(GameObject parent, Action<GameObject> n_Do)
    {
        // Only direct children are searched; grandchildren are never wired.
        foreach (Transform child in parent.transform)
        {
            if (child.GetComponent<Button>() != null)
            {
                AddButton(child.gameObject, n_Do);
            }
        }
    }

    public static void AddButton(GameObject[] allBtn, Action<GameObject> n_Do)
    {
        foreach (GameObject btn in allBtn)
        {
            AddButton(btn, n_Do);
        }
    }

    public static void AddButton(List<GameObject> allBtn, Action<GameObject> n_Do)
    {
        AddButton(allBtn.ToArray(), n_Do);
    }

    static void AddButton(GameObject btn, Action<GameObject> n_Do)
    {
        btn.GetComponent<Button>().onClick.AddListener(() => { n_Do(btn); });
    }
}
