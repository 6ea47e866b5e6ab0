/*
 * Runs a meter-reading exercise. Start registers a CeLiang state under the name "CeLiang" and
 * passes main-menu button clicks to BtnDo, where only "btn_3" switches into that state. Entering
 * the state resets the slider and needle, wires the drag and click handlers on the first entry,
 * and shows the measurement list. The user drags the slider to set 0 to 50 Ω and releases it to
 * enable the first ar_xianlandianji clicks. After a second click, Caculation picks resultV from
 * which pair of Xian7 objects is active and turns the needle, and CheckMark grades the typed
 * reading against it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ar_wanyongbiao : MonoBehaviour
{

    private static ar_wanyongbiao m_Instance = null;
    /// <summary>
	/// 用于获取单例 
	/// </summary>
    public static ar_wanyongbiao Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wanyongbiao>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }

    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    /// <summary>
    /// 模块主面板
    /// </summary>
    private GameObject mainBtnParent;

    /// <summary>
    /// The CeLiang state has to be registered under "CeLiang" before btn_3 asks ChangeState for it.
    /// </summary>
    void Start()
    {

        WxlDebug.Debu.Log("动画开始");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;

        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42f);

        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        Init();
        WxlManagerCtrl.CameraManager.SetParama(80, -10, 80, 10, 2);
    }

    void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    /// <summary>
    /// 按钮点击
    /// </summary>
    public void BtnDo(GameObject obj)
    {
        // Runs for every clicked object, even one whose name matches no case.
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                // Each case plays its "B" clip with a callback that plays the matching "Main"
                // clip.
                WxlManagerCtrl.SoundManager.Play("B(1)", () => { WxlManagerCtrl.SoundManager.Play("Main (1)", null); });
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;

            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("B(2)", () => { WxlManagerCtrl.SoundManager.Play("Main (2)", null); });
                WxlClassStateManager.Instance.ChangeState(null);
                break;

            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("B(3)", () => { WxlManagerCtrl.SoundManager.Play("Main (3)", null); });
                // Only btn_3 enters the measurement state; the other buttons pass null.
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("首先调节滑动变阻器(0～50Ω)的阻值");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("B(4)", () => { WxlManagerCtrl.SoundManager.Play("Main (4)", null); });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }

    /// <summary>
    /// 主面板初始化
    /// </summary>
    void Init()
    {
    }

    /// <summary>
    /// 主面板卸载
    /// </summary>
    public void Ondetroy()
    {
        DesAddevents();
    }
    /// <summary>
    /// Shows model 1 on enter and model 0 on exit, then forwards to the outer component through
    /// Instance.
    /// </summary>
    private class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {
        }

        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            Instance.OnEnter();
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            Instance.OnExit();
        }
    }


    private CeLiang celiang;
    /// <summary>
    /// Limits the handler wiring in OnEnter to the first entry, so later entries do not subscribe
    /// the handlers a second time.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// Resistance set by the slider, 30 + 100 × baseValue, so it stays between 0 and 50; Caculation
    /// reads it.
    /// </summary>
    private float HuaDongDianYa;

    /// <summary>
    /// Slider x position, clamped to -0.3..0.2: -0.3 gives 0 Ω and 0.2 gives 50 Ω.
    /// </summary>
    private float baseValue;

    /// <summary>
    /// 测量模块
    /// </summary>

    public GameObject DongSHouShiShiList;//动手实时测量的礼拜。
    public GameObject huaKuaiObj;
    public TextMesh huaKuaiText;
    DraSingleFingerLRUD weightCtrl;

    /// <summary>
    /// Caculation and isTwoXian read the wiring from which of these objects are active, by fixed
    /// index.
    /// </summary>
    public GameObject[] Xian7;
    /// <summary>
    /// Index i is the hint for allXianDianji[i]; both arrays need at least six entries.
    /// </summary>
    public GameObject[] AllHint6;
    public ar_xianlandianji[] allXianDianji;//一个来做3个长度测量的整体审批轴滑动，第一个是黑色。

    private int clickState = 0;//0未点击，1为红色，二位黑色

    //手动输入
    public InputField field;
    public Text resultText;
    /// <summary>
    /// 结果
    /// </summary>
    private float resultV;
    //指针与角度
    public Transform zhizhen;
    public float rotate;
    public Transform topos;

    /// <summary>
    /// 测量模块初始化
    /// </summary>
    public void OnEnter()
    {
        // Runs on every entry, so each visit starts at 50 Ω with the needle at zero.
        HuaKuaiIni();
        if (!isInit)
        {
            isInit = true;
            weightCtrl = GetComponent<DraSingleFingerLRUD>();
            // Dragging stays off until the slider is pressed (see StartHuaDong).
            weightCtrl.CanDo(false);
            weightCtrl.left = () =>
            {
                // A step of 0.025 is 2.5 Ω, so twenty steps go from 0 Ω up to the 50 Ω cap.
                baseValue += MoveSpeed;
                if (baseValue >= 0.2f)
                {
                    baseValue = 0.2f;
                }
                MoveWeight(baseValue);
                // The label is rounded to whole ohms, while HuaDongDianYa keeps the exact value.
                huaKuaiText.text = (30 + 100 * baseValue).ToString("f0") + "Ω"; 
                HuaDongDianYa= 30 + 100 * baseValue;

            };
            weightCtrl.right = () =>
            {
                baseValue -= MoveSpeed;
                if (baseValue <= -0.3)
                {
                    baseValue = -0.3f;
                }
                MoveWeight(baseValue);
                huaKuaiText.text = (30 + 100 * baseValue).ToString("f0") + "Ω"; ;
                HuaDongDianYa = 30 + 100 * baseValue;
            };
            StartHuaDong();

            huaKuaiText.gameObject.SetActive(true);
            // Placed inside the first-entry guard, so each handler is subscribed only once.
            AddEvents();
            ClickStopIni();
        }

        OpenListDongShou();
    }
  /// <summary>
  /// 测量模块退出
  /// </summary>
    public void OnExit()
    {
        // baseValue, the label and HuaDongDianYa keep their values until the next OnEnter; only
        // the slider object moves to x = 0.
        CloseListDongShou();
        ClickStopIni();
        MoveWeight(0);
    }



    //看看是不是有两根是有颜色的武俐姐器
    private void CommonThen()
    {
        // The camera moves only once one object from each group checked by isTwoXian is active.
        if (isTwoXian())
        {
            MoveLerpToMiddle();
        }
    }

    /// <summary>
    /// Returns true when one of Xian7[1], [4], [6] and one of [0], [2], [3], [5] are active. For
    /// example, [3] with [4] gives true, and [0] with [2] gives false.
    /// </summary>
    public bool isTwoXian()
    {
        if (Xian7[1].activeInHierarchy || Xian7[4].activeInHierarchy || Xian7[6].activeInHierarchy)
        {
            if (Xian7[0].activeInHierarchy || Xian7[2].activeInHierarchy || Xian7[3].activeInHierarchy || Xian7[5].activeInHierarchy)
            {
                return true;
            }
        }
        return false;
    }

    //将视角对准中间
    public void MoveLerpToMiddle()
    {
        WxlManagerCtrl.CameraManager.CameraMove(topos.gameObject,5f,0.5f);
    }
    //还原摄像机的位置
    public void ResetCam()
    {
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42f);
    }
    private void Update()
    {
        // GetKey is true on every frame the key is down, so the camera call repeats while X or C
        // is held.
        if (Input.GetKey(KeyCode.X))
        {
            MoveLerpToMiddle();
        }
        if (Input.GetKey(KeyCode.C))
        {
            ResetCam();
        }
    }
    //还原滑块与转盘的情况
    private void HuaKuaiIni()
    {
        // Position 0.2 matches the "50Ω" label and the resistance. The needle at -45° is the zero
        // reading (see ToRotate).
        baseValue = 0.2f;
        HuaDongDianYa = 50;
        huaKuaiObj.transform.localPosition = new Vector3(0.2f, 0, 0);
        huaKuaiText.text = "50Ω";
        rotate = -45;
        zhizhen.transform.localRotation = Quaternion.Euler(new Vector3(0,0,rotate));
    }
    //手动输入的结果值判断
    public void CheckMark()
    {
        // Empty or non-numeric input becomes NaN and is judged wrong.
        float inputvalue;
        if (!float.TryParse(field.text, out inputvalue))
        {
            inputvalue = float.NaN;
        }
        // Uses relative error, or the plain absolute value when resultV is 0. With resultV 15,
        // input 14.5 gives 0.033 and passes, and 14 gives 0.067 and fails; NaN fails every
        // comparison.
        float resultCha = resultV == 0 ? Mathf.Abs(inputvalue) : Mathf.Abs(inputvalue - resultV) / resultV;
        if (resultCha < 0.05f)
        {
            StartCoroutine(ResultOpen());
            resultText.text = "读数正确";
        }
        else
        {
            StartCoroutine(ResultOpen());
            resultText.text = "读数错误";
        }
    }
    IEnumerator ResultOpen()
    {
        // Shows the parent of resultText for one second in either verdict.
        resultText.transform.parent.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        resultText.transform.parent.gameObject.SetActive(false) ;

    }

    //绑定点击事件
    private void AddEvents()
    {
        // Entries 0, 2 and 3 always act as the first click and 1 and 5 as the second; entry 4 acts
        // as either, depending on clickState.
        allXianDianji[0].ToClick += hongSeThen;
        allXianDianji[1].ToClick += heiseThen;
        allXianDianji[2].ToClick += hongSeThen;
        allXianDianji[3].ToClick += hongSeThen;
        allXianDianji[4].ToClick += di4gethen;
        allXianDianji[5].ToClick += heiseThen;

    }
    //清楚点击声明
    private void DesAddevents()
    {
        // Must mirror AddEvents; runs through Ondetroy when the component is destroyed.
        allXianDianji[0].ToClick -= hongSeThen;
        allXianDianji[1].ToClick -= heiseThen;
        allXianDianji[2].ToClick -= hongSeThen;
        allXianDianji[3].ToClick -= hongSeThen;
        allXianDianji[4].ToClick -= di4gethen;
        allXianDianji[5].ToClick -= heiseThen;
    }

    //点击红色第一阶段
    private void hongSeThen()
    {
        // The clicked ar_xianlandianji activates its own object before raising ToClick, so the
        // checks here and in CommonThen include it. Setting clickState to 1 makes entry 4 act as
        // the second click next.
        Click3Ball(Xian7[3].activeInHierarchy);
        WxlManagerCtrl.TipManager.ShowTip("然后选择万用表的负级连接电路");
        clickState = 1;
        CommonThen();
    }
    //黑色第二阶段
    private void heiseThen()
    {
        // Locks all entries and hides all hints until the slider is pressed again, then fixes
        // resultV from the active objects.
        CommonThen();
        for (int i = 0; i < AllHint6.Length; i++)
        {
            AllHint6[i].SetActive(false);
        }
        for (int i = 0; i < allXianDianji.Length; i++)
        {
            allXianDianji[i].canClick = false;
        }
        WxlManagerCtrl.TipManager.ShowTip("读取万用表的数据，并填写到输入框，检查数据是否有误");
        clickState = 2;
        Caculation();
    }
    //第四跟颜色的点击情况
    private void di4gethen()
    {
        // Entry 4 belongs to both groups: before any first click it acts as one, afterwards as the
        // second.
        if (clickState == 0)//不是阴影的时候
            hongSeThen();
        else //颜色的时候
        {
            heiseThen();
        }
    }
    private void Click4Boll()
    {
        // Called on slider release: only entries 0, 2, 3 and 4 accept a click, and their hints are
        // shown.
        allXianDianji[0].canClick = true;
        allXianDianji[2].canClick = true;
        allXianDianji[3].canClick = true;
        allXianDianji[4].canClick = true;
        allXianDianji[1].canClick = false;
        allXianDianji[5].canClick = false;

        AllHint6[0].SetActive(true);
        AllHint6[2].SetActive(true);
        AllHint6[3].SetActive(true);
        AllHint6[4].SetActive(true);
        AllHint6[1].SetActive(false);
        AllHint6[5].SetActive(false);

    }
    //否为3有颜色了
    private void Click3Ball(bool is3yongle)
    {
        // Both branches open entries 1 and 5; entry 4 is opened as well only when Xian7[3] is
        // active.
        if (!is3yongle)//避免已经周
        {
            print("共用的线用了");
            allXianDianji[0].canClick = false;
            allXianDianji[1].canClick = true;
            allXianDianji[2].canClick = false;
            allXianDianji[3].canClick = false;
            allXianDianji[4].canClick = false;
            allXianDianji[5].canClick = true;
            AllHint6[0].SetActive(false);
            AllHint6[1].SetActive(true);
            AllHint6[2].SetActive(false);
            AllHint6[3].SetActive(false);
            AllHint6[4].SetActive(false);
            AllHint6[5].SetActive(true);
        }
        else { 

        allXianDianji[0].canClick = false;
        allXianDianji[1].canClick = true;
        allXianDianji[2].canClick = false;
        allXianDianji[3].canClick = false;
        allXianDianji[4].canClick = true;
        allXianDianji[5].canClick = true;
        AllHint6[0].SetActive(false);
        AllHint6[1].SetActive(true);
        AllHint6[2].SetActive(false);
        AllHint6[3].SetActive(false);
        AllHint6[4].SetActive(true);
        AllHint6[5].SetActive(true);
        }
    }

    //，每次进来或者出去的时候重置
    private void ClickStopIni()
    {
        // Also called on each slider press, so moving the slider discards any earlier connection.
        clickState = 0;
        for (int i=0;i<Xian7.Length;i++)
        {
            Xian7[i].SetActive(false);
        }
        for(int i = 0; i < AllHint6.Length; i++)
        {
            AllHint6[i].SetActive(false);
        }
        for(int i=0;i<allXianDianji.Length;i++)
        {
            allXianDianji[i].canClick = false;
        }
    }

    private void OpenListDongShou()
    {
        DongSHouShiShiList.SetActive(true);
    }
    private void CloseListDongShou()
    {
        DongSHouShiShiList.SetActive(false);
    }

    /// <summary>
    /// 移动到指定数据位置
    /// </summary>
    /// <param name="value"></param>
    public void MoveWeight(float value)
    {
        huaKuaiObj.transform.localPosition = new Vector3(value, huaKuaiObj.transform.localPosition.y, huaKuaiObj.transform.localPosition.z);
    }

    /// <summary>
    /// On press, camera control goes off, dragging goes on and the wiring is cleared. On release,
    /// camera control comes back, dragging stops and the first click step opens.
    /// </summary>
    private void StartHuaDong()
    {
        /// 滑动类添加
        WxlHelper.EventTriggerListener.Get(huaKuaiObj.gameObject).onDown += delegate (GameObject m)
        {
            WxlManagerCtrl.CameraManager.SetCanDo(false);
            WxlDebug.Debu.Log("移动的值是--" + m);
            weightCtrl.CanDo(true);
            ClickStopIni();
        };
        WxlHelper.EventTriggerListener.Get(huaKuaiObj.gameObject).onUp += delegate (GameObject m)
        {
            WxlManagerCtrl.CameraManager.SetCanDo(true);
            weightCtrl.CanDo(false);
            WxlManagerCtrl.TipManager.ShowTip("然后选择万用表的正级连接电路");
            Click4Boll();
        };
    }
    /// <summary>
    /// 计算结果
    /// </summary>
    private void Caculation()
    {
        // This local hides the baseValue field; at 50 Ω it is 3 × 50 / 1270 ≈ 0.118.
        float baseValue = 3f * HuaDongDianYa /1270;
        // Pairs are tested in order and the first match wins; if none matches, resultV keeps its
        // previous value.
        if ((Xian7[0].gameObject.activeInHierarchy && Xian7[6].gameObject.activeInHierarchy) || (Xian7[3].gameObject.activeInHierarchy && Xian7[4].gameObject.activeInHierarchy))
        {
            resultV = 0;
        }else if ((Xian7[2].gameObject.activeInHierarchy && Xian7[3].gameObject.activeInHierarchy) || (Xian7[3].gameObject.activeInHierarchy && Xian7[1].gameObject.activeInHierarchy))
        {
            resultV = baseValue*3;
        }
        else if (Xian7[5].gameObject.activeInHierarchy && Xian7[6].gameObject.activeInHierarchy)
        {
            resultV = baseValue * 24;
        }
        else if (Xian7[4].gameObject.activeInHierarchy && Xian7[5].gameObject.activeInHierarchy)
        {
            resultV = baseValue * 100;
        }else if ((Xian7[2].gameObject.activeInHierarchy && Xian7[5].gameObject.activeInHierarchy) || (Xian7[1].gameObject.activeInHierarchy && Xian7[5].gameObject.activeInHierarchy))
        {
            resultV = baseValue * 103;
        }else if ((Xian7[0].gameObject.activeInHierarchy && Xian7[4].gameObject.activeInHierarchy) || (Xian7[3].gameObject.activeInHierarchy && Xian7[6].gameObject.activeInHierarchy))
        {
            resultV = baseValue * 124;
        }else if ((Xian7[0].gameObject.activeInHierarchy && Xian7[1].gameObject.activeInHierarchy) || (Xian7[1].gameObject.activeInHierarchy && Xian7[2].gameObject.activeInHierarchy) || (Xian7[6].gameObject.activeInHierarchy && Xian7[2].gameObject.activeInHierarchy))
        {
            // At 50 Ω this gives 0.118 × 127 = 15.0.
            resultV = baseValue * 127;
        }

        Debug.Log("最终电压是+"+resultV);
        ToRotate();//进行转变
    }
    //测量指针转动
    private void ToRotate()
    {
        // Six degrees per unit, starting from -45: resultV 0 gives -45° and 15.0 gives 45°.
        rotate = resultV*6 - 45;
        zhizhen.transform.localRotation = Quaternion.Euler(new Vector3(0, 0,rotate));
    }

    /// <summary>
    /// Slider step applied by each drag callback, in both directions.
    /// </summary>
    public float MoveSpeed = 0.025f;
    public int RandgeEoumu = 50;

    public string[] allNames;
    /// <summary>
    /// index must be within the bounds of allNames.
    /// </summary>
    public void playSounds(int index)
    {
        WxlManagerCtrl.SoundManager.Play(allNames[index]);
    }

}
