/*
 * Links one Scrollbar to a 3D setup, chosen by isPingMuOrShuangFeng. When it is true, SliderPinMu
 * moves pinMu along local x between MaxDis and MinDis and shrinks guangDeDongXi and HeiYingtrans.
 * When it is false, SliderShuangFeng scales ShuangFengPingMu's x between MinDis and MaxDis. Either
 * path then turns off camera look and rebuilds the grid's cell size and spacing from both
 * scrollbar values. Changes apply only while CanTiaoJie and isCanSlider are both true. Pointer up
 * or exit hands control back through PinnMuCtr.CtrOpenOrNot(true).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AssWuLiNew_SliderChange : MonoBehaviour, IEventSystemHandler, IPointerUpHandler, IPointerExitHandler
{
    public Scrollbar SliderShuangFeng;

    public GameObject guangDeDongXi;

    public Scrollbar SliderPinMu;

    public Transform pinMu;

    private Vector3 position;

    public float MaxDis;

    public float MinDis;

    public AssWuLiNew_CameraCtrGai PinnMuCtr;

    public AssWuLiNew_CameraCtrGai ShuangFengPingMuCtr;

    public GameObject mainCtr;

    public bool CanTiaoJie = true;

    public Transform ShuangFengPingMu;

    private Vector3 ShuangFengPingMuXScale;

    public float MaxSpace = 0.03f;

    public float MinSpace = 0.01f;

    public GridLayoutGroup myGrid;

    private float ValueSpacing;

    public bool isPingMuOrShuangFeng = true;

    private AxisEventData eventData;

    public TextMesh shuangfengt;

    public TextMesh pinmut;

    public TextMesh shuangfengt2;

    public TextMesh pinmut2;

    public bool isCanSlider = true;

    public float HeiYing = 0.2f;

    public Transform HeiYingtrans;

    void Start()
    {
        SliderPinMu.value = 0;
        SliderShuangFeng.value = 0;
        // The scrollbars are zeroed before ini adds listeners, so the reset triggers no callback;
        // ini also records the starting y and z that later calculations keep.
        ini();
        // Full scale matches slider value 0, where Caculateposion gives temp = 1.
        guangDeDongXi.transform.localScale = new Vector3(1, 1, 1);

    }

    void OnEnable()
    {
        shuangfengt.gameObject.SetActive(true);
        pinmut.gameObject.SetActive(true);
        HeiYingtrans.transform.localScale = new Vector3(1, 1, 1);
    }

    void OnDisable()
    {
        // Puts the pin-mu layout back to its slider-0 state (x = MaxDis, full scales) without
        // changing the scrollbar value, so the grid is still computed from whatever the scrollbars
        // currently show.
        if (isPingMuOrShuangFeng && CanTiaoJie && isCanSlider)
        {
            Caculateposion(MaxDis, MinDis, 0);
            pinMu.localPosition = position;
            LookObjHelper.SetCanDo(false);
            CaculateTianWenSpacing(SliderShuangFeng, SliderPinMu, MaxSpace, MinSpace);
        }
        shuangfengt.gameObject.SetActive(false);
        pinmut.gameObject.SetActive(false);
        
    }

    void ini()
    {
        if (pinMu)
        {
            position = pinMu.localPosition;
        }
        if (ShuangFengPingMu)
        {
            ShuangFengPingMuXScale = ShuangFengPingMu.localScale;
        }
        if (isPingMuOrShuangFeng)
        {
            // ini runs only from Start, so each component registers exactly one listener.
            SliderPinMu.onValueChanged.AddListener(delegate (float p)
            {
                if (CanTiaoJie && isCanSlider)
                {
                    Caculateposion(MaxDis, MinDis, p);
                    pinMu.localPosition = position;
                    LookObjHelper.SetCanDo(false);
                    CaculateTianWenSpacing(SliderShuangFeng, SliderPinMu, MaxSpace, MinSpace);
                }
            });
        }
        else
        {
            SliderShuangFeng.onValueChanged.AddListener(delegate (float p)
            {
                if (CanTiaoJie && isCanSlider)
                {
                    CaculateShuangFengPingMuXScale(MaxDis, MinDis, p);
                    ShuangFengPingMu.localScale = ShuangFengPingMuXScale;
                    LookObjHelper.SetCanDo(false);
                    CaculateTianWenSpacing(SliderShuangFeng, SliderPinMu, MaxSpace, MinSpace);
                }
            });
        }
    }

    /// <summary>
    /// The denominator is at least 0.5 because scrollbar values stay in 0–1. Example: PingMu 0 and
    /// Shuangfeng 0 give temp 3, spacing 0.003 and cell width 0.08. Both at 1 give temp ≈ 0.333,
    /// spacing ≈ 0.00033 and width ≈ 0.0533.
    /// </summary>
    void CaculateTianWenSpacing(Scrollbar Shuangfeng, Scrollbar PingMu, float MaxSpacing, float MinSpacing)
    {
        float temp = (-PingMu.value + 1.5f) / (Shuangfeng.value + 0.5f);
        float xSpacing = 0.001f * temp;
        float xSize = 0.05f + 0.01f * temp;
        myGrid.spacing = new Vector2(xSpacing, 0);
        myGrid.cellSize = new Vector2(xSize, 0.3f);
    }

    void Caculateposion(float Max, float Min, float m)
    {
        // m = 0 yields Max and m = 1 yields Min; e.g. Max 0.5, Min 0.1, m 0.5 gives x 0.3, temp
        // 0.9 (text "90.00"), and with HeiYing 0.2 a shadow scale of 0.9.
        float x = (-Max + Min) * m + Max;
        position = new Vector3(x, position.y, position.z);
        float temp = 1.0f - 0.2f * m;
        float heiyingDongxi = -m * HeiYing + 1f;

        guangDeDongXi.transform.localScale = new Vector3(temp, 1, 1);
        if (pinmut2)
        {
            pinmut2.text = (temp * 100).ToString("f2"); 
        }
        HeiYingtrans.transform.localScale = new Vector3(heiyingDongxi, heiyingDongxi, heiyingDongxi);
    }

    void CaculateShuangFengPingMuXScale(float Max, float Min, float m)
    {
        // Runs the opposite way to Caculateposion: m = 0 yields Min and m = 1 yields Max; an x of
        // 1 shows "0.0230".
        float x = (Max - Min) * m + Min;
        ShuangFengPingMuXScale = new Vector3(x, ShuangFengPingMuXScale.y, ShuangFengPingMuXScale.z);
        if (shuangfengt2)
        {
            shuangfengt2.text = (x * 0.023f).ToString("f4");
        }
    }

    /// <summary>
    /// Shared gate checked by both slider listeners and by OnDisable.
    /// </summary>
    public void PingMuCanDo(bool m)
    {
        CanTiaoJie = m;
    }
    /// <summary>
    /// 当外界触发界面任意部分时
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (isCanSlider)
        {
            PinnMuCtr.CtrOpenOrNot(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (isCanSlider)
        {
            PinnMuCtr.CtrOpenOrNot(true);
        }
    }
}
