/*
 * Generic close handler. A pointer click turns camera look control back on through LookObjHelper,
 * then Close activates every m_ObjShow object and deactivates every m_ObjShowNot object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AssWuliNew_OnCloseClick : MonoBehaviour, IPointerClickHandler
{
    public GameObject[] m_ObjShow;

    public GameObject[] m_ObjShowNot;

    void Start()
    {
    }

    private void M_ObjShow(bool bo, GameObject[] Objs)
    {
        // Entries are not null-checked here, so every slot must be assigned.
        for (int i = 0; i < Objs.Length; i++)
        {
            Objs[i].gameObject.SetActive(bo);
        }
    }
    /// <summary>
    /// 通用的关闭点击
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        print("点击成功了");
        LookObjHelper.SetCanDo(true);
        Close();
    }

    public void Close()
    {
        // The show list runs before the hide list, so an object listed in both ends up hidden.
        M_ObjShow(true, m_ObjShow);
        M_ObjShow(false, m_ObjShowNot);
    }
}
