/*
 * Uses DOTween to scale the RectTransform to 1.1 over half a second while the pointer is over it,
 * and back to 1 when the pointer leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class WxlUIAnimator : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{

    private RectTransform rec;
    private float max = 1.1f;
    private float mix = 1f;

    private float time = 0.5f;

    // Use this for initialization
	void Start () {
        rec = GetComponent<RectTransform>();
	}

    /// <summary>
    /// 进入
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerEnter(PointerEventData eventData)
    {
        rec.DOScale(new Vector3(max, max, max), time);
    }


    /// <summary>
    /// 离开
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerExit(PointerEventData eventData)
    {
        rec.DOScale(new Vector3(mix, mix, mix), time);
    }

}
