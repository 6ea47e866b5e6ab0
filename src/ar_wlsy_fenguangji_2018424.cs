/*
 * A Unity scene controller for an interactive lab exercise, found through the static Instance
 * property. Start registers a CeLiang state with the class-state manager and routes the main menu
 * buttons to BtnDo. The btn_3 button switches into that state, whose OnEnter changes the model,
 * runs the controller's OnEnter and shows the eyepiece UI. OnEnter wires drag, release and button
 * handlers once, then resets values on every entry. Dragging the upper platform rotates it and
 * slides a light UI in step, and releasing at set light offsets reveals data panels. A nested
 * component snaps a draggable object onto a target when it is dropped near it.
 */
using UnityEngine;
using UnityEngine.UI;


public class ar_wlsy_fenguangji_2018424 : MonoBehaviour
{
    /// <summary>
    /// Cached singleton reference, filled on the first read of Instance and reused after that, so
    /// the scene search runs once.
    /// </summary>
    private static ar_wlsy_fenguangji_2018424 m_Instance;
    public static ar_wlsy_fenguangji_2018424 Instance
    {
        get
        {
            if (m_Instance == null)
            {
                // The controller is looked up as a component on the scene object named "GameLoop",
                // not on whatever object reads Instance.
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_fenguangji_2018424>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }
    #region 变量
    /// <summary>
    /// Prefix that Start joins with child names to find 2D UI under this object's transform.
    /// </summary>
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";
    private GameObject mainBtnParent;
    private CeLiang celiang;
    /// <summary>
    ///目镜Ui父物体 
    /// </summary>
    private GameObject UIParent;
    /// <summary>
    /// 窗口UI
    /// </summary>
    public GameObject windowUI;
    /// <summary>
    /// 数据界面
    /// </summary>
    public GameObject dataUI;

    #region 三棱镜
    /// <summary>
    /// 三棱镜 👀
    /// </summary>
    public GameObject endPosition;
    /// <summary>
    /// 是否初始化
    /// </summary>
    private bool isInit = false;
    #endregion

    #region 平台
    /// <summary>
    /// 平台 
    /// </summary>
    public GameObject trigonometric;
    /// <summary>
    /// 平台 - 上半部分
    /// </summary>
    public GameObject upObj;

    #endregion

    #region 控制面板参数
    /// <summary>
    /// 平台上半部分控制
    /// </summary>
    private DraSingleFingerLRUD objMove;
    /// <summary>
    /// 平台上半移动值
    /// </summary>
    private float moveValue;
    /// <summary>
    /// 速度
    /// </summary>
    private float speed;
    /// <summary>
    /// 数据显示UI
    /// </summary>
    public Button closeDataBtn;
    /// <summary>
    /// 校正分光计
    /// </summary>
    public Button checkDataBtn;
    /// <summary>
    /// 光移动的Ui
    /// </summary>
    public RectTransform lightMove;
    /// <summary>
    /// 光移动值
    /// </summary>
    private float lightValue;
    /// <summary>
    /// 速度
    /// </summary>
    private float lightSpeed;
    /// <summary>
    /// Result panels found on the first OnEnter pass and hidden on every entry; the upObj release
    /// handler reveals them.
    /// </summary>
    private GameObject data1;
    private  GameObject data2;
    #endregion

    #endregion

    #region 胡言乱语
    /// <summary>
    /// Order matters: celiang must be created and registered under "CeLiang" before BtnDo can
    /// switch to that state by name.
    /// </summary>
    private void Start()
    {
        WxlDebug.Debu.Log("动画开始");
        WxlManagerCtrl.UIManager.SetMainName("分光计");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        // Each button under BtnParent reports clicks to BtnDo with its own GameObject, which BtnDo
        // dispatches on by name.
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        UIParent = transform.Find(base2DPath + "GongNengBtn").gameObject;
        // The eyepiece UI starts hidden; only CeLiang.OnEnter shows it, and CeLiang.OnExit hides
        // it again.
        UIParent.SetActive(false);
    }

    private void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        // Ondetroy has an empty body, so leaving the scene only logs.
        Ondetroy();
    }
    #endregion

    #region 按钮事件
    public void BtnDo(GameObject obj)
    {
        // BaseState runs for every click, so a name that matches no case still resets the managers
        // and does nothing more.
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)", null);
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                // Each clip's completion callback starts the next, so Main (2) and then B (1) to B
                // (12) play in order. The ChangeState call below runs at once, not after the
                // chain.
                WxlManagerCtrl.SoundManager.Play("Main (2)", delegate {
                    WxlManagerCtrl.SoundManager.Play("B (1)", delegate {
                        WxlManagerCtrl.SoundManager.Play("B (2)", delegate {
                            WxlManagerCtrl.SoundManager.Play("B (3)", delegate {
                                WxlManagerCtrl.SoundManager.Play("B (4)", delegate {
                                    WxlManagerCtrl.SoundManager.Play("B (5)", delegate {
                                        WxlManagerCtrl.SoundManager.Play("B (6)", delegate {
                                            WxlManagerCtrl.SoundManager.Play("B (7)", delegate {
                                                WxlManagerCtrl.SoundManager.Play("B (8)", delegate {
                                                    WxlManagerCtrl.SoundManager.Play("B (9)", delegate {
                                                        WxlManagerCtrl.SoundManager.Play("B (10)", delegate {
                                                            WxlManagerCtrl.SoundManager.Play("B (11)", delegate {
                                                                WxlManagerCtrl.SoundManager.Play("B (12)", null);
                                                            });
                                                        });
                                                    });
                                                });
                                            });
                                        });
                                    });
                                });
                            });
                        });
                    });
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)", null);
                // Only btn_3 enters the measuring state; the other buttons pass null, which leaves
                // it and triggers CeLiang.OnExit.
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("移动三棱镜到平台，按住目镜进行旋转，让光斑正好显示在目镜中心位置");
                break;
            // Same chaining as btn_2: Main (4), then D (1) to D (4).
            case "btn_4": WxlManagerCtrl.SoundManager.Play("Main (4)", delegate {
                WxlManagerCtrl.SoundManager.Play("D (1)", delegate {
                    WxlManagerCtrl.SoundManager.Play("D (2)", delegate {
                        WxlManagerCtrl.SoundManager.Play("D (3)", delegate {
                            WxlManagerCtrl.SoundManager.Play("D (4)", null);
                        });
                    });
                });
            });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }
    #endregion

    #region 实验逻辑
    /// <summary>
    /// 进入测量状态
    /// </summary>
    public void OnEnter()
    {
        //防止重复点击时初始化多次
        if (!isInit) 
        {
            //速度
            speed = 1;
            lightSpeed = 10;
            isInit = true;
            // These components and the button listeners are added only on the first pass.
            // AddListener would stack a second handler on each later entry.
            trigonometric.AddComponent<WlsyTrigonometric>();
            objMove = upObj.AddComponent<DraSingleFingerLRUD>();
            // Dragging stays off until upObj is pressed (onDown) and is turned off again on
            // release, so drags elsewhere don't rotate the platform.
            objMove.CanDo(false);
            // Each left step adds 1 to the rotation and 10 to the light offset. At the 50 limit
            // the rotation is clamped and the light step is skipped, which shifts the pairing
            // between the two values by 10.
            objMove.left = delegate
            {
                moveValue += speed;
                if (moveValue >= 50)
                {
                    moveValue = 50;
                }
                else
                {
                    lightValue += lightSpeed;
                    LightMove(lightValue);
                }
                MoveUpObj(moveValue);
            };
            // Mirror of left, with a lower limit of -220. From the reset (0, 1000), 23 right steps
            // give moveValue -23 and lightValue 770.
            objMove.right = delegate
            {
                moveValue -= speed;
                if (moveValue <= -220)
                {
                    moveValue = -220;
                }
                else
                {
                    lightValue -= lightSpeed;
                    LightMove(lightValue);
                }
                MoveUpObj(moveValue);
            };

            // Camera control is switched off while the platform is held, so the same drag rotates
            // the platform and not the view.
            WxlHelper.EventTriggerListener.Get(upObj).onDown = delegate (GameObject m)
            {
                WxlManagerCtrl.CameraManager.SetCanDo(false);
                objMove.CanDo(true);

            };
            //展示
            data1 = dataUI.transform.Find("ShowWindow/Data/Data (2)").gameObject;
            data2 = dataUI.transform.Find("ShowWindow/Data/Data (3)").gameObject;
            WxlHelper.EventTriggerListener.Get(upObj).onUp = delegate (GameObject m)
            {
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                // Exact float comparison holds here because lightValue only ever changes by whole
                // steps of 10 from 1000. Each target accepts two values 10 apart, which covers the
                // shift after a limit is hit.
                if (lightValue.Equals(770) || lightValue.Equals(760))
                {
                    ShowData(true);
                    data1.SetActive(true);
                }
                // Reached from the reset by 155 right steps (moveValue -155, lightValue -550).
                if (lightValue.Equals(-550) || lightValue.Equals(-560))
                {
                    ShowData(true);
                    data2.SetActive(true);

                }
                objMove.CanDo(false);
            };

            // Toggles the data panel from its current visibility; ShowData also swaps the button
            // label.
            closeDataBtn.onClick.AddListener(() =>
            {
                if (dataUI.activeSelf)
                {
                    ShowData(false);
                }
                else
                {
                    ShowData(true);
                }
            });


            // right and wrong must be found before the SetCheckResult call after this block, which
            // dereferences them; the first pass assigns them in time.
            right = dataUI.transform.Find("ShowWindow/Data/Data (1)/Right").gameObject;
            wrong = dataUI.transform.Find("ShowWindow/Data/Data (1)/Wrong").gameObject;
            checkDataBtn.onClick.AddListener(() =>
            {
                WxlDebug.Debu.Log("点击验证按钮");
                // Both fields empty clears the markers. Otherwise the texts must equal "119" and
                // "58" exactly, so a single empty field, extra spaces or leading zeros show wrong.
                if(string.IsNullOrEmpty(ge.text)&& string.IsNullOrEmpty(fen.text))
                {
                    SetCheckResult();
                }
                else
                {
                    if(ge.text== "119" && fen.text == "58")
                    {
                        SetCheckResult(1);
                    }
                    else
                    {
                        SetCheckResult(2);
                    }
                }
            });
        }
        // Everything from here on runs on every entry, returning the platform, panels, markers and
        // values to the start.
        trigonometric.GetComponent<WlsyTrigonometric>().Init();
        SetCheckResult();
        data1.SetActive(false);
        data2.SetActive(false);
        //变量归位
        moveValue = 0;
        // Together with moveValue 0, this fixes the baseline the release checks count from:
        // lightValue = 1000 + 10 × moveValue until a limit is hit.
        lightValue = 1000;
        MoveUpObj(moveValue);
        windowUI.SetActive(false);
        dataUI.SetActive(false);
    }

    /// <summary>
    /// 结果
    /// </summary>
   public InputField ge;
    /// <summary>
    /// 结果
    /// </summary>
    public InputField fen;
    private GameObject right;
    private GameObject wrong;

    /// <summary>
    /// 检测
    /// </summary>
    /// <param name="result"></param>
    private void SetCheckResult(int result = 0)
    {
        // Both markers are cleared first. Then 1 shows right, 2 shows wrong, and 0 or any other
        // value leaves both hidden.
        right.SetActive(false);
        wrong.SetActive(false);
        switch (result)
        {
            case 1:
                right.SetActive(true);
                break;
            case 2:
                wrong.SetActive(true);
                break;
            
        }
    }

    /// <summary>
    /// 退出测量状态 
    /// </summary>
    public void OnExit()
    {
    }
    /// <summary>
    /// 退回主页 
    /// </summary>
    public void Ondetroy()
    {
    }

    public void MoveUpObj(float value)
    {
        // The rotation is set absolutely in world space with X and Z at zero, so value is the
        // platform's Y angle in degrees, not an increment.
        upObj.transform.eulerAngles = new Vector3(0, value, 0);
    }

    public void LightMove(float value)
    {
        // Only the X of the anchored position changes; Y and Z are copied back unchanged.
        lightMove.anchoredPosition3D = new Vector3(value, lightMove.anchoredPosition3D.y, lightMove.anchoredPosition3D.z);
    }

    public void ShowData(bool _IsShow = true)
    {
        dataUI.SetActive(_IsShow);
        if (_IsShow)
        {
            // The label is found through the child named "Text" on every call.
            closeDataBtn.transform.Find("Text").GetComponent<Text>().text = "关闭数据";
        }
        else
        {
            closeDataBtn.transform.Find("Text").GetComponent<Text>().text = "打开数据";
        }
    }
    #endregion

    #region 状态组件
    /// <summary>
    /// 光学测量
    /// </summary>
    private class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {
        }
        public void OnEnter()
        {
            // Model 1 is shown before the controller's OnEnter runs its reset; OnExit switches
            // back to model 0.
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            Instance.OnEnter();
            Instance.UIParent.SetActive(true);
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            Instance.UIParent.SetActive(false);
            Instance.OnExit();
        }
    }
    #endregion


