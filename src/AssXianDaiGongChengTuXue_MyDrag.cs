/*
 * Lets the user drag the Obj panel across the canvas. OnPointerDown records the gap between Obj's
 * anchored position and the pointer in canvas space. OnDrag keeps Obj at the pointer plus that gap
 * so it does not jump to the finger, and OnEndDrag clamps the final spot into a fixed box. Pointer
 * enter and exit set this element's scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drags Obj within canvas. From the press until the drag ends, the gesture step values are zero so
/// the swipe does not also rotate the model. OnPointerUp and OnEndDrag set them back to 5.
/// </summary>
public class AssXianDaiGongChengTuXue_MyDrag : MonoBehaviour,IDragHandler, IEndDragHandler,IPointerDownHandler,IPointerUpHandler,IPointerEnterHandler,IPointerExitHandler {

    public RectTransform Obj;
    public RectTransform canvas;

    private RectTransform imgRect;

    private Vector2 offset = new Vector2();
    private Vector3 imgReduceScale = new Vector3(1, 1, 1);
    private Vector3 imgNormalScale = new Vector3(1, 1, 1);

    private AssQiuZuoYuanZhu_BallValveGesture myG;

    float xDis, yDis;
    Vector2 Dis,ms;
    void Start()
    {
        imgRect = GetComponent<RectTransform>();
        // Searches this object and its children, so a gesture component must exist there before
        // any press or the step writes throw.
        myG = GetComponentInChildren<AssQiuZuoYuanZhu_BallValveGesture>();
    }
    void OnDisable()
    {
        // Moves this element, not Obj, back to a fixed local spot when it is disabled.
        transform.localPosition = new Vector3(-83, 244, 0);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        Vector2 screenP = eventData.position;
        Vector2 localPos = new Vector2();
        // enterEventCamera may be null for an overlay canvas, which this conversion accepts; steps
        // are only zeroed when the point maps onto the canvas plane.
        bool isRect = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, screenP, eventData.enterEventCamera, out localPos);
        if (isRect)
        {
            offset = Obj.anchoredPosition - localPos;
            myG.mleft = 0;
            myG.mright = 0;
            myG.mup = 0;
            myG.mdown = 0;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 screenP = eventData.position;
        Vector2 localPos = new Vector2();
        bool isRect = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, screenP, eventData.enterEventCamera, out localPos);
        if (isRect)
        {
            ms = localPos + offset;
            // These clamped values are not applied here; during the drag Obj follows the pointer
            // freely and the box is enforced only on release.
            xDis = Mathf.Clamp(ms.x, -600, 600);
            yDis = Mathf.Clamp(ms.y, 20, 390);
            Dis = new Vector2(xDis, yDis);
            Obj.anchoredPosition = localPos + offset;
        }
    }
    IEnumerator moveTo(Vector2 ab,Vector2 cd)
    {
        if (Vector2.Distance(ab, cd) < 0.1f)
        {

            ab = Vector2.Lerp(ab,cd,0.5f);
            yield return null;
        }
       
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        offset = Vector2.zero;
        myG.mleft = 5;
        myG.mright = 5;
        myG.mup = 5;
        myG.mdown = 5;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Clamps into x -600..600 and y 20..390; e.g. a release at (700, 10) snaps Obj to (600,
        // 20).
        xDis = Mathf.Clamp(Obj.anchoredPosition.x, -600, 600);
        yDis = Mathf.Clamp(Obj.anchoredPosition.y, 20, 390);
        Dis = new Vector2(xDis, yDis);
        Obj.anchoredPosition = Dis;
        offset = Vector2.zero;
        myG.mleft = 5;
        myG.mright = 5;
        myG.mup = 5;
        myG.mdown = 5;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Both scale fields hold (1,1,1), so enter and exit leave the size unchanged unless they
        // are edited.
        imgRect.localScale = imgReduceScale;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        imgRect.localScale = imgNormalScale;
    }
}
