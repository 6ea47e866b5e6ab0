/*
 * Subscribes an action to a button's click event; ObjDo first looks up the Button on the object,
 * which must have one. Each call adds another listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnHelper : MonoBehaviour
{
    public static void ObjDo(GameObject m_obj, System.Action m_Do)
    {
        m_obj.gameObject.GetComponent<Button>().onClick.AddListener(() => { m_Do(); });
    }
    public static void BtnDo(Button m_Btn, System.Action m_Do)
    {
        m_Btn.onClick.AddListener(() => { m_Do(); });
    }
}
