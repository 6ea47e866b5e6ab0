/*
 * Holds ButtonStrategy observers and, on Notify, calls TheUpdate on each in the order they were
 * attached.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按钮代替器
/// </summary>
public class ButtonContext : MonoBehaviour
{
    private List<ButtonStrategy> m_Observers = new List<ButtonStrategy>();

    public void Attach(ButtonStrategy theObserver)
    {
        // No duplicate check is made, so an observer attached twice runs TheUpdate twice per
        // Notify.
        m_Observers.Add(theObserver);
    }

    public void Detach(ButtonStrategy theObserver)
    {
        m_Observers.Remove(theObserver);
    }

    public void Notify()
    {
        foreach (ButtonStrategy o in m_Observers)
        {
            o.TheUpdate();
        }
    }
}
