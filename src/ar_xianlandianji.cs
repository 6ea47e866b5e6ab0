/*
 * A clickable point: while canClick is set, a Button click turns on xianlan, or xianlan2 for an
 * isSpacisel point when any of qitahongxian[0..2] is active, and then raises ToClick.
 */
using UnityEngine;
using UnityEngine.UI;
using WxlDebug;

public class ar_xianlandianji : MonoBehaviour
{
    public bool canClick;
    public bool isSpacisel;
    public event handles ToClick;//点击事件

    public GameObject xianlan;
    public GameObject xianlan2;
    Button myBtn;
    public GameObject[] qitahongxian;
    // Use this for initialization
    void Start()
    {
        myBtn = GetComponent<Button>();
        myBtn.onClick.AddListener(BtnClick);
    }
    //触发具体的点击响应事件
    public void OnPointerCLick()
    {
        if (ToClick != null)
        {
            ToClick();
        }
        print("ToClick");
    }
    //按钮点击事件
    public void BtnClick()
    {
        print("BtnClick+"+name);
        if (canClick)
        {
            if (isSpacisel)
            {
                // Needs at least three qitahongxian entries.
                if (qitahongxian[0].activeInHierarchy||qitahongxian[1].activeInHierarchy||qitahongxian[2].activeInHierarchy)
                {
                    xianlan2.SetActive(true);
                }
                else
                {
                    xianlan.SetActive(true);
                }
            }
            else if(!isSpacisel)
            {
                xianlan.SetActive(true);
            }

            // Raised after the object is turned on, so ToClick handlers already see it as active.
            OnPointerCLick();
        }
    }
}
