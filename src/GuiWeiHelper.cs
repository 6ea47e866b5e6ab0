/*
 * Copies the second object's world position and rotation onto the first, plus its local scale, so
 * the sizes match only when both parents scale alike.
 */
using UnityEngine;

public class GuiWeiHelper : MonoBehaviour
{
    /// <summary>
    /// 转化线灯
    /// </summary>
    /// <param name="n_Obj"></param>
    /// <param name="n_Obj_002"></param>
    public static void TransformXianDeng(GameObject n_Obj, GameObject n_Obj_002)
    {
        n_Obj.gameObject.transform.position = n_Obj_002.gameObject.transform.position;
        n_Obj.gameObject.transform.rotation = n_Obj_002.gameObject.transform.rotation;
        n_Obj.gameObject.transform.localScale = n_Obj_002.gameObject.transform.localScale;
    }
}
