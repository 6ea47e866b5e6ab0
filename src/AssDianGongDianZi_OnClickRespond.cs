/*
 * Handles a click on a model: when CanUse is set, it re-applies the orbit camera, closes the guide
 * hint, hides CloseObj, shows OpenObj and points CamTwo at the layers in layerNum. The MainCtr
 * script turns CanUse off while its narrated steps play.
 */
using EasyAR;
using UnityEngine;

#pragma warning disable 0414
#pragma warning disable 168
public class AssDianGongDianZi_OnClickRespond : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
{
    public AssDianGongDianZi_CameraCtrGai myCam;
    [SerializeField]
    public Camera CamTwo;
    [SerializeField]
    //关闭模型
    private GameObject[] CloseObj;
    [SerializeField]
    //打开模型
    private GameObject[] OpenObj;

    //点击模型预期显示内容
    public int layerNum;

    /// <summary>
    /// Cleared by AssDianWeiDeDuoZhiXing_MainCtr during B1/B2/B3 and set again in SetInvisble.
    /// </summary>
    public bool CanUse = true;
    private Animator myAni;
    private AssDianWeiDeDuoZhiXing_YinDaoCtr PicHint;
    // Use this for initialization
    void Start()
    {
        myAni = GetComponent<Animator>();
        // GameObject.Find only finds active objects, so picHint must be active when Start runs.
        PicHint = GameObject.Find("picHint").GetComponent<AssDianWeiDeDuoZhiXing_YinDaoCtr>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        print(eventData.pointerEnter.name);
        if (CanUse)
        {
            if (myCam)
            {
                myCam.CamCtr();
            }
            // The hint deactivates its own GameObject here.
            PicHint.CloseYinDaoAndText();
            for (int i = 0; i < CloseObj.Length; i++)
            {
                if (CloseObj[i])
                {
                    CloseObj[i].SetActive(false);
                }
            }
            for (int i = 0; i < OpenObj.Length; i++)
            {
                if (OpenObj[i])
                {
                    OpenObj[i].SetActive(true);
                }
            }
            // layerNum is a raw bit mask, not a layer index: 256 (1 << 8) shows only layer 8.
            CamTwo.cullingMask = layerNum;
            CamTwo.rect = new Rect(0, 0, 0.9f, 1);
        }

    }
}