    /// <summary> 
    /// 平台
    /// </summary>
    private class WlsyTrigonometric : MonoBehaviour
    {

        private BoxCollider baseBox;
        private GameObject basePosition;
        public Vector3 endPosition;
        /// <summary>
        /// Records whether the object is snapped to the target (Nei) or away from it (Wai); only a
        /// Nei-to-Wai change sends it back to its start.
        /// </summary>
        private enum EnterState { Nei, Wai };
        private EnterState enterState = EnterState.Wai;

        private void Start()
        {
            // The starting position is stored once here; GuiWei uses it to send the object back.
            basePosition = WxlHelper.BasePosition(gameObject);
            baseBox = GetComponent<BoxCollider>();
            // Mouse dragging is added only when the object has a BoxCollider.
            if (baseBox != null)
            {
                WxlHelper.AddMouseMove(gameObject);
            }
            WxlHelper.EventTriggerListener.Get(gameObject).onDown = delegate (GameObject m)
            {
                WxlManagerCtrl.CameraManager.SetCanDo(false);
            };
            WxlHelper.EventTriggerListener.Get(gameObject).onUp = delegate (GameObject m)
            {
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                // A drop within 1.5 world units of the controller's endPosition object snaps onto
                // it and shows the window UI. A farther drop hides the window and returns the
                // object only if it was snapped.
                if (Vector3.Distance(gameObject.transform.position, Instance.endPosition.transform.position) <= 1.5f)
                {
                    if (enterState == EnterState.Wai)
                    {
                        enterState = EnterState.Nei;
                    }
                    Move(Instance.endPosition);
                    Instance.windowUI.SetActive(true);
                }
                else
                {
                    if (enterState == EnterState.Nei)
                    {
                        enterState = EnterState.Wai;
                        GuiWei();
                    }
                    Instance.windowUI.SetActive(false);
                }
            };
            Init();
        }

        public void Init()
        {
            // Resets to the away state and sends the object to its stored start; the controller
            // calls this on every OnEnter.
            enterState = EnterState.Wai;
            endPosition = Vector3.zero;
            GuiWei();
        }

        public void GuiWei()
        {
            WxlHelper.GuiWei(gameObject, basePosition);
        }

        public void Move(GameObject obj)
        {
            // After a 0.2 s wait, the object takes the target's parent and copies its local
            // position, so it sits where the target sits. Rotation is left unchanged.
            StartCoroutine(WxlHelper.WaitTimeDo(0.2f, delegate () {
                gameObject.transform.parent = obj.transform.parent;
                gameObject.transform.localPosition = obj.transform.localPosition;
            }));
        }
    }


}
