/*
 * Shows every object in m_ObjShow and hides every object in m_ObjShowNot, either on a pointer
 * click or when AssDianWeiDeDuoZhiXing_MainCtr calls Close at the start of each step.
 */
using UnityEngine;

#pragma warning disable 0414
#pragma warning disable 168
public class AssDianWeiDeDuoZhiXing_OnCloseClick : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler {
    public GameObject[] m_ObjShow;
    public GameObject[] m_ObjShowNot;
    // Use this for initialization
    void Start () {
		
	}
	private void M_ObjShow(bool bo, GameObject[]Objs)
    {
        for (int i = 0; i < Objs.Length; i++)
        {
            Objs[i].gameObject.SetActive(bo);
        }
    }
    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        print("点击成功了");
        Close();
    }
    /// <summary>
    /// The show list is applied first, so an object listed in both arrays ends up inactive.
    /// </summary>
    public void Close()
    {
        M_ObjShow(true, m_ObjShow);
        M_ObjShow(false, m_ObjShowNot);
    }
}
