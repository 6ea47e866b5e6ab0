/*
 * Entry point of the balance scene, reached as a singleton on the "GameLoop" object. Start
 * initialises TianPingManager, registers three states with WxlClassStateManager, and routes menu
 * buttons to BtnDo, which switches state by button name. ShiYong and ZhuYi play a numbered sound
 * and show the matching text in showText. The nested state classes either open and close the
 * measuring exercise, or clear that text and stop sound on exit.
 */
using UnityEngine;
using UnityEngine.UI;
using WxlDebug;

public class ar_wlsy_tianping_2018424 : MonoBehaviour {
    private static ar_wlsy_tianping_2018424 m_Instance;
    public static ar_wlsy_tianping_2018424 Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_tianping_2018424>();
                // Logs when no component is found; the property then returns null.
                if (m_Instance == null)
                {
                    Debug.Log("没有找到GameLoop无法实例化");
                }
            }
            return ar_wlsy_tianping_2018424.m_Instance;
        }
    }

    public GameObject showText;
    public Text text;
    /// <summary>
    /// Passed as the second argument to every WxlHelper.PaiBanText call.
    /// </summary>
    public int thehang = 20;
    private void Start()
    {
        Debug.Log("物理实验：天平");
        // Runs before any state change. Init ends with Close, and the measuring state's OnEnter
        // later calls Open.
        TianPingManager.Instance.Init();
        showText.SetActive(false);
        WxlManagerCtrl.CameraManager.SetGuiWei(20, 180, 50);
        // These names are the keys that BtnDo passes to ChangeState.
        WxlClassStateManager.Instance.AddState("TianPingShiYong",WxlUtil.ManagerIntance<TianPingShiYong>());
        WxlClassStateManager.Instance.AddState("TianPingCeLiang",WxlUtil.ManagerIntance<TianPingCeLiang>());
        WxlClassStateManager.Instance.AddState("TianPingZhuYi",WxlUtil.ManagerIntance<TianPingZhuYi>());
        DraButtonManager.AddButtonParent(transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject, BtnDo);
    }

    public void BtnDo(GameObject obj)//按钮调用
    {
        // Runs first for every button, whether or not its name is matched below.
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)");
                // btn_1 passes null to ChangeState instead of a state name.
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("Main (2)");
                WxlClassStateManager.Instance.ChangeState("TianPingShiYong");
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("TianPingCeLiang");
                WxlManagerCtrl.TipManager.ShowTip("选择任意一个被测物体，放置到天平的左面托盘。");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("Main (4)");
                WxlClassStateManager.Instance.ChangeState("TianPingZhuYi");
                break;
            default:
                break;
        }
    }

    public void ShiYong(int index)
    {
        showText.SetActive(true);
        // Indexes 1 to 3 each pick a sound "B (n)" and a text. Any other index shows the panel
        // with whatever text it already holds and plays nothing.
        switch (index)
        {
            case 1:
                WxlManagerCtrl.SoundManager.Play("B (1)");
                text.text = WxlHelper.PaiBanText("使用前应调节底座调节螺母，直至水准仪显示水平，以保证支柱铅直。", thehang);
                break;
            case 2:
                WxlManagerCtrl.SoundManager.Play("B (2)");
                text.text = WxlHelper.PaiBanText("将横梁上副刀口调整好并将游码移至零点处，转动启动旋钮升起横梁，观察指针摆动情况，若指针在标尺中线左右对称摆动，说明天平零点已调好；若不对称应立即放下横梁，调节横梁两端的平衡螺母，再观察，直至调好为止。", thehang);
                break;
            case 3:
                WxlManagerCtrl.SoundManager.Play("B (3)");
                text.text = WxlHelper.PaiBanText("一般将物体放在左盘，砝码放在右盘，升起横梁观察平衡，若不平衡按操作程序反复增减砝码直至平衡为止。平衡时，砝码与游码读数之和即为物体的质量。", thehang);
                break;
            default:
                break;
        }
    }

    public void ZhuYi(int index)
    {
        showText.SetActive(true);
        // Same pattern for indexes 1 to 8, with sounds "C (n)".
        switch (index)
        {
            case 1:
                WxlManagerCtrl.SoundManager.Play("C (1)");
                text.text = WxlHelper.PaiBanText("（1）应保持天平的干燥、清洁，尽可能放置在固定的实验台上，不宜经常搬动。", thehang);
                break;
            case 2:
                WxlManagerCtrl.SoundManager.Play("C (2)");
                text.text = WxlHelper.PaiBanText("（2）称衡中使用启动旋钮要轻升轻放，切勿突然升起和放下，以免刀口撞击。被测物理和砝码应尽量放在托盘中央。", thehang);
                break;
            case 3:
                WxlManagerCtrl.SoundManager.Play("C (3)");
                text.text = WxlHelper.PaiBanText("（3）被称物理的质量不能超过天平的称量。", thehang);
                break;
            case 4:
                WxlManagerCtrl.SoundManager.Play("C (4)");
                text.text = WxlHelper.PaiBanText("（4）调节平衡螺母、加减砝码、更换被测物、移动游码时，必须将横梁放下进行。", thehang);
                break;
            case 5:
                WxlManagerCtrl.SoundManager.Play("C (5)");
                text.text = WxlHelper.PaiBanText("（5）加减砝码、移动游码必须用砝码镊子，严谨用手直接操作，天平使用完毕，将横梁放下，砝码放入砝码盒，托盘架从副刀口取下置于横梁两端。", thehang);
                break;
            case 6:
                WxlManagerCtrl.SoundManager.Play("C (6)");
                text.text = WxlHelper.PaiBanText("（6）天平台附件均标有数字序号，它们与天平应保持严格配套，绝对不允许随意更换。", thehang);
                break;
            case 7:
                WxlManagerCtrl.SoundManager.Play("C (7)");
                text.text = WxlHelper.PaiBanText("（7）待测物体悬在液体中称量时，切勿与杯壁或杯底接触，也不允许局部露出液面。", thehang);
                break;
            case 8:
                WxlManagerCtrl.SoundManager.Play("C (8)");
                text.text = WxlHelper.PaiBanText("（8）物体浸没在液体中时，物体上的气泡必须清除干净。", thehang);
                break;
            default:
                break;
        }
    }

    private void OnDestroy()
    {
        WxlClassStateManager.CleanInstance();
    }

    /// <summary>
    /// Measuring state. Entering switches to model 1 and opens the balance exercise. Leaving
    /// switches back to model 0 and calls Close, which returns all items and zeroes the totals.
    /// </summary>
    public class TianPingCeLiang : MonoBehaviour,IWxlStateBase
    {
        public void Init()
        {
        }

        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            TianPingManager.Instance.Open();
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            TianPingManager.Instance.Close();
        }
    }
    /// <summary>
    /// Entering does nothing. Leaving hides and clears the shared text and stops sound, so what
    /// ShiYong or ZhuYi left does not carry into the next state.
    /// </summary>
    public class TianPingShiYong : MonoBehaviour,IWxlStateBase
    {
        public void Init()
        {

        }

        public void OnEnter()
        {

        }

        public void OnExit()
        {
            ar_wlsy_tianping_2018424.Instance.showText.SetActive(false);
            ar_wlsy_tianping_2018424.Instance.text.text = string.Empty;
            WxlManagerCtrl.SoundManager.Stop();
        }
    }

    /// <summary>
    /// Same exit behaviour as TianPingShiYong.
    /// </summary>
    public class TianPingZhuYi : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {

        }

        public void OnEnter()
        {
        }

        public void OnExit()
        {
            ar_wlsy_tianping_2018424.Instance.showText.SetActive(false);
            ar_wlsy_tianping_2018424.Instance.text.text = string.Empty;
            WxlManagerCtrl.SoundManager.Stop();
        }
    }
}
