/*
 * Wrappers that destroy an object, or keep it across scene loads while setting whether it is
 * active.
 */
using UnityEngine;

public class DestroyHelper : MonoBehaviour
{
    public static void DestroyObject(GameObject m_Obj)
    {
        Destroy(m_Obj);
    }
    public static void NotDestroyObject(GameObject m_Obj, bool m_IsShow)
    {
        DontDestroyOnLoad(m_Obj);
        m_Obj.gameObject.SetActive(m_IsShow);
    }
}
