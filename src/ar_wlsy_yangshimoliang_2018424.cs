/*
 * Runs a measurement scene in which weights are hung on a hook one by one, a ruler image moves
 * with the number hung, and typed readings are checked. Start wires the main buttons to BtnDo, and
 * btn_3 enters the "CeLiang" state, whose OnEnter shows the GongNengBtn panel and calls this
 * class's OnEnter. That method builds the weights, data window and check button once. On every
 * entry it then clears the inputs, sets weightCount to zero and resets each weight. The Weight
 * components share weightCount with this class: hanging a weight raises it, lifting the top one
 * lowers it, and each change sets the ruler target that Update eases toward.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ar_wlsy_yangshimoliang_2018424 : MonoBehaviour
{
    private static ar_wlsy_yangshimoliang_2018424 m_Instance;
    /// <summary>
    /// Found on the GameLoop object on first use; null is returned, with a log entry, when it is
    /// absent.
    /// </summary>
    public static ar_wlsy_yangshimoliang_2018424 Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_yangshimoliang_2018424>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }
    private GameObject mainBtnParent;
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";
    public GameObject endPosition;
    private Weight[] allWeightScripts;

    // Use this for initialization
    void Start()
    {
        WxlDebug.Debu.Log("动画开始");
        WxlManagerCtrl.UIManager.SetMainName("杨氏模量测量仪");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(22, 45, 42);

        celiang = WxlUtil.ManagerIntance<CeLiang>(null);
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        DraButtonManager.AddButtonParent(mainBtnParent, new System.Action<GameObject>(BtnDo));
        WxlManagerCtrl.CameraManager.SetCanDo(true);

        UIParent = transform.Find("UIManager/UI/CanvasMenuCtr/GongNengBtn").gameObject;
        UIParent.SetActive(false);
    }

    private void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    //主按键点击调用方法--------------------------------------------------------------------------------

    private CeLiang celiang;
    private GameObject UIParent;
    private bool isInit = false;

    public void BtnDo(GameObject obj)
    {
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)");
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                // B (1) is passed as the callback of the Main (2) Play call, so it is started from
                // that call rather than at once.
                WxlManagerCtrl.SoundManager.Play("Main (2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("B (1)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                // This tip goes through WxlTip2, which shows a given text only once, so pressing
                // btn_3 again does not repeat it.
                WxlTip2.Instance.ShowTip("按住并拖动砝码到挂钩上，打开数据，输入正确的测量值！点击“验证数据”按钮，检测数据的准确性！");
                break;
            case "btn_4":
                // Each clip is passed as the callback of the previous Play call, giving the chain
                // Main (4), D (1), D (2), D (3), D (4).
                WxlManagerCtrl.SoundManager.Play("Main (4)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("D (1)", () =>
                    {
                        WxlManagerCtrl.SoundManager.Play("D (2)", () =>
                        {
                            WxlManagerCtrl.SoundManager.Play("D (3)", () =>
                            {
                                WxlManagerCtrl.SoundManager.Play("D (4)");
                            });
                        });
                    });
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }

    /// <summary>
    /// 状态机进入的方法
    /// </summary>
    public void OnEnter()
    {
        if (isInit == false)
        {
            isInit = true;
            WxlDebug.Debu.Log("初始化只运行一次");
            // One Weight is added to each child returned for AllFaMa, and allWeightScripts keeps
            // them in that order.
            List<GameObject> allChildGameObject = DraUnityTool.AllChildGameObject(DraUnityTool.FindGameObj(base3DPath + "AllFaMa"));
            allWeightScripts = new Weight[allChildGameObject.Count];
            for (int i = 0; i < allChildGameObject.Count; i++)
            {
                allWeightScripts[i] = allChildGameObject[i].AddComponent<Weight>();
            }
            // The same button toggles the data window, and ShowData changes its label.
            closeDataBtn.onClick.AddListener(() =>
            {
                if (dataWindow.activeSelf == true)
                {
                    ShowData(false);
                }
                else
                {
                    ShowData();
                }
            });
            dataWindow.transform.Find("ShowWindow").GetComponent<RectMask2D>().enabled = true;
            windowShow.transform.Find("RulerWin").GetComponent<RectMask2D>().enabled = true;
            // right and wrong are rebuilt here from each input's Right and Wrong children,
            // replacing whatever the public arrays held.
            right = new GameObject[inputData.Length];
            wrong = new GameObject[inputData.Length];
            for (int i = 0; i < inputData.Length; i++)
            {
                right[i] = inputData[i].transform.Find("Right").gameObject;
                wrong[i] = inputData[i].transform.Find("Wrong").gameObject;
            }

            // Eight fields are compared with fixed strings, so inputData needs at least eight
            // entries.
            checkDataBtn.onClick.AddListener(() =>
            {
                WxlDebug.Debu.Log("点击验证按钮");
                CheckData(0, "4.03");
                CheckData(1, "4.79");
                CheckData(2, "5.55");
                CheckData(3, "6.31");
                CheckData(4, "7.07");
                CheckData(5, "0.67");
                CheckData(6, "1.87");
                CheckData(7, "0.12");
            });
        }

        //关闭数据窗口
        for (int i = 0; i < inputData.Length; i++)
        {
            wrong[i].SetActive(false);
            right[i].SetActive(false);
            inputData[i].text = string.Empty;
        }
        // Every entry starts with the data window hidden and the ruler window shown.
        dataWindow.SetActive(false);
        windowShow.SetActive(true);
        // weightCount goes back to zero before the ruler and the weights are reset, so no weight
        // counts as hung.
        weightCount = 0;
        SetRulerValue(0);
        for (int i = 0; i < allWeightScripts.Length; i++)
        {
            // Init returns each weight to Wai, uid 0 and its base position.
            allWeightScripts[i].Init();
        }
    }
    public void OnExit()
    {
    }
    public void Ondetroy()
    {
        // Drops the references to the hook and the weights.
        endPosition = null;
        allWeightScripts = null;
    }

    /// <summary>
    /// 测量杨氏模量，选中第一个动画执行状态
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {
        }

        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            ar_wlsy_yangshimoliang_2018424.Instance.UIParent.SetActive(true);
            ar_wlsy_yangshimoliang_2018424.Instance.OnEnter();
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            ar_wlsy_yangshimoliang_2018424.Instance.UIParent.SetActive(false);
            ar_wlsy_yangshimoliang_2018424.Instance.OnExit();
        }
    }

    /// <summary>
    /// Counts the weights hung and is shared with every Weight. The weight whose uid equals this
    /// count is the top one, and it is the only one that can be lifted.
    /// </summary>
    private int weightCount = 0;
    public RectTransform ruler;
    public GameObject windowShow;
    private float rulerTarget_y;
    private float rulerMoveSpeed = 1;
    /// <summary>
    /// Eases the ruler toward rulerTarget_y, forcing x and z to 0.
    /// </summary>
    private void Update()
    {
        if (ruler.anchoredPosition3D.y != rulerTarget_y)
        {
            // Lerp moves the ruler by a fraction rulerMoveSpeed * deltaTime of the remaining gap.
            // At 60 frames per second that is about 1.7 percent per frame, so the motion slows as
            // it nears the target.
            float middle = Mathf.Lerp(ruler.anchoredPosition3D.y, rulerTarget_y, rulerMoveSpeed * Time.deltaTime);
            ruler.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, middle, 0);
            // Snapping once within 2 units ends the motion; otherwise the eased value would only
            // approach the target in ever smaller steps, and the != test would stay true.
            if (Mathf.Abs(ruler.anchoredPosition3D.y - rulerTarget_y) <= 2)
            {
                ruler.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, rulerTarget_y, 0);
            }
        }
    }

    //打开或关闭数据窗口
    public void ShowData(bool _IsShow = true)
    {
        // The shake starts on every call, including when the window is being hidden.
        dataWindow.transform.DOShakePosition(1, new Vector3(1, 1, 1));
        dataWindow.SetActive(_IsShow);
        if (_IsShow == true)
        {
            closeDataBtn.transform.Find("Text").GetComponent<Text>().text = "关闭数据";
        }
        else
        {
            closeDataBtn.transform.Find("Text").GetComponent<Text>().text = "打开数据";
        }
    }

    /// <summary>
    /// Only an exact text match counts, so "4.030" or " 4.03" against 4.03 shows the Wrong mark.
    /// Empty input hides both marks.
    /// </summary>
    public void CheckData(int index, string data)
    {
        if (inputData[index].text == data)
        {
            right[index].SetActive(true);
            wrong[index].SetActive(false);
        }
        else if (string.IsNullOrEmpty(inputData[index].text))
        {
            WxlDebug.Debu.Log(index, "的输入内容为空");
            right[index].SetActive(false);
            wrong[index].SetActive(false);
        }
        else
        {
            right[index].SetActive(false);
            wrong[index].SetActive(true);
        }
    }

    public void SetRulerValue(int value)
    {
        WxlDebug.Debu.Log("当前砝码个数：", value);
        // Only counts 0 to 4 have a target; any other count leaves the previous target. Example: 0
        // gives 50040 - 60423 = -10383, 1 gives -12366, and each further weight lowers the target
        // by about 2000.
        switch (value)
        {
            case 0:
                rulerTarget_y = 50040 - 60423;
                break;
            case 1:
                rulerTarget_y = 50040 - 62406;
                break;
            case 2:
                rulerTarget_y = 50040 - 64382;
                break;
            case 3:
                rulerTarget_y = 50040 - 66360;
                break;
            case 4:
                rulerTarget_y = 50040 - 68328;
                break;
            default:
                break;
        }
    }

    public GameObject dataWindow;
    public InputField[] inputData;
    public Button closeDataBtn;
    public Button checkDataBtn;
    public GameObject[] right;
    public GameObject[] wrong;

    //测量物体质量的类------------------------------------------------------------------------------
    private enum EnterState
    {
        /// <summary>
        /// Wai is the starting state, and a weight returns to it when dropped away from the hook;
        /// Nei is set while the weight hangs.
        /// </summary>
        Nei, Wai
    }
    private class Weight : MonoBehaviour
    {
        private BoxCollider baseBox;
        private float quality;
        private GameObject basePosition;
        private TextMesh text;
        private GameObject nieZi;
        public Vector3 endPosition;
        private bool startWeightMove;
        private WxlHelper.MouseMoveObj move;
        /// <summary>
        /// Holds the weight's position in the stack, given when it is hung. It is the weightCount
        /// after the increment, so the first weight hung gets 1.
        /// </summary>
        private int uid;
        private EnterState enterState = EnterState.Wai;

        private void Start()
        {
            // Every weight has quality 10, shown as "10g" on its label while it hangs.
            quality = 10;
            basePosition = WxlHelper.BasePosition(gameObject);
            baseBox = GetComponent<BoxCollider>();
            // Dragging is added only when a BoxCollider is present.
            if (baseBox != null)
            {
                WxlHelper.AddMouseMove(gameObject);
            }
            move = GetComponent<WxlHelper.MouseMoveObj>();
            text = transform.Find("Text").GetComponent<TextMesh>();
            text.text = quality + "g";
            text.gameObject.SetActive(false);
            nieZi = transform.Find("NieZi").gameObject;
            nieZi.SetActive(false);
            // Pressing stops camera control and shows NieZi. A hung weight can move only if its
            // uid equals weightCount, so with two hung only uid 2 moves. startWeightMove then lets
            // Update notice when that weight leaves its spot.
            WxlHelper.EventTriggerListener.Get(gameObject).onDown =
            delegate (GameObject m)
            {
                WxlManagerCtrl.CameraManager.SetCanDo(false);
                nieZi.SetActive(true);
                if (enterState == EnterState.Nei)
                {
                    if (uid == ar_wlsy_yangshimoliang_2018424.Instance.weightCount)
                    {
                        move.SetIsCanDo(true);
                        startWeightMove = true;
                    }
                    else
                    {
                        move.SetIsCanDo(false);
                    }
                }
            };
            WxlHelper.EventTriggerListener.Get(gameObject).onUp =
            delegate (GameObject m)
            {
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                nieZi.SetActive(false);
                if (move.GetIsCanDo())
                {
                    // Release is handled only for a movable weight, and a drop within 1.5 world
                    // units of the hook hangs it. The first such drop after Wai also records
                    // endPosition once, shows the ruler window, closes the running tip and opens
                    // the data window.
                    if (Vector3.Distance(gameObject.transform.position, ar_wlsy_yangshimoliang_2018424.Instance.endPosition.transform.position) <= 1.5f)
                    {
                        if (enterState == EnterState.Wai)
                        {
                            enterState = EnterState.Nei;
                            if (endPosition == Vector3.zero)
                            {
                                endPosition = transform.localPosition;
                            }

                            //显示window
                            if (ar_wlsy_yangshimoliang_2018424.Instance.windowShow.activeSelf == false)
                            {
                                ar_wlsy_yangshimoliang_2018424.Instance.windowShow.SetActive(true);
                            }
                            WxlManagerCtrl.TipManager.CloseRuningTip();
                            //第一次放入挂钩的时候打开数据界面
                            ar_wlsy_yangshimoliang_2018424.Instance.ShowData();
                        }

                        text.gameObject.SetActive(true);
                        Move(ar_wlsy_yangshimoliang_2018424.Instance.endPosition);
                        // weightCount is raised before Move's delayed placement runs, so the new
                        // count sets both the ruler target and how low the weight hangs.
                        ar_wlsy_yangshimoliang_2018424.Instance.weightCount++;
                        ar_wlsy_yangshimoliang_2018424.Instance.SetRulerValue(ar_wlsy_yangshimoliang_2018424.Instance.weightCount);
                        uid = ar_wlsy_yangshimoliang_2018424.Instance.weightCount;
                    }
                    else if (enterState == EnterState.Nei)
                    {
                        // A drop away from the hook while the weight hangs returns it to Wai and
                        // its base position. Update already lowered the count when the weight
                        // moved.
                        enterState = EnterState.Wai;
                        text.gameObject.SetActive(false);

                        ar_wlsy_yangshimoliang_2018424.Instance.dataWindow.SetActive(true);
                        GuiWei();
                    }
                }
            };
            Init();
        }
        private void Update()
        {
            // Runs once per lift: startWeightMove is cleared on the first frame the weight is away
            // from endPosition, which lowers weightCount by one and moves the ruler target.
            if (startWeightMove == true)
            {
                if (transform.localPosition != endPosition)
                {
                    startWeightMove = false;
                    ar_wlsy_yangshimoliang_2018424.Instance.weightCount--;
                    ar_wlsy_yangshimoliang_2018424.Instance.SetRulerValue(ar_wlsy_yangshimoliang_2018424.Instance.weightCount);
                }
            }
        }

        /// <summary>
        /// OnEnter also calls this, so each new entry clears every weight's stack position and
        /// recorded endPosition.
        /// </summary>
        public void Init()
        {
            uid = 0;
            startWeightMove = false;
            enterState = EnterState.Wai;
            endPosition = Vector3.zero;
            GuiWei();
        }

        public float GetWeightQuality()
        {
            return quality;
        }

        public void GuiWei()
        {
            // Without WxlHelper.Instance, the weight stays where it is.
            if (WxlHelper.Instance != null)
            {
                WxlHelper.GuiWei(gameObject, basePosition);
            }
        }


        public void Move(GameObject obj)
        {
            // After 0.2 s the weight joins the hook's parent and sits below the hook by 0.25 per
            // hung weight, using the count read at that moment. With weightCount 3 it hangs 0.75
            // lower.
            StartCoroutine(WxlHelper.WaitTimeDo(0.2f, () =>
            {
                gameObject.transform.parent = obj.transform.parent;
                //obj.transform.localPosition弹簧原始位置
                gameObject.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y - ar_wlsy_yangshimoliang_2018424.Instance.weightCount * 0.25f, obj.transform.localPosition.z);
            }));
        }
    }
}
