/*
 * Lets a UI element be dragged by pointer while keeping the grab point under the finger, then
 * snaps it into a fixed box when the drag ends. OnPointerDown stores the offset between Obj and
 * the press point in canvas space, OnDrag adds that offset to each new point, and OnEndDrag clamps
 * Obj to -300..300 on x and -60..60 on y.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class AssDianGongDianZi_MyDrag : MonoBehaviour,IDragHandler,IEndDragHandler,IPointerDownHandler,IPointerUpHandler,IPointerEnterHandler,IPointerExitHandler
{
	public RectTransform Obj;
	public RectTransform canvas;
	private RectTransform imgRect;
	private float xDis,yDis;
	private Vector2 Dis;
	private Vector2 ms;
	private Vector2 offset = Vector2.zero;
      private  Vector3 imgReduceScale=new Vector3(1,1,1);
    private Vector3 imgNormalScale = new Vector3(1, 1, 1);
    private float leftboundary = -300;
    private float rightboundary =300;
    private float Upboundary = -60;
    private float downboundary = 60;
    void Start()
	{
        imgRect = this.GetComponent<RectTransform>();
    }


    public void OnPointerDown(PointerEventData eventData)
	{
		Vector2 uiPos = eventData.position;
		Vector2 uguiWorldPos;
		bool isRect = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas,uiPos,eventData.enterEventCamera,out uguiWorldPos);
		if(isRect)
		{
			// Obj at (100,0) pressed at local (90,10) gives offset (10,-10), so dragging to
			// (200,10) places Obj at (210,0).
			offset = Obj.anchoredPosition - uguiWorldPos;
		}
	}
	public void OnDrag(PointerEventData eventData)
	{
		Vector2 uiPos = eventData.position;
		Vector2 uguiWorldPos;
		bool isRect = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas,uiPos,eventData.enterEventCamera,out uguiWorldPos);
		if(isRect)
		{
			ms = offset + uguiWorldPos;
            xDis = Mathf.Clamp(ms.x,leftboundary,rightboundary);
            yDis = Mathf.Clamp(ms.y, Upboundary, downboundary);
            Dis = new Vector2(xDis,yDis);
			// Obj follows the pointer unclamped while dragging; the box is applied only in
			// OnEndDrag.
			Obj.anchoredPosition =offset + uguiWorldPos;
		}
	}

    IEnumerator moveTo(Vector2 ab,Vector2 cd)
    {
        if (Vector2.Distance(ab, cd)<0.1f)
        {
            ab = Vector2.Lerp(ab, cd, 0.5f);
            yield return null;
        }
        
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        offset = Vector2.zero;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        // A release at (350,80) snaps to (300,60).
        xDis = Mathf.Clamp(Obj.anchoredPosition.x, leftboundary, rightboundary);
        yDis = Mathf.Clamp(Obj.anchoredPosition.y, Upboundary, downboundary);
        Dis = new Vector2(xDis, yDis);
        Obj.anchoredPosition = Dis;
        offset = Vector2.zero;

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        imgRect.localScale = imgReduceScale;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        imgRect.localScale =imgNormalScale;
    }
}
