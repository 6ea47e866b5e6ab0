/*
 * Forwards a click on a scene object to the matching window method of the
 * AssDianGongDianZi_CtrMove on the object named Canvas, after hiding ShanShuo and playing AniName
 * on myAni when they are set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public enum ClickObj
{
    DianYaBiao,
DianYuan,
XianQuan



}
public class AssDianGongDianZi_WhenClickObj : MonoBehaviour,IPointerClickHandler
{
    private AssDianGongDianZi_CtrMove myCtr;
    public ClickObj myClick = ClickObj.DianYaBiao;
    public Animator myAni;
    public string AniName;
    public GameObject ShanShuo;
    void Start()
    {
        // The object named Canvas must be active at Start for Find to locate it.
        myCtr = GameObject.Find("Canvas").GetComponent<AssDianGongDianZi_CtrMove>();
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (ShanShuo)
        {
            ShanShuo.SetActive(false);
        }
        if (myAni && AniName != string.Empty)
        {
            myAni.Play(AniName);
        }

        print(name);
        switch (myClick)
        {
            case ClickObj.DianYaBiao:
            myCtr.DianYaBiao();
              break;
            case ClickObj.DianYuan:
            myCtr.DianYuanBiao();
                break;
            case ClickObj.XianQuan:
            myCtr.OpenXianQuanWindows();
                break;
            default:
                break;
        }
    }
}
