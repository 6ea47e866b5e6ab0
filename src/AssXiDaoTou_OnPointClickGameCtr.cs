/*
 * Acts as a clickable game piece. Each click appends the piece's name to the parent game
 * controller's list, asks the controller to judge the last two clicks, and pulses the piece's
 * scale up to 1.2 and back over 0.6 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class AssXiDaoTou_OnPointClickGameCtr : MonoBehaviour,IPointerClickHandler,IPointerDownHandler

{
    AssXiDaoTou_MyGameCtr core;
	// Use this for initialization
	void Start () 
	{
        core = GetComponentInParent<AssXiDaoTou_MyGameCtr>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void OnPointerClick(PointerEventData eventData)
    {
        core.myList.Add(eventData.pointerEnter.name);
        Debug.Log("点击的长度是=" + core.myList.Count);
        if (core.checkNum())
        {
            core.Desappear();
        }
        else if (core.myList.Count > 1)
        {
            if (core.myList.Count == 1)
            {
                
            }
            else if (core.myList.Count > 1)
            {
                // A mismatch is flagged only when the list length is even, so a third click is
                // compared with the second without an error. A match is checked first, at any
                // length.
                if (core.myList[core.myList.Count - 1] != core.myList[core.myList.Count - 2])
                {
                    if (core.myList.Count % 2 == 0)
                    {
                        core.DesappearError();
                        Debug.Log("点击的物体不同");
                    }
                }
            }
        }

        StartCoroutine(itweenmove(eventData.pointerEnter.gameObject));
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    IEnumerator itweenmove(GameObject obj)
    {
        iTween.ScaleTo(obj, new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(obj, new Vector3(1f, 1f, 1f), 0.3f);
    }
}
