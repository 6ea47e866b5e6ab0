/*
 * Instantiates a Resources prefab under an Image's RectTransform, resets its local scale to 1,
 * names it and passes it to a callback. The five-argument overload also fills the child "Text"
 * with the book name looked up by the object name, cut at '-' by StringHelper.GetFistString, and
 * then hides that child.
 */
using UnityEngine;
using UnityEngine.UI;

public class CataLogDebugHelper : MonoBehaviour
{
    public static void InstanteObj(string m_ObjName, string m_ResName, Image m_Obj, string m_Null, System.Action<GameObject> m_UseParentObjDo)
    {
        GameObject useObj = Instantiate(Resources.Load(m_ResName)) as GameObject;
        useObj.gameObject.transform.parent = m_Obj.rectTransform;
        // Assigning transform.parent keeps the world scale, so local scale is reset to 1 to match
        // the parent.
        useObj.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        useObj.name = m_ObjName;
        // Any child counts here, so the prefab must then contain a child named "Text", or Find
        // returns null and the next call throws.
        if (useObj.gameObject.transform.childCount != 0)
        {
            useObj.gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = StringHelper.GetFistString(JosnHelper.UseBookidGetBookname(m_ObjName), '-');
            useObj.gameObject.transform.Find("Text").gameObject.SetActive(false);
        }
        m_UseParentObjDo(useObj);
    }
    public static void InstanteObj(string m_ObjName, string m_ResName, Image m_Obj, System.Action<GameObject> m_UseParentObjDo)
    {
        GameObject useObj = Instantiate(Resources.Load(m_ResName)) as GameObject;
        useObj.gameObject.transform.parent = m_Obj.rectTransform;
        useObj.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        useObj.name = m_ObjName;
        m_UseParentObjDo(useObj);
    }
}
