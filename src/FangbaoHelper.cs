/*
 * Debounces an action: Do runs it only while the gate is open, then closes the gate. TheUpdate is
 * not a Unity message and must be called each frame by the owner; it reopens the gate after
 * m_FangBaoTime seconds. With 0.5, a second Do within half a second is ignored.
 */
using UnityEngine;

public class FangbaoHelper : MonoBehaviour 
{
    private float m_PassTime;
    public float m_FangBaoTime;

    private bool m_Flag = true;

    public void Do(System.Action _Do)
    {     
        if (m_Flag)
        {
            m_Flag = false;
            _Do();
        }
    }

    public void TheUpdate()
    {
        if (m_Flag == false)
        {
            m_PassTime += Time.deltaTime;
            if (m_PassTime >= m_FangBaoTime)
            {
                // Restarts from zero, discarding any overshoot.
                m_PassTime = 0;
                m_Flag = true;                
            }
        }
    }

}
