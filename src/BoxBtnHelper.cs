/*
 * Turns clicks and taps on 3D colliders into a callback that receives the hit GameObject, by
 * raycasting from Camera.main through the pointer. The mouse path fires on button release, and
 * only when no touch is active. The touch path fires on the first frame of a single touch, so
 * two-finger input is ignored.
 */
using UnityEngine;
using WXLLibs;

public class BoxBtnHelper : MonoBehaviour
{
    /// <summary>
    /// Call every frame. A mouse release with no touch, or a single-touch press, passes the object hit from
    /// Camera.main to m_Do.
    /// </summary>
    public static void BoxBtnDo(System.Action<GameObject> m_Do)
    {
        MousePick(m_Do);
        MobilePick(m_Do);
    }

    #region PickBtnMetord

    private static void MousePick(System.Action<GameObject> m_Do)
    {
        if (Input.GetMouseButtonUp(0) && Input.touchCount == 0)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Physics.Raycast reports the nearest collider, so only that one is passed; with
                // no hit, nothing is called.
                m_Do(hit.transform.gameObject);
            }
        }
    }

    private static void MobilePick(System.Action<GameObject> m_Do)
    {
        if (Input.touchCount != 1)
        {
            return;
        }
        if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            if (Physics.Raycast(ray, out hit))
            {
                // Logs the hit object's name before invoking the callback.
                Debuger.Log("我们点击的物体的名字：" + hit.transform.name);
                m_Do(hit.transform.gameObject);
            }
        }
    }

    #endregion
}
