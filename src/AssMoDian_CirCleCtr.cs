/*
 * Turns a finger dragged around a dial into CurveNum, which sets the fill of myCurve and the x
 * scale of DaoDianGouDao. Pressing on an object named "xuanzhuan" turns off camera gestures
 * through LookObjHelper_MoDian.SetCanDo(false). The needle and value update only while that flag
 * is false, and releasing the dial turns gestures back on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AssMoDian_CirCleCtr : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    private Vector2 myIma;
    private Vector2 deltapos;
    private Vector2 vecnor;
    public Image Caozuo;
    public Image zhizhen;
    private float fillAmountValue;
    public Camera m_MainCamera;
    public float Width;
    public bool isScreenPitch = false;//是否全屏接触,1920为全屏，1280为不全屏

    public Text mytext;
    public Text mytext2;

    private float CurveNum;
    private bool dialHeld;//手指按在旋转圈上
    public Image myCurve;

    public GameObject DaoDianGouDao;//这个物体上有修改isTest的脚本
    public bool isTest;//为了管理DaoDianGouDao这个物体上的脚本
    void Start()
    {
        if (!isScreenPitch)
        {
            // The dial's centre, in screen pixels, is (1920, 0), or (Width, 0) when isScreenPitch
            // is set.
            myIma = new Vector2(1920, 0);
        }
        else
        {
            myIma = new Vector2(Width, 0);
        }
    }

    void OnEnable()
    {
        // Every time the component is enabled, the value restarts at 1.
        CurveNum = 1;
    }

    /// <summary>
    /// 手指在旋转圈内滑动时，根据触摸位置旋转指针并更新曲线数值
    /// </summary>
    void ChangeValueTwo()
    {
        if (Input.touchCount > 0)
        {
            GetDeltaPos(myIma, Input.GetTouch(0).position);
        }

        // A zero y would divide by zero in the x / y ratios below.
        if (deltapos.y != 0 && Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved && LookObjHelper_MoDian.m_CtrlCanDo == false)
            {
                print("指针的数值2是" + (-Mathf.Atan(deltapos.x / deltapos.y) * 60 - 90));
                zhizhen.rectTransform.localEulerAngles = new Vector3(0, 0, -Mathf.Atan(deltapos.x / deltapos.y) * Mathf.Rad2Deg - 90);

                mytext.text = ((deltapos.x) / (deltapos.y)).ToString();
                mytext2.text = (Mathf.Atan(deltapos.x / deltapos.y) * Mathf.Rad2Deg + 90).ToString();
                // atan of x / y lies between -π/2 and π/2, so the result runs from about -0.05 to
                // 2.15. For example, a ratio of -1 gives atan -0.785, then (-0.524 + 1) × 1.05 ≈
                // 0.50.
                float myNum = (Mathf.Atan(deltapos.x / deltapos.y) * 2 / 3 + 1) * 1.05f;//系数转换
                CurveNum = ShuJuChuLi(myNum);
            }
        }
    }

    /// <summary>
    /// Values below 0.05 become 0, and values strictly between 0.95 and 1.05 snap to 1. Everything
    /// else passes through unchanged.
    /// </summary>
    float ShuJuChuLi(float Num)
    {
        if (Num < 0.05f)
        {
            Num = 0;
        }
        else if (Num > 0.95f && Num < 1.05f)
        {
            Num = 1;
        }
        return Num;
    }

    void GetDeltaPos(Vector2 vec, Vector2 vec2)
    {

        vecnor = new Vector2(-vec.x + vec2.x, -vec.y + vec2.y);


        // This is the unit direction from the centre, scaled to length 300; later code uses only
        // the ratio x / y.
        deltapos = new Vector2(vecnor.normalized.x * 300, vecnor.normalized.y * 300);

    }

    void Update()
    {
        if (myCurve)
        {
            myCurve.fillAmount = CurveNum;
        }

        if (DaoDianGouDao)
        {
            // x scale runs from 0.09 at CurveNum 0 down to 0.01 at 1, and below 0.01 (but not below 0)
            // for larger values.
            DaoDianGouDao.transform.localScale = new Vector3(Mathf.Max(0f, 0.08f * (1 - CurveNum) + 0.01f), 0.4f, 0.4f);
        }

        ChangeValueTwo();

    }


    public void OnPointerUp(PointerEventData eventData)
    {
        // Gestures are turned back on only if the press started on the dial.
        if (dialHeld)
        {
            dialHeld = false;
            LookObjHelper_MoDian.SetCanDo(true);
            mytext.text = "手指离开了旋转圈";
            Debug.Log("1");
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.pointerEnter != null && eventData.pointerEnter.name == "xuanzhuan")
        {
            dialHeld = true;
            LookObjHelper_MoDian.SetCanDo(false);
            mytext.text = "手指进入了旋转圈";
            Debug.Log("2");
        }
    }
}
