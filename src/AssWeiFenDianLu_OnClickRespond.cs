/*
 * On a pointer click while CanUse is true, calls myCam's CamCtr if one is assigned, clears the
 * guide and text on the picHint object, hides CloseObj, shows OpenObj, and points CamTwo at
 * layerNum over the left 90% of the screen.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AssWeiFenDianLu_OnClickRespond : MonoBehaviour, IPointerClickHandler
{
    public AssDianGongDianZi_CameraCtrGai myCam;
    public AssDianWeiDeDuoZhiXing_YinDaoCtr myCtr;
    [SerializeField]
    public Camera CamTwo;

    [SerializeField]
    private GameObject[] CloseObj;
    [SerializeField]
    private GameObject[] OpenObj;

    private Animator myAni;
    private AssDianWeiDeDuoZhiXing_YinDaoCtr PicHint;
    /// <summary>
    /// Used directly as a culling mask, so it is a bitmask: 256 shows layer 8 only.
    /// </summary>
    public int layerNum;
    /// <summary>
    /// AssWeiFenDianLu_MainCtrTwo sets this false in B2 and B3 and true again in SetInvisble.
    /// </summary>
    public bool CanUse = true;
    // Use this for initialization
    void Start()
    {
        myAni = GetComponent<Animator>();
        // An object named picHint with that component must exist when Start runs.
        PicHint = GameObject.Find("picHint").GetComponent<AssDianWeiDeDuoZhiXing_YinDaoCtr>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (CanUse)
        {
            if (myCam)
            {
                myCam.CamCtr();
            }
            PicHint.CloseYinDaoAndText();
            for (int i = 0; i < CloseObj.Length; i++)
            {
                CloseObj[i].SetActive(false);
            }
            for (int i = 0; i < OpenObj.Length; i++)
            {
                OpenObj[i].SetActive(true);
            }
            CamTwo.cullingMask = layerNum;
            CamTwo.rect = new Rect(0f, 0f, 0.9f, 1f);
        }
    }
}
