/*
 * Runs a click-driven measurement exercise. The main-menu buttons pick a mode, and the measuring
 * mode attaches helper components to scene objects found by path: a switch, two readout displays,
 * a power-source control and a 2D data-table UI. These components mostly talk through
 * MessageCenter string keys. The observers registered once in OnEnter route each message on, so
 * closing the switch enables the source control and each source click writes a table row to the
 * readouts. A forward/reverse flag held by the UI component decides which circuit model is shown
 * and which pair of tables is used. The same four string tables feed both the readouts and the
 * answer check on the data table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EventTriggerListener = WxlHelper.EventTriggerListener;
using WxlDebug;

/// <summary>
/// Sits on the scene object named GameLoop, where Instance looks it up, and owns the measuring-mode
/// helpers, the circuit models and the data tables they share.
/// </summary>
public class ar_wlsy_erjiguan_2018424 : MonoBehaviour
{
    #region 变量
    //功能按钮父物体
    GameObject mainBtnParent;

    //测量状态类
    CeLiang celiang;

    //3DUI界面
    GameObject UIParent;

    /// <summary>
    /// Filled lazily by Instance, not by Start, so the first Instance call does a scene search.
    /// </summary>
    private static ar_wlsy_erjiguan_2018424 m_Instance;

    #region 私有变量
    //这个动画初始2D的界面路径
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    //这个动画初始3D的界面路径
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";
    #endregion

    #region 脚本使用
    /// <summary>
    /// 显示模型的路径在GameLoop下
    /// </summary>
    private string m_ShowModelPath = "GameLoop/ModelManager/BaseModel/MoveObj/ModelDo/";
    /// <summary>
    /// 镜头路径
    /// </summary>
    private string m_CameraBasePath = "GameLoop/CameraManager/";
    /// <summary>
    /// 替换2D界面的路径
    /// </summary>
    private string m_UiPath = "GameLoop/UIManager/UI/CanvasMenuCtr/";

    /// <summary>
    /// 管理器是否初始化
    /// </summary>
    private bool mIsInit;

    /// <summary>
    /// 电路开关的管理器
    /// </summary>
    private CircuitToggle mTollge;

    /// <summary>
    /// 监视器的管理器
    /// </summary>
    private Monitor mMonitor1;
    /// <summary>
    /// 监视器的管理器
    /// </summary>
    private Monitor mMonitor2;

    /// <summary>
    /// 电流表的管理器
    /// </summary>
    private Ammeter mAmmeter;

    /// <summary>
    /// UI管理器
    /// </summary>
    private UI mUI;

    /// <summary>
    /// 测量数据1
    /// </summary>
    private string[] mData1 = { "0.10", "0.40", "0.60", "0.65", "0.70", "0.71", "0.72" };
    /// <summary>
    /// 测量数据2
    /// </summary>
    private string[] mData2 = { "0.00", "0.00", "1.20", "3.80", "11.20", "14.60", "18.10" };
    /// <summary>
    /// 测量数据3
    /// </summary>
    private string[] mData3 = { "0", "-5", "-10", "-15", "-20", "-25", "-30" };
    /// <summary>
    /// 测量数据4
    /// </summary>
    private string[] mData4 = { "0.000", "0.001", "0.001", "0.002", "0.003", "0.004", "0.005" };
    #endregion
    #region 电路模型

    /// <summary>
    /// 正向电路模型
    /// </summary>
    public GameObject mZhengLine;
    /// <summary>
    /// 反向电路模型
    /// </summary>
    public GameObject mFanLine;
    #endregion
    #endregion
    #region 接口
    /// <summary>
    /// Nested classes reach the outer component only through this property, because nothing hands
    /// them a reference.
    /// </summary>
    public static ar_wlsy_erjiguan_2018424 Instance
    {
        get
        {
            // Unity's overloaded null test is also true for a destroyed component, so the lookup
            // runs again after the scene object is destroyed.
            if (m_Instance == null)
            {
                // GameObject.Find only returns an active object with exactly this name.
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_erjiguan_2018424>();

                // If GameLoop exists but lacks this component, the method logs and returns null.
                if (m_Instance == null)
                {
                    Debu.Log("没有找到GameLoop无法实例化");

                }
            }
            return m_Instance;
        }
    }
    #endregion
    #region MonoBehaviour
    /// <summary>
    /// Sets up the main menu: sets the title and camera, registers the measuring state under a name
    /// that BtnDo later switches to, routes every button under BtnParent to BtnDo, and hides the 3D
    /// function buttons.
    /// </summary>
    void Start()
    {
        Debu.Log("动画开始");
        //在初始化的时候 先运行一次
        WxlManagerCtrl.UIManager.SetMainName("二极管的伏安特性");
        // The path is relative to this object, unlike the GameLoop-rooted paths used in OnEnter.
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 197, 42);
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        // The key here must match the string that BtnDo passes to ChangeState for btn_3.
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        UIParent = transform.Find("UIManager/UI/CanvasMenuCtr/GongNengBtn").gameObject;
        // Stays hidden until CeLiang.OnEnter shows it, which must happen before the lookups in
        // OnEnter run.
        UIParent.SetActive(false);
    }

    void OnDestroy()
    {
        Debu.Log("动画退出");
        // Calls the public Ondetroy, which has an empty body in this class.
        Ondetroy();
    }
    #endregion
    #region 具体方法
    /// <summary>
    /// 主菜单按钮点击
    /// </summary>
    /// <param name="obj"></param>
    public void BtnDo(GameObject obj)
    {
        // Runs for every button under BtnParent before the switch, including names that match no
        // case.
        WxlManagerCtrl.ManagerCtrl.BaseState();
        // Branches on the clicked object's name; any name other than btn_1 to btn_4 gets only the
        // BaseState call.
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)", null);
                // Only btn_3 passes a state name; the other three buttons pass null.
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                // The second clip is started from the callback given to the first Play, so the
                // clips play one after another rather than together.
                WxlManagerCtrl.SoundManager.Play("Main (2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("B (1)", null);
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)", null);
                // Selects the CeLiang state registered in Start; its OnEnter shows the 3D buttons
                // and then calls OnEnter in this class.
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("点击“开关”模型，启动电路，点击电流源，确定旋转次数，根据得到的数据，填写数据表！点击“当前电压”按钮，可切换电压状态！");
                break;
            case "btn_4":
                // Four clips chained through nested callbacks, each started from the previous
                // one's callback.
                WxlManagerCtrl.SoundManager.Play("Main (4)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("D (1)", () =>
                    {
                        WxlManagerCtrl.SoundManager.Play("D (2)", () =>
                        {
                            WxlManagerCtrl.SoundManager.Play("D (3)", null);
                        });
                    });
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }

    /// <summary>
    /// 进入测量状态
    /// </summary>
    public void OnEnter()
    {
        // On the first entry only, the five helper components are attached; they remain on their
        // objects, so later entries reuse them.
        if (!mIsInit)
        {
            Debu.Log("管理器初始化赋值");
            // A full-path GameObject.Find sees only active objects, so these models and the UI
            // must be active here. Doing AddComponent once keeps duplicate helpers from stacking
            // on the same object.
            mTollge = GameObject.Find(m_ShowModelPath + "Toggle").AddComponent<CircuitToggle>();
            mMonitor1 = GameObject.Find(m_ShowModelPath + "Monitor1").AddComponent<Monitor>();
            mMonitor2 = GameObject.Find(m_ShowModelPath + "Monitor2").AddComponent<Monitor>();
            mAmmeter = GameObject.Find(m_ShowModelPath + "Ammeter").AddComponent<Ammeter>();
            mUI = GameObject.Find(m_UiPath + "GongNengBtn").AddComponent<UI>();
        }
        // Runs on every entry. Each Init does its one-time setup on the first call and otherwise
        // only resets the switch, readings, click counts and data-table marks.
        mTollge.Init();
        mMonitor1.Init();
        mMonitor2.Init();
        mAmmeter.Init();
        mUI.Init();
        // Entering shows the circuit for the direction the UI currently holds.
        ChangeModel(mUI.GetZhengFu().ToString());
        // Observers are registered once; registering on every entry would make one message run the
        // same handler several times.
        if (!mIsInit)
        {
            mIsInit = true;
            // Handles the index sent by the source control's second button. Indexes 1 to 7 write a
            // fixed value to Monitor1, which appends mA, so index 3 shows 0.60mA. Higher indexes
            // match no case and leave the display as it is.
            MessageCenter.msgInstance.RegObserver(this, "Btn2_20187301034581", (m) =>
            {
                Debu.Log("从AmmeterBtn1接收到消息：", m[0].ToString());
                // The sender passes an int, so its text form parses back to the same number.
                switch (int.Parse(m[0].ToString()))
                {
                    case 1:
                        mMonitor1.SetText("0.1");
                        break;
                    case 2:
                        mMonitor1.SetText("0.4");
                        break;
                    case 3:
                        mMonitor1.SetText("0.60");
                        break;
                    case 4:
                        mMonitor1.SetText("0.65");
                        break;
                    case 5:
                        mMonitor1.SetText("0.70");
                        break;
                    case 6:
                        mMonitor1.SetText("0.71");
                        break;
                    case 7:
                        mMonitor1.SetText("0.72");
                        break;
                }
            }, 1);
            MessageCenter.msgInstance.RegObserver(this, string.Empty, (m) =>
            {
                Debu.Log("从AmmeterBtn2接收到消息：", m[0].ToString());
                switch (int.Parse(m[0].ToString()))
                {
                    case 1:
                        mMonitor1.SetText("0.1");
                        break;
                    case 2:
                        mMonitor1.SetText("0.4");
                        break;
                    case 3:
                        mMonitor1.SetText("0.60");
                        break;
                    case 4:
                        mMonitor1.SetText("0.65");
                        break;
                    case 5:
                        mMonitor1.SetText("0.70");
                        break;
                    case 6:
                        mMonitor1.SetText("0.71");
                        break;
                    case 7:
                        mMonitor1.SetText("0.72");
                        break;
                }
            }, 1);
            // Only logs; the Back button hides its own panel in the UI class.
            MessageCenter.msgInstance.RegObserver(this, "Back_2018821416324", (m) =>
            {
                Debu.Log("从mBack得到信息：", m[0].ToString());
            }, 1);
            // CircuitToggle sends this one second after its animation starts. The bool's text,
            // True or False, parses back and enables or disables the source control's body
            // collider, so supply clicks only work while the switch is on.
            MessageCenter.msgInstance.RegObserver(this, "Toggle_2018821432144", (m) =>
            {
                Debu.Log("从开关得到信息：", m[0].ToString());
                mAmmeter.SetCanClick(bool.Parse(m[0].ToString()));
            }, 1);
            // Monitor clicks arrive here and only produce an empty log line.
            MessageCenter.msgInstance.RegObserver(this, "Monitor_2018821444474", (m) =>
            {
                Debu.Log(string.Empty);
            }, 1);
            // The UI sends this after flipping its direction flag. Both readouts and the source
            // control return to zero, and the model for the new direction is shown. The payload is
            // the new flag, so its text is True or False, the form ChangeModel expects.
            MessageCenter.msgInstance.RegObserver(this, "2018871500132", (m) =>
            {
                Debu.Log("从正反电压得到信息：", m[0].ToString());
                mMonitor1.Init();
                mMonitor2.Init();
                mAmmeter.Init();
                ChangeModel(m[0].ToString());
            }, 1);
            // Each click on the source body sends its count. Ammeter keeps the count between 1 and
            // 7, so count minus one always indexes the seven-entry tables.
            MessageCenter.msgInstance.RegObserver(this, "2018871536272", (m) =>
            {
                Debu.Log("从电压源得到信息：", m[0].ToString());
                // Reads the flag at click time. In forward mode mData1 goes to Monitor2 (V) and
                // mData2 to Monitor1 (mA); reverse uses mData3 and mData4. Count 3 gives 0.60V and
                // 1.20mA forward, -10V and 0.001mA reverse.
                if (mUI.GetZhengFu())
                {
                    mMonitor2.SetText(mData1[int.Parse(m[0].ToString()) - 1]);
                    mMonitor1.SetText(mData2[int.Parse(m[0].ToString()) - 1]);
                }
                else
                {
                    mMonitor2.SetText(mData3[int.Parse(m[0].ToString()) - 1]);
                    mMonitor1.SetText(mData4[int.Parse(m[0].ToString()) - 1]);
                }
            }, 1);
        }
    }

    /// <summary>
    /// 正向电压数值确定
    /// </summary>
    /// <param name="baseDemo"></param>
    public void ChangePanel(float baseDemo)
    {
        Debu.Log("正向电压数值确定");
    }

    /// <summary>
    /// 切换正反向电路模型
    /// </summary>
    /// <param name="_IsZheng"></param>
    private void ChangeModel(string _IsZheng)
    {
        // Case-sensitive match on a bool's text form: "True" shows the forward model, and any
        // other string shows the reverse one.
        bool isZheng = _IsZheng.Equals("True");
        // The two public models are always set to opposite states, so they must both be assigned
        // in the Inspector before the first call.
        mZhengLine.SetActive(isZheng);
        mFanLine.SetActive(!isZheng);
    }

    /// <summary>
    /// 退出测量状态
    /// </summary>
    public void OnExit()
    {
    }

    /// <summary>
    /// 销毁时调用
    /// </summary>
    public void Ondetroy()
    {
    }
    #region 类
    /// <summary>
    /// Measuring-mode state registered in Start. It holds no reference to the outer component and
    /// works through Instance for the UI and the setup.
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {

        }

        public void OnEnter()
        {
            // Switches the model manager to model 1 on entry; OnExit sets it back to 0.
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            // The buttons are shown first: OnEnter finds the UI under them by path (active objects only).
            Instance.UIParent.SetActive(true);
            Instance.OnEnter();
        }

        /// <summary>
        /// Reverses OnEnter: model back to 0, 3D buttons hidden, then the outer OnExit, whose body
        /// is empty. Helper components and message observers stay in place.
        /// </summary>
        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            Instance.UIParent.SetActive(false);
            Instance.OnExit();
        }
    }
    /// <summary>
    /// 电路开关
    /// </summary>
    public class CircuitToggle : MonoBehaviour
    {
        /// <summary>
        /// 是否初始化
        /// </summary>
        private bool mIsInit;

        /// <summary>
        /// 开关动画默认播放
        /// </summary>
        private Animator mToggleAnimator;

        /// <summary>
        /// 碰撞盒
        /// </summary>
        private BoxCollider mBoxCollider;

        /// <summary>
        /// 开关是否打开
        /// </summary>
        private bool mIsOpen;
        /// <summary>
        /// The first call caches the animator and hooks the click. Every call then clears the flag
        /// and plays Close, whose message one second later disables the source control.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                mToggleAnimator = GetComponent<Animator>();
                mBoxCollider = GetComponent<BoxCollider>();
                EventTriggerListener.Get(gameObject).onClick = (m) =>
                {
                    // Each click that WxlExplosionProofClicks lets through flips the flag and
                    // plays the matching animation.
                    WxlExplosionProofClicks.Instance.Click(() =>
                    {
                        mIsOpen = !mIsOpen;
                        Play(mIsOpen);
                    }, 1);


                };
            }

            mIsOpen = false;
            Play(mIsOpen);
        }

        /// <summary>
        /// Picks the animator state from the flag and passes the Toggle message as the coroutine's
        /// end action, so listeners learn of the new state only after the wait.
        /// </summary>
        private void Play(bool _Open)
        {
            if (_Open)
            {
                //开关
                StartCoroutine(ToggleAnimator("Open", () =>
                {
                    MessageCenter.msgInstance.SendMessage("Toggle_2018821432144", true);
                }));
            }
            else
            {
                //开关
                StartCoroutine(ToggleAnimator("Close", () =>
                {
                    MessageCenter.msgInstance.SendMessage("Toggle_2018821432144", false);
                }));
            }
        }
        /// <summary>
        /// 开关动画播放
        /// </summary>
        /// <returns></returns>
        private IEnumerator ToggleAnimator(string _AniamtorName, Action _EndTodo)
        {

            // Animator.Play jumps straight to the named state, so the controller needs states
            // named Open and Close.
            mToggleAnimator.Play(_AniamtorName);
            // WaitForSeconds counts scaled time, so with a time scale of zero the message is held
            // back.
            yield return new WaitForSeconds(1);
            if (_EndTodo != null)
            {
                _EndTodo();
            }

        }
    }

    /// <summary>
    /// 监视器
    /// </summary>
    public class Monitor : MonoBehaviour
    {
        /// <summary>
        /// 文字说明
        /// </summary>
        private TextMesh mText;

        /// <summary>
        /// 大字体解释
        /// </summary>
        private TextMesh mBigText;

        /// <summary>
        /// 是否初始化
        /// </summary>
        private bool mIsInit;
        /// <summary>
        /// The first call finds the Text and TextBig children and hooks the click; every call
        /// resets the display to 0.00 plus this object's unit.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                mText = transform.Find("Text").GetComponent<TextMesh>();
                mBigText = transform.Find("TextBig").GetComponent<TextMesh>();
                EventTriggerListener.Get(gameObject).onClick = (m) =>
                {
                    // Unlike the other click handlers here, this one passes a string key to
                    // WxlExplosionProofClicks along with the action.
                    WxlExplosionProofClicks.Instance.Click("Monitor_2018821442114", () =>
                    {
                        // The payload is this object's name, Monitor1 or Monitor2 for the two
                        // objects OnEnter uses.
                        MessageCenter.msgInstance.SendMessage("Monitor_2018821444474", transform.name);
                    }, 1);
                };
            }
            SetText("0.00");
        }

        /// <summary>
        /// 设置文字
        /// </summary>
        /// <param name="_Data"></param>
        public void SetText(string _Data)
        {
            // The unit depends on the object's name: Monitor1 gets mA and Monitor2 gets V, so
            // "0.60" on Monitor2 shows 0.60V. Any other name leaves mTemp empty and blanks both
            // texts.
            string mTemp = string.Empty;
            switch (transform.name)
            {
                case "Monitor1":
                    mTemp = _Data + "mA";
                    break;

                case "Monitor2":
                    mTemp = _Data + "V";
                    break;
            }
            mText.text = mTemp;
            mBigText.text = mTemp;
        }


    }
    /// <summary>
    /// 电压源
    /// </summary>
    public class Ammeter : MonoBehaviour
    {
        /// <summary>
        /// 是否初始化
        /// </summary>
        private bool mIsInit;

        /// <summary>
        /// 按钮1
        /// </summary>
        private GameObject mBtn1;

        /// <summary>
        /// 按钮2
        /// </summary>
        private GameObject mBtn2;

        /// <summary>
        /// 按钮1文字
        /// </summary>
        private TextMesh mText1;

        /// <summary>
        /// 按钮2文字
        /// </summary>
        private TextMesh mText2;

        /// <summary>
        /// 按钮1碰撞盒
        /// </summary>
        private BoxCollider mBtn1BoxCollider;

        /// <summary>
        /// 按钮2碰撞盒
        /// </summary>
        private BoxCollider mBtn2BoxCollider;
        /// <summary>
        /// 按钮1的数据
        /// </summary>
        private float mData1;

        /// <summary>
        /// 按钮2的数据
        /// </summary>
        private float mData2;

        /// <summary>
        /// 按钮1的显示下一个数值
        /// </summary>
        private int mIndex1 = 0;

        /// <summary>
        /// 按钮2的显示下一个数值
        /// </summary>
        private int mIndex2 = 0;

        /// <summary>
        /// 基础点击设置电压在选加之后才设置可以点击
        /// </summary>
        private BoxCollider mBase;

        /// <summary>
        /// 基础计数按照显示数字走
        /// </summary>
        private int mBaseCount = 0;

        /// <summary>
        /// 电流源第几次显示文字
        /// </summary>
        private TextMesh mBigText;

        /// <summary>
        /// The first call finds the children and hooks three clicks. Every call zeroes both button
        /// values, both indexes and the supply count, refreshes the three texts, and disables the
        /// body collider until the switch message turns it back on.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                mBtn1 = transform.Find("Btn1").gameObject;
                mBtn2 = transform.Find("Btn2").gameObject;
                mText1 = transform.Find("Text1").GetComponent<TextMesh>();
                mText2 = transform.Find("Text2").GetComponent<TextMesh>();
                // Hidden on the first call only; later Init calls just rewrite their text.
                mText1.gameObject.SetActive(false);
                mText2.gameObject.SetActive(false);
                mBtn1BoxCollider = mBtn1.GetComponent<BoxCollider>();
                mBtn2BoxCollider = mBtn2.GetComponent<BoxCollider>();
                mBase = GetComponent<BoxCollider>();
                mBigText = transform.Find("TextBig").gameObject.GetComponent<TextMesh>();
                // Clicks on this object's own collider, mBase, step the supply.
                EventTriggerListener.Get(gameObject).onClick = (m) =>
                {
                    WxlExplosionProofClicks.Instance.Click(() =>
                    {

                        // Counts up and stops at 7, the length of the data tables the receiver
                        // indexes with count minus one. The eighth and later clicks resend 7 and
                        // show the same text.
                        mBaseCount++;
                        if (mBaseCount >= 7)
                        {
                            mBaseCount = 7;
                        }
                        SetBigText(mBaseCount);
                        //调节电源电压的按钮 点击一次按钮发送一次消息
                        MessageCenter.msgInstance.SendMessage("2018871536272", mBaseCount);
                    }, 1);

                };

                // Each click advances mIndex1 with no upper bound. Indexes 1 to 7 pick a value;
                // from 8 on no case matches, so mData1 keeps its last value, 18.1.
                EventTriggerListener.Get(mBtn1).onClick = (m) =>
                {
                    WxlExplosionProofClicks.Instance.Click(() =>
                    {
                        mIndex1++;
                        switch (mIndex1)
                        {
                            case 1:
                                mData1 = 0;
                                break;
                            case 2:
                                //这里和书上不太一样 
                                mData1 = 0;
                                break;
                            case 3:
                                mData1 = 1.2f;
                                break;
                            case 4:
                                mData1 = 3.8f;
                                break;
                            case 5:
                                mData1 = 11.2f;
                                break;
                            case 6:
                                mData1 = 14.6f;
                                break;
                            case 7:
                                mData1 = 18.1f;
                                break;
                        }
                        Btn1Roation(mData1);
                        SetTex1(mData1);
                        Debu.Log("点击按钮1", mIndex1, mData1);
                        MessageCenter.msgInstance.SendMessage("Btn1_20187301034241", mIndex1);

                    }, 1);


                };
                // Same stepping as the first button, with its own index and value.
                EventTriggerListener.Get(mBtn2).onClick = (m) =>
                {
                    WxlExplosionProofClicks.Instance.Click(() =>
                    {
                        mIndex2++;
                        switch (mIndex2)
                        {
                            case 1:
                                mData2 = 0;
                                break;
                            case 2:
                                //这里和书上不太一样 
                                mData2 = 0;
                                break;
                            case 3:
                                mData2 = 1.2f;
                                break;
                            case 4:
                                mData2 = 3.8f;
                                break;
                            case 5:
                                mData2 = 11.2f;
                                break;
                            case 6:
                                mData2 = 14.6f;
                                break;
                            case 7:
                                mData2 = 18.1f;
                                break;
                        }
                        Btn2Roation(mData2);
                        SetTex2(mData2);
                        Debu.Log("点击按钮2", mIndex2, mData2);
                        // Sends the index, not mData2. The observer registered in OnEnter maps it
                        // to its own text, so index 3 is 1.20 here but shows 0.60mA on Monitor1.
                        MessageCenter.msgInstance.SendMessage("Btn2_20187301034581", mIndex2);

                    }, 1);


                };
            }
            //初始化的时候把所有数据都归零
            mData1 = 0;
            mData2 = 0;
            //初始化的时候按钮也要处于起始状态
            mIndex1 = 0;
            mIndex2 = 0;
            mBaseCount = 0;
            //并且初始化按钮文本

            SetTex1(mIndex1);
            SetTex2(mIndex2);
            // Shows count 0 until the first supply click.
            SetBigText(mBaseCount);
            // Disabled right away. The switch's own Init also sends a false message one second
            // later.
            SetCanClick(false);
        }

        /// <summary>
        /// 镜头移动到这个命令的位置
        /// </summary>
        public void MoveToThisObj()
        {
            //镜头的移动
            WxlManagerCtrl.CameraManager.CameraMove(new Vector3(), new Vector3());
        }

        /// <summary>
        /// 按钮1的转动
        /// </summary>
        /// <param name="_Data"></param>
        private void Btn1Roation(float _Data)
        {
            Debu.Log("数字1的显示");
        }

        /// <summary>
        /// 按钮2的转动
        /// </summary>
        /// <param name="_Data"></param>
        private void Btn2Roation(float _Data)
        {
            Debu.Log("数字2的显示");
        }

        /// <summary>
        /// 设置第一个按钮的数值
        /// </summary>
        /// <param name="_Data"></param>
        public void SetTex1(float _Data)
        {
            // Always two decimals, so 1.2 shows as 1.20 and 18.1 as 18.10, with the current
            // culture's decimal separator.
            mText1.text = _Data.ToString("0.00");

        }
        /// <summary>
        /// 设置第二个按钮的数值
        /// </summary>
        /// <param name="_Data"></param>
        public void SetTex2(float _Data)
        {
            mText2.text = _Data.ToString("0.00");
        }

        /// <summary>
        /// 设置大字体文字
        /// </summary>
        /// <param name="_Data"></param>
        private void SetBigText(int _Data)
        {
            // Count 3 reads 电源调整第3次; after Init the count shown is 0.
            mBigText.text = "电源调整第" + _Data + "次";
        }
        /// <summary>
        /// 设置点击按键是否可用
        /// </summary>
        /// <param name="_IsCanDo"></param>
        public void SetCanUse(bool _IsCanDo)
        {
            // Touches only the two button colliders, not the body collider that SetCanClick
            // controls.
            mBtn1BoxCollider.enabled = _IsCanDo;
            mBtn2BoxCollider.enabled = _IsCanDo;
        }

        /// <summary>
        /// 设置整个按钮是否可用
        /// </summary>
        /// <param name="_IsUse"></param>
        public void SetCanClick(bool _IsUse)
        {
            // Gates only clicks on the source body; Btn1 and Btn2 keep their own colliders.
            mBase.enabled = _IsUse;
        }
    }

    /// <summary>
    /// UI界面
    /// </summary>
    public class UI : MonoBehaviour
    {
        /// <summary>
        /// 是否初始化
        /// </summary>
        private bool mIsInit;

        /// <summary>
        /// 数据记录表
        /// </summary>
        private GameObject mDataPanel;

        /// <summary>
        /// mDataPanel的按钮
        /// </summary>
        private Button mDataPanelBtn;
        /// <summary>
        /// mDataPanel的按钮的文字
        /// </summary>
        private Text mDataPanelBtnText;

        /// <summary>
        /// 检测数据
        /// </summary>
        private Button mCheckData;

        /// <summary>
        /// 正反转换
        /// </summary>
        private Button mZhengFu;

        #region 按钮返回
        /// <summary>
        /// 返回按钮
        /// </summary>
        private Button mBack;
        #endregion

        #region 数据面板

        /// <summary>
        /// 正向的数据
        /// </summary>
        private GameObject mZheng;

        /// <summary>
        /// 反向的数据
        /// </summary>
        private GameObject mFu;
        #endregion
        /// <summary>
        /// 判断是否是正向电压 默认是true
        /// </summary>
        private bool mIsZheng = true;

        /// <summary>
        /// 所有的输入框集合
        /// </summary>
        private List<InputItem> mAllInput;
        /// <summary>
        /// The first call finds the panel and buttons, hooks their clicks, and gives every input
        /// under Zheng/Inout and then Fu/Inout an InputItem. mIsZheng is not reset here, so the
        /// chosen direction survives re-entering measuring mode, and OnEnter reads it right after
        /// this call.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                Debu.Log("UI界面初始化");
                mDataPanel = transform.Find("DataPanel").gameObject;
                mDataPanelBtn = transform.Find("Button/ShowData").GetComponent<Button>();
                mDataPanelBtn.onClick.AddListener(() =>
                {
                    FxManager.BtnClick(mDataPanelBtn.gameObject);
                    // Toggles on the panel's own active flag, and ShowPanel updates the button
                    // label to match.
                    if (mDataPanel.activeSelf)
                    {
                        ShowPanel(false);
                    }
                    else
                    {
                        ShowPanel(true);
                    }

                });
                mDataPanelBtnText = mDataPanelBtn.transform.Find("Text").GetComponent<Text>();
                mCheckData = transform.Find("Button/CheckData").GetComponent<Button>();
                mCheckData.onClick.AddListener(() =>
                {
                    FxManager.BtnClick(mCheckData.gameObject);
                    CheakData();
                });
                mZhengFu = transform.Find("Button/ZhengFuBtn").GetComponent<Button>();
                // The label is looked up once here, and the click handler rewrites it on each
                // flip.
                Text temp = mZhengFu.transform.Find("Text").GetComponent<Text>();
                mZhengFu.onClick.AddListener(() =>
                {
                    Debu.Log("点击正反切换按钮");
                    FxManager.BtnClick(mZhengFu.gameObject);
                    // The flag flips before the message is sent, so the outer observer sees the
                    // new direction, resets the readouts and source, and swaps the circuit model.
                    mIsZheng = !mIsZheng;
                    //这里把正反状态告诉其他的脚本
                    MessageCenter.msgInstance.SendMessage("2018871500132", mIsZheng);
                    // 0 shows the forward input group and 1 the reverse one.
                    SetZhengFuShow(mIsZheng ? 0 : 1);
                    

                    if (mIsZheng)
                    {
                        temp.text = "当前电压：正向电压";
                    }
                    else
                    {
                        temp.text = "当前电压：反向电压";
                    }
                    //重置开关
                    Instance.mTollge.Init();


                });
                // The click hides the Back button's parent object, not just the button.
                mBack = transform.Find("Back/Button").GetComponent<Button>();
                mBack.onClick.AddListener(() =>
                {
                    //点击退回之后发送消息
                    MessageCenter.msgInstance.SendMessage("Back_2018821416324", "mBack");
                    FxManager.BtnClick(mBack.gameObject);
                    SetBackBtnShow(false);
                });

                mZheng = transform.Find("DataPanel/Zheng").gameObject;
                mFu = transform.Find("DataPanel/Fu").gameObject;
                //得到输入框集合
                mAllInput = new List<InputItem>();
                // This order fixes the list indexes CheakData depends on: Zheng's children come
                // first in child order, then Fu's.
                foreach (Transform child in mZheng.transform.Find("Inout"))
                {
                    mAllInput.Add(child.gameObject.AddComponent<InputItem>());
                }
                foreach (Transform child in mFu.transform.Find("Inout"))
                {
                    mAllInput.Add(child.gameObject.AddComponent<InputItem>());
                }

            }
            // Runs on every Init, so each entry into measuring mode starts with the table closed
            // and its label reset.
            ShowPanel(false);

            //清空输入框的内容和效果
            CleanAllRight();

        }

        /// <summary>
        /// 获得正反面数据
        /// </summary>
        /// <returns></returns>
        public bool GetZhengFu()
        {
            return mIsZheng;
        }


        /// <summary>
        /// 外部退出的时候用的方法
        /// </summary>
        public void Exit()
        {
            ShowPanel(false);
        }
        /// <summary>
        /// 设置正反数据显示
        /// </summary>
        /// <param name="_Show">0 表示正向数据 1 表示反向数据</param>
        private void SetZhengFuShow(int _Show)
        {
            // Values other than 0 and 1 change nothing.
            switch (_Show)
            {
                case 0:
                    mZheng.SetActive(true);
                    mFu.SetActive(false);
                    break;

                case 1:
                    mZheng.SetActive(false);
                    mFu.SetActive(true);
                    break;
            }
        }
        /// <summary>
        /// 清除所有问题
        /// </summary>
        private void CleanAllRight()
        {
            // InputItem.Init only hides the marks; text already typed stays in each field.
            for (int i = 0; i < mAllInput.Count; i++)
            {
                mAllInput[i].Init();
            }
        }

        /// <summary>
        /// 设置返回按钮显示
        /// </summary>
        /// <param name="_IsShow"></param>
        public void SetBackBtnShow(bool _IsShow)
        {
            // Shows or hides the Back button's parent, the same object the Back click hides.
            mBack.transform.parent.gameObject.SetActive(_IsShow);
        }

        /// <summary>
        /// 在输入框中输入正确的数据之后 发送消息过去 检测结果
        /// </summary>
        private void CheakData()
        {
            // Checks 28 inputs in four runs of seven: 0–6 against mData1, 7–13 against mData2,
            // 14–20 against mData3 and 21–27 against mData4, with i % 7 giving the row.
            Debu.Log("开始检测数据");
            // Indexing beyond the list's end throws, so the two Inout groups together need at
            // least 28 children, in table order.
            for (int i = 0; i < 7; i++)
            {
                mAllInput[i].CheckData(Instance.mData1[i]);
            }
            for (int i = 7; i < 14; i++)
            {
                mAllInput[i].CheckData(Instance.mData2[i % 7]);
            }
            for (int i = 14; i < 21; i++)
            {
                // i = 16 compares with mData3[16 % 7] = mData3[2], which is -10.
                mAllInput[i].CheckData(Instance.mData3[i % 7]);
            }
            for (int i = 21; i < 28; i++)
            {
                mAllInput[i].CheckData(Instance.mData4[i % 7]);
            }
        }

        /// <summary>
        /// 显示小册子板块
        /// </summary>
        public void ShowPanel(bool _IsShow)
        {

            // activeSelf is read back after being set, so the label follows the panel's own flag:
            // closed shows 打开数据记录表, open shows 关闭数据记录表.
            SetDataPanelShow(_IsShow);
            if (!mDataPanel.activeSelf)
            {
                //设置打开小手册的按钮文字
                SetDataPanelBtnText("打开数据记录表");
            }
            else
            {
                //设置关闭小手册的按钮文字
                SetDataPanelBtnText("关闭数据记录表");
            }
        }

        /// <summary>
        /// 设置数据表的显示
        /// </summary>
        /// <param name="_IsShow"></param>
        private void SetDataPanelShow(bool _IsShow)
        {
            mDataPanel.SetActive(_IsShow);
        }
        /// <summary>
        /// 设置数据表的按钮文字
        /// </summary>
        /// <param name="_Text"></param>
        private void SetDataPanelBtnText(string _Text)
        {
            mDataPanelBtnText.text = _Text;
        }



    }

    /// <summary>
    /// 输入框
    /// </summary>
    public class InputItem : MonoBehaviour
    {
        /// <summary>
        /// 输入框
        /// </summary>
        public InputField mJinInput;

        /// <summary>
        /// 对的
        /// </summary>
        public GameObject mRight;

        /// <summary>
        /// 错了
        /// </summary>
        public GameObject mWrong;

        /// <summary>
        /// 是否初始化
        /// </summary>
        private bool mIsInit;
        /// <summary>
        /// Finds its InputField and the Right and Wrong children once, then hides both marks on
        /// every call. CheckData depends on this first call having run.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                mJinInput = GetComponent<InputField>();
                mRight = transform.Find("Right").gameObject;
                mWrong = transform.Find("Wrong").gameObject;
            }
            ShowRightWrong(0);
        }
        /// <summary>
        /// 检测正确答案
        /// </summary>
        /// <param name="_Result"></param>
        public void CheckData(string _Result)
        {
            // An empty field clears the mark instead of counting as wrong.
            if (string.IsNullOrEmpty(mJinInput.text))
            {
                //不显示
                ShowRightWrong(0);
            }
            else
            {
                // Exact string equality, so the answer must match the table text character for
                // character: 0.6 against 0.60, or a trailing space, is marked wrong.
                if (mJinInput.text.Equals(_Result))
                {
                    //正确
                    ShowRightWrong(1);
                }
                else
                {
                    //错误
                    ShowRightWrong(2);
                }
            }
        }
        /// <summary>
        /// 显示正确或者错误的状态
        /// </summary>
        /// <param name="_Index"></param>
        public void ShowRightWrong(int _Index)
        {
            // 0 hides both marks, 1 shows Right, 2 shows Wrong; any other value leaves them
            // unchanged.
            switch (_Index)
            {
                case 0:
                    mRight.gameObject.SetActive(false);
                    mWrong.gameObject.SetActive(false);
                    break;
                case 1:
                    mRight.gameObject.SetActive(true);
                    mWrong.gameObject.SetActive(false);
                    break;
                case 2:
                    mRight.gameObject.SetActive(false);
                    mWrong.gameObject.SetActive(true);
                    break;
            }
        }
    }
    #endregion
    #endregion
}
