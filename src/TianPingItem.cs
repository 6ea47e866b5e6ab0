/*
 * A draggable piece of the balance scene. Pressing it locks the camera through
 * WxlManagerCtrl.CameraManager. On release it checks how close it was dropped to a target held by
 * TianPingManager.Instance. Items with isFama set are measured against faMaEnd and feed their
 * quality into the manager's weight total; other items are measured against ObjEnd and set the
 * manager's model quality. The enterState field makes each entry and each exit count once, and
 * Close resets that field without touching the manager's totals.
 */
using UnityEngine;
using WxlDebug;

public class TianPingItem : MonoBehaviour
{
    private enum EnterState
    {
        Nei,
        Wai
    }

    public bool isFama = false;
    EnterState enterState = EnterState.Wai;
    BoxCollider baseBox;
    /// <summary>
    /// Holds a copy of gameObject.name taken in Awake; the manager's ShowCeObj matches this string
    /// against "jin", "MianHua" and "Mu".
    /// </summary>
    private string name = string.Empty;
    public float quality = 0;
    private GameObject nieZi;

    private GameObject basePosition;
    public GameObject endPosition;
    private TextMesh text;
    private void Awake()
    {
        // Captured before any move, so GuiWei can send the item back to where it started.
        basePosition = WxlHelper.BasePosition(gameObject);
        name = gameObject.name;
        baseBox = GetComponent<BoxCollider>();
        if (baseBox != null)
        {
            WxlHelper.AddMouseMove(baseBox.gameObject);
        }
        // Items with isFama set need children named "NieZi" and "Text". The label shows quality
        // with a "g" suffix, so a quality of 5 reads "5g".
        if (isFama)
        {
            nieZi = transform.Find("NieZi").gameObject;
            nieZi.SetActive(false);
            text = transform.Find("Text").GetComponent<TextMesh>();
            text.text = quality + "g";
        }
    }

    private void Start()
    {

        WxlHelper.EventTriggerListener.Get(gameObject).onDown = (GameObject m) => 
        {
            WxlManagerCtrl.CameraManager.SetCanDo(false);
            WxlDebug.Debu.Log(new object[] { name });
            if (isFama)
            {
                nieZi.SetActive(true);
            }
        };
        WxlHelper.EventTriggerListener.Get(gameObject).onUp = (GameObject m) => {
            WxlManagerCtrl.CameraManager.SetCanDo(true);
            WxlDebug.Debu.Log(new object[] { name });
            if(isFama)
            {
                nieZi.SetActive(false);
                // A drop within 1.5 units of faMaEnd counts as inside. The weight is added only on
                // the change from outside to inside, so dropping an item that is already inside
                // only moves it again.
                if (Vector3.Distance(gameObject.transform.position,TianPingManager.Instance.faMaEnd.transform.position) <= 1.5f)
                {
                    if(enterState == EnterState.Wai)
                    {
                        enterState = EnterState.Nei;
                        TianPingManager.Instance.AddWeight(quality);
                    }
                    Move(endPosition);
                }
                else
                {
                    if(enterState == EnterState.Nei)
                    {
                        enterState = EnterState.Wai;
                        TianPingManager.Instance.RemoveWeight(quality);
                        GuiWei();
                    }
                }
            }
            else
            {
                if (Vector3.Distance(gameObject.transform.position, TianPingManager.Instance.ObjEnd.transform.position) <= 1.5f)
                {
                    if (enterState == EnterState.Wai)
                    {
                        enterState = EnterState.Nei;
                        TianPingManager.Instance.ShowCeObj(name);
                        TianPingManager.Instance.SetModelQuality(quality);
                    }
                    Move(TianPingManager.Instance.ObjEnd);
                    WxlManagerCtrl.TipManager.ShowTip("选择并按住砝码，放置到天平右边托盘，三指点击模型之后，可以按住移动模型，游码调节可以直接拖动。");
                }
                else
                {
                    // Only the model quality is reset here. ShowCeObj is not called, so the side
                    // model chosen on entry stays visible.
                    if(enterState == EnterState.Nei)
                    {
                        enterState = EnterState.Wai;
                        TianPingManager.Instance.SetModelQuality(0);
                        GuiWei();
                    }
                }
            }
        };
    }
    /// <summary>
    /// 归位
    /// </summary>
    public void GuiWei()
    {
        WxlHelper.GuiWei(gameObject, basePosition);
    }
    /// <summary>
    /// 移动位置
    /// </summary>
    public void Move(GameObject obj)
    {
        StartCoroutine(WxlHelper.WaitTimeDo(0.2f, () => {
            gameObject.transform.parent = obj.transform.parent;
            gameObject.transform.localPosition = obj.transform.localPosition;
        }));
    }
    public void Close()
    {
        enterState = EnterState.Wai;
    }
}
