/*
 * Runs an interactive lab scene. Start wires four menu buttons, and the third one switches the
 * class state manager into the nested CeLiang state, whose OnEnter calls back into the singleton.
 * On the first entry the singleton attaches helper components to scene objects found by path and
 * registers message handlers; on later entries it only resets those components. The nested classes
 * never call each other directly: clicks send named messages through MessageCenter, and the
 * handlers registered here move the camera, knobs, pointer and UI in response. Dragging the meter
 * onto its target swaps the visible model, the resistance boxes move the camera, knob clicks build
 * a six-digit total and step the pointer, and the check button compares typed answers with fixed
 * strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ar_wlsy_huisidengdianqiao_2018424 : MonoBehaviour
{
    #region 实例化对象
    /// <summary>
    /// Cached instance, filled on the first read of Instance and reused after that.
    /// </summary>
    private static ar_wlsy_huisidengdianqiao_2018424 m_Instance;
    /// <summary>
    /// 当前对象的单例
    /// </summary>
    public static ar_wlsy_huisidengdianqiao_2018424 Instance
    {
        // Looks up the component on the scene object named GameLoop on first access. The log
        // branch runs only when GameLoop exists but carries no such component; if Find returns
        // null, the GetComponent call fails before the check.
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_huisidengdianqiao_2018424>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }

            return m_Instance;
        }
    }
    #endregion

    #region 基础数据
    /// <summary>
    /// Parent of the main menu buttons; Start routes every button click under it to BtnDo.
    /// </summary>
    private GameObject mainBtnParent;   //功能按钮对象
    /// <summary>
    /// State object created in Start and registered with the class state manager under the key
    /// "CeLiang", which btn_3 switches to.
    /// </summary>
    private CeLiang celiang;            //测量功能
    #endregion

    #region 三大功能
    /// <summary>
    /// 2D界面基础路径
    /// </summary>
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";

    /// <summary>
    /// 3D物体基础路径
    /// </summary>
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    #region 核心数据
    /// <summary>
    /// Prefix for the model paths used in OnEnter. GameObject.Find only returns active objects, so
    /// these objects must be active when OnEnter first runs.
    /// </summary>
    private string m_ShowModelPath = "GameLoop/ModelManager/BaseModel/MoveObj/";
    private string m_KnobEndlPath = "GameLoop/CameraManager/CtrlEndPosition";
    private string m_CameraBasePath = "GameLoop/CameraManager/";
    /// <summary>
    /// Prefix for the UI paths used in OnEnter; GongNengBtn is shown by CeLiang before OnEnter
    /// runs, so the lookups under it succeed.
    /// </summary>
    private string m_UiPath = "GameLoop/UIManager/UI/CanvasMenuCtr/";

    /// <summary>
    /// Function panel, hidden in Start and shown or hidden by the CeLiang state on enter and exit.
    /// </summary>
    private GameObject UIParent;
    /// <summary>
    /// Set inside the first OnEnter. It decides whether components are created and observers
    /// registered, or only reset.
    /// </summary>
    private bool m_IsInit = false;                      //是否初始化过
    private Multimeter m_Multimeter;
    private Model mModel;
    /// <summary>
    /// Knob components in the child order of huisideng 1. SetKnobUse indexes this list by position,
    /// so that order decides which knob each pointer step unlocks.
    /// </summary>
    private List<Knob> m_KonbScript;
    private ResistanceBox[] mAllBox;
    private Point mPoint;
    /// <summary>
    /// Answer fields in the child order of DataImage. The check handler reads indexes 0 to 4, so at
    /// least five children are needed.
    /// </summary>
    private List<InputItem> mInputItem;
    private ModelData mModelData;
    private UIManager mUIMangaer;

    #region 用
    /// <summary>
    /// Switch objects found on the first entry; their click handlers only log the switch name.
    /// </summary>
    private GameObject onOff_1;
    private GameObject onOff_2;

    #endregion
    #endregion
    #endregion

    /// <summary>
    /// Runs once when the scene loads. It sets the title and the camera home pose, registers the
    /// CeLiang state, hooks the menu buttons to BtnDo and hides the function panel until that state
    /// is entered.
    /// </summary>
    private void Start()
    {
        WxlDebug.Debu.Log("动画开始");
        WxlManagerCtrl.UIManager.SetMainName("惠斯登电桥");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34f, 45f, 42f);

        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);

        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);

        UIParent = transform.Find("UIManager/UI/CanvasMenuCtr/GongNengBtn").gameObject;
        UIParent.SetActive(false);
    }

    private void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    /// <summary>
    /// Handles a main menu button by its object name. BaseState runs first for every click, and an
    /// unknown name gets only that reset. btn_3 is the only case that enters the CeLiang state; the
    /// other three set the state to null. Sounds chain through completion callbacks, so "D (2)"
    /// starts only after "D (1)", which in turn waits for "Main (4)".
    /// </summary>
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
                WxlManagerCtrl.SoundManager.Play("Main (2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("B (1)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("手指按住模型移动到电阻面板上，得到粗测电阻值！");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("Main (4)", () =>
                  {
                      WxlManagerCtrl.SoundManager.Play("D (1)", () =>
                      {
                          WxlManagerCtrl.SoundManager.Play("D (2)");
                      });
                  });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }

    #region 功能方法
    #region 核心功能
    /// <summary>
    /// Two-phase entry, called from CeLiang.OnEnter each time that state is entered. The first call
    /// attaches every helper component to objects found by path. Every call then resets all of them
    /// through their Init methods. Finally, the first call registers the seven message observers,
    /// so every component exists before any handler that uses it is registered.
    /// </summary>
    public void OnEnter()
    {
        if (!m_IsInit)
        {
            WxlDebug.Debu.Log("进入惠斯登电桥核心功能初始化");

            // The meter sits under huisideng 2, the model group that Model.Init shows on every
            // entry.
            m_Multimeter = GameObject.Find(m_ShowModelPath + "ModelDo/huisideng 2/Biao").AddComponent<Multimeter>();
            mModel = GameObject.Find(m_ShowModelPath + "ModelDo").AddComponent<Model>();

            mAllBox = new ResistanceBox[3];
            mAllBox[0] = GameObject.Find(m_ShowModelPath + "ModelDo/huisideng 1/Box_1").AddComponent<ResistanceBox>();
            mAllBox[1] = GameObject.Find(m_ShowModelPath + "ModelDo/huisideng 1/Box_2").AddComponent<ResistanceBox>();
            mAllBox[2] = GameObject.Find(m_ShowModelPath + "ModelDo/huisideng 1/Box_3").AddComponent<ResistanceBox>();

            m_KonbScript = new List<Knob>();
            // Only children whose names start with "Konb" become knobs. Substring(0, 4) needs
            // every child of huisideng 1 to have a name at least four characters long.
            foreach (Transform item in GameObject.Find(m_ShowModelPath + "ModelDo/huisideng 1").transform)
            {
                if (item.name.Substring(0, 4).Equals("Konb"))
                {
                    m_KonbScript.Add(item.gameObject.AddComponent<Knob>());
                }
            }

            mPoint = GameObject.Find(m_ShowModelPath + "ModelDo/huisideng 1/PointBox").AddComponent<Point>();

            mInputItem = new List<InputItem>();
            // Every child of DataImage becomes an answer field, in child order.
            foreach (Transform item in GameObject.Find(m_UiPath + "GongNengBtn/DataPanel/DataImage").transform)
            {
                mInputItem.Add(item.gameObject.AddComponent<InputItem>());
            }

            mModelData = new ModelData();
            mUIMangaer = GameObject.Find(m_UiPath + "GongNengBtn").AddComponent<UIManager>();

            #region 用
            string m_OnOffPath = "GameLoop/ModelManager/BaseModel/MoveObj/ModelDo/huisideng 1/";
            onOff_1 = GameObject.Find(m_OnOffPath + "OnOff_1");
            onOff_2 = GameObject.Find(m_OnOffPath + "OnOff_2");
            // Each Animator is read once here and captured by the click handler below it.
            Animator tempOnOff_1_Animator = onOff_1.GetComponent<Animator>();
            Animator tempOnOff_2_Animator = onOff_2.GetComponent<Animator>();

            WxlHelper.EventTriggerListener.Get(onOff_1).onClick = (m) =>
              {
                  WxlDebug.Debu.Log("点击开关：", onOff_1.name);
                  if (tempOnOff_1_Animator != null)
                  {

                  }
              };

            WxlHelper.EventTriggerListener.Get(onOff_2).onClick = (m) =>
              {
                  WxlDebug.Debu.Log("点击开关：", onOff_2.name);
                  if (tempOnOff_2_Animator != null)
                  {

                  }
              };
            #endregion
        }

        // Runs on every entry, so re-entering the state returns the meter, model, boxes, knobs,
        // pointer and UI to their starting look.
        m_Multimeter.Init();
        mModel.Init();
        for (int i = 0; i < mAllBox.Length; i++)
        {
            mAllBox[i].Init();
        }
        InitAllXuanNiu();
        mPoint.Init();
        for (int i = 0; i < mInputItem.Count; i++)
        {
            mInputItem[i].Init();
        }
        mUIMangaer.Init();

        // Setting the flag here keeps later entries from registering the observers a second time;
        // the handlers exist only after the components above are in place.
        if (!m_IsInit)
        {
            m_IsInit = true;

            CheckData();
            GetTotalData();
            ChangeModel();
            CameraMoveToObj();
            HandOnBack();
            SetPoint();
            SetZero();
        }
    }

    public void OnExit()
    {

    }

    public void Ondetroy()
    {
        WxlDebug.Debu.Log("销毁资源，释放数据");
    }

    /// <summary>
    /// Sets every knob back to digit 0 at its starting angle; SetZero also calls this.
    /// </summary>
    public void InitAllXuanNiu()
    {
        for (int i = 0; i < m_KonbScript.Count; i++)
        {
            m_KonbScript[i].Init();
        }
    }

    /// <summary>
    /// 相机的移动
    /// </summary>
    private void CameraMoveToObj()
    {
        // ResistanceBox sends this with the clicked box's name. Each box moves the camera to its
        // own pose and shows the back button. Box_3 also shows a tip plus the pointer UI and its
        // camera, which the SetPoint steps then drive.
        MessageCenter.msgInstance.RegObserver(this, "BoxName_2018821444474", m =>
        {
            WxlDebug.Debu.Log("从BoxName_2018821444474得到信息：", m[0].ToString());
            mUIMangaer.SetBackBtnShow(true);
            switch (m[0].ToString())
            {

                case "Box_1":
                    WxlManagerCtrl.CameraManager.CameraMove(new Vector3(-1.53f, -2.57f, -0.77f), new Vector3(78, 45, 9));
                    break;
                case "Box_2":
                    WxlManagerCtrl.CameraManager.CameraMove(new Vector3(-0.73f, -2.51f, 0.63f), new Vector3(78, 45, 9));
                    break;
                case "Box_3":
                    WxlTip2.Instance.ShowTip("点击的检流表中间旋钮，调整到10mV位置，点击电阻箱X10旋钮，调节直到指针归零，再次点击检流表中间旋钮，调整到3mV位置，点击电阻箱X1旋钮，调节直到指针归零，以此类推，测出最终数据，填入数据表，验证对错！");
                    WxlManagerCtrl.CameraManager.CameraMove(new Vector3(-0.4f, -0.16f, -1.8f), new Vector3(75, 45, 6));
                    mUIMangaer.PointerShow(true);
                    break;
            }
        }, 1);
    }

    /// <summary>
    /// 模型的切换
    /// </summary>
    private void ChangeModel()
    {
        // The meter sends this three seconds after it is dropped on its target.
        // ChangeUseModel(false) hides huisideng 2 and shows huisideng 1, which holds the
        // resistance boxes and knobs.
        MessageCenter.msgInstance.RegObserver(this, "MoveModel_2018831640225", m =>
        {
            WxlDebug.Debu.Log("从MoveModel_2018831640225得到信息：", m[0].ToString());
            mModel.ChangeUseModel(false);
            WxlManagerCtrl.TipManager.ShowTip("点击电阻箱，查看电阻值，写入数据，验证是否正确！");
        }, 1);
    }

    /// <summary>
    /// 检验答案的对错
    /// </summary>
    private void CheckData()
    {
        // The check button sends this. Each of the first five answer fields is compared with its
        // fixed string exactly as typed, so "14970.0" in the third field counts as wrong.
        MessageCenter.msgInstance.RegObserver(this, "CheckData_2018831424075", m =>
        {
            WxlDebug.Debu.Log("从CheckData得到信息：", m[0].ToString());
            mInputItem[0].CheckData("5555");
            mInputItem[1].CheckData("5555");
            mInputItem[2].CheckData("14970");
            mInputItem[3].CheckData("14969.6");
            mInputItem[4].CheckData("14969.6");
        }, 1);
    }

    /// <summary>
    /// 返回按钮的处理
    /// </summary>
    private void HandOnBack()
    {
        // The back button sends this and also hides itself. SetKnobUse with no argument disables
        // every knob collider; the camera then returns to its home pose and the pointer view is
        // hidden.
        MessageCenter.msgInstance.RegObserver(this, "Back_2018831424145", m =>
        {
            WxlDebug.Debu.Log("点击了动手操作中的返回键");
            SetKnobUse();
            WxlManagerCtrl.CameraManager.ReshGuiWei();
            mUIMangaer.PointerShow(false);
        }, 1);
    }


    /// <summary>
    /// A knob sends this after each click. The handler sums every knob's weighted value into
    /// mModelData and turns the pointer 3 degrees down from its last angle; any result within 2
    /// degrees of 270 is set to exactly 270. For example, after SetPoint moves the pointer to 288,
    /// six clicks step it through 285, 282, 279, 276 and 273 to 270.
    /// </summary>
    public void GetTotalData()
    {
        MessageCenter.msgInstance.RegObserver(this, "SetAllData_2018831613475", m =>
        {
            int tempAllData = 0;
            for (int i = 0; i < m_KonbScript.Count; i++)
            {
                tempAllData += m_KonbScript[i].GetKonbData();
            }
            mModelData.Data = tempAllData;
            WxlDebug.Debu.Log("得到旋钮的总数：" + mModelData.Data);
            mPoint.mX = mPoint.mX - 3f;
            if (Math.Abs(mPoint.mX - 270f) <= 2f)
            {
                mPoint.mX = 270f;
            }
            WxlDebug.Debu.Log(mPoint.mX);
            mPoint.PointRoation(mPoint.mX);
        }, 1);
    }

    /// <summary>
    /// Disables the collider of every knob, then enables only the one at position _Use - 1 in
    /// m_KonbScript. A value of 0 leaves all of them disabled; a value above the knob count is out
    /// of range for the list.
    /// </summary>
    public void SetKnobUse(int _Use = 0)
    {
        for (int i = 0; i < m_KonbScript.Count; i++)
        {
            m_KonbScript[i].SetBoxColliderUse(false);
        }
        if (_Use > 0)
        {
            m_KonbScript[_Use - 1].SetBoxColliderUse(true);
        }
    }

    public void SetPoint()
    {
        // The pointer step button sends this with its counter, 1 to 3, as a value that must parse
        // as an int. Step 1 unlocks knob 1 and sets the pointer to 288, step 2 unlocks knob 2 at
        // 297, and step 3 unlocks knob 3 at 288. The middle button angle is 354 plus 28 per step,
        // giving 382, 410 and 438; any other value only moves the button.
        MessageCenter.msgInstance.RegObserver(this, "201887953372", m =>
        {
            WxlDebug.Debu.Log("SetPoint", m[0]);
            int tempData = int.Parse(m[0].ToString());
            switch (tempData)
            {
                case 1:
                    SetKnobUse(1);
                    mPoint.PointRoation(288);
                    break;
                case 2:
                    SetKnobUse(2);
                    mPoint.PointRoation(297);
                    break;
                case 3:
                    SetKnobUse(3);
                    mPoint.PointRoation(288);
                    break;
            }
            mPoint.ButtonReshAnimator(354f + tempData * 28);
        }, 1);
    }

    public void SetZero()
    {
        // The zero button sends this. It resets the pointer and button angles, all knobs and the
        // UI, including the step counter, but leaves the camera pose and the shown model as they
        // are.
        MessageCenter.msgInstance.RegObserver(this, "201887953422", m =>
        {
            mPoint.Init();
            InitAllXuanNiu();
            mUIMangaer.Init();
        }, 1);
    }
    #endregion
    #endregion

    #region 类
    /// <summary>
    /// State object that the state manager enters and exits. It calls ModelManager.ChangeModel(1)
    /// while active and ChangeModel(0) on exit, and hands the rest to the singleton.
    /// </summary>
    private class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {
        }

        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            // Entering the CeLiang state reuses the singleton's OnEnter, which initialises
            // everything on the first entry and resets state on each entry after that.
            // The buttons are shown first: OnEnter finds the UI under them by path (active objects only).
            Instance.UIParent.SetActive(true);
            Instance.OnEnter();
        }

        /// <summary>
        /// Reverses OnEnter: it switches to model 0, hides the function panel and calls the
        /// singleton's OnExit.
        /// </summary>
        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            Instance.UIParent.SetActive(false);
            Instance.OnExit();
        }
    }

    #region 三大功能类单个部分
    /// <summary>
    /// Switches between the model groups huisideng 1 and huisideng 2 under ModelDo; exactly one of
    /// them is active after any call.
    /// </summary>
    private class Model : MonoBehaviour
    {
        private GameObject m_Model1;
        private GameObject m_Model2;
        private bool mIsInit;

        /// <summary>
        /// The children are found once. Every call then shows huisideng 2, where the meter lives,
        /// so each entry restarts at the meter step.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("模型初始化");
                m_Model1 = transform.Find("huisideng 1").gameObject;
                m_Model2 = transform.Find("huisideng 2").gameObject;
            }

            ChangeUseModel(true);
        }

        /// <summary>
        /// true shows huisideng 2 and hides huisideng 1; false does the reverse.
        /// </summary>
        public void ChangeUseModel(bool _IsShow)
        {
            m_Model1.SetActive(!_IsShow);
            m_Model2.SetActive(_IsShow);
        }
    }

    /// <summary>
    /// Draggable meter. Dropping it within 1.5 units of EndPosition snaps it there, swaps its
    /// number display and, after the explanation animation, tells the scene to change model.
    /// Dropping it elsewhere after it was placed sends it back home.
    /// </summary>
    private class Multimeter : MonoBehaviour
    {
        /// <summary>
        /// Nei marks the meter as placed on its target; Wai marks it as not placed.
        /// </summary>
        private enum EnterState
        {
            Nei,
            Wai
        };
        private EnterState enterState = EnterState.Wai;

        private BoxCollider baseBox;
        private GameObject basePosition;
        private GameObject showNumber;
        private GameObject baseNumber;
        private GameObject m_ExplainText;
        private GameObject mEndPosition;
        private bool mIsInit;

        /// <summary>
        /// The setup block runs once: it records the home position, enables mouse dragging only if
        /// a BoxCollider exists, finds the display children and hooks press and release. Every call
        /// then resets the meter to not placed, with the explanation hidden, the base number shown
        /// and the meter at its home position.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                basePosition = WxlHelper.BasePosition(gameObject);
                baseBox = GetComponent<BoxCollider>();
                if (baseBox != null)
                {
                    WxlHelper.AddMouseMove(gameObject);
                }

                baseNumber = transform.Find("Base").gameObject;
                showNumber = transform.Find("Show").gameObject;
                m_ExplainText = transform.Find("Explain").gameObject;

                mEndPosition = GameObject.Find("GameLoop/ModelManager/BaseModel/MoveObj/ModelDo/huisideng 2/Di/EndPosition");
                ShowNumber(false);

                // Camera control is off while the meter is held, so dragging does not also move
                // the camera; release turns it back on.
                WxlHelper.EventTriggerListener.Get(gameObject).onDown = m =>
                {
                    WxlManagerCtrl.CameraManager.SetCanDo(false);
                };

                WxlHelper.EventTriggerListener.Get(gameObject).onUp = m =>
                {
                    WxlManagerCtrl.CameraManager.SetCanDo(true);
                    // The distance is measured in world units at the moment of release. A drop on
                    // the target repeats the snap and the message even when the meter was already
                    // placed.
                    if (Vector3.Distance(gameObject.transform.position, mEndPosition.transform.position) <= 1.5f)
                    {
                        if (enterState == EnterState.Wai)
                        {
                            enterState = EnterState.Nei;
                        }
                        ShowNumber(true);
                        Move(mEndPosition);
                        ExplainAnimator(() =>
                        {
                            MessageCenter.msgInstance.SendMessage("MoveModel_2018831640225", name);
                        });
                    }
                    else if (enterState == EnterState.Nei)
                    {
                        // Released away from the target after being placed: the meter is marked
                        // not placed and sent home. A release away from the target while never
                        // placed does nothing here.
                        enterState = EnterState.Wai;
                        GuiWei();
                    }
                };
            }
            enterState = EnterState.Wai;
            m_ExplainText.SetActive(false);
            ShowNumber(false);
            GuiWei();
        }

        /// <summary>
        /// Starts the coroutine below; _ToDo runs after three seconds even when the text has no
        /// Animator.
        /// </summary>
        public void ExplainAnimator(Action _ToDo)
        {
            StartCoroutine(IeExplainAnimator(_ToDo));
        }

        IEnumerator IeExplainAnimator(Action _ToDo)
        {
            m_ExplainText.SetActive(true);
            Animator tempAnimator = m_ExplainText.GetComponent<Animator>();
            if (tempAnimator != null)
            {
                WxlDebug.Debu.Log("播放数值飘出动画");
                // Rebind resets the Animator so the clip starts from the beginning on each drop.
                tempAnimator.Rebind();
                tempAnimator.Play("Explain");
            }

            yield return new WaitForSeconds(3);
            _ToDo();
        }

        /// <summary>
        /// Exactly one of the two number objects is visible: Show when placed, Base otherwise.
        /// </summary>
        private void ShowNumber(bool _IsShow)
        {
            baseNumber.SetActive(!_IsShow);
            showNumber.SetActive(_IsShow);
        }

        private void GuiWei()
        {
            WxlHelper.GuiWei(gameObject, basePosition);
        }

        /// <summary>
        /// Deferred through WxlHelper.WaitTimeDo. It then reparents the meter to the target's
        /// parent and copies the target's local position, which puts it exactly on the target
        /// wherever it was released.
        /// </summary>
        private void Move(GameObject obj)
        {
            StartCoroutine(WxlHelper.WaitTimeDo(0.2f, () =>
            {
                gameObject.transform.parent = obj.transform.parent;
                gameObject.transform.localPosition = obj.transform.localPosition;
            }));
        }
    }

    /// <summary>
    /// Clickable knob holding a digit from 0 to 9. Each click raises the digit, wrapping 9 to 0,
    /// sets a target angle 36 degrees further on and reports to the scene. Update then turns the
    /// knob toward that angle and blocks clicks until it arrives.
    /// </summary>
    private class Knob : MonoBehaviour
    {
        /// <summary>
        /// Target y angle: digit d maps to 246 + 36 * d, wrapped below 360. Ten steps add exactly
        /// 360, so the digit and the angle stay in step across the 9-to-0 wrap.
        /// </summary>
        private float m_Roation_y = 246f;
        /// <summary>
        /// Lerp factor per second in RoationAnimator; each frame covers m_Speed * deltaTime of the
        /// remaining gap.
        /// </summary>
        private float m_Speed = 2f;
        private int m_Data;

        /// <summary>
        /// Angle last read from the transform. It equals the target when the knob is at rest, which
        /// makes RoationAnimator return early.
        /// </summary>
        private float m_TempY;

        /// <summary>
        /// Cleared on a click and set again when the turn finishes, so a turning knob ignores
        /// clicks.
        /// </summary>
        private bool m_IsCanClick = true;

        private BoxCollider m_BoxCollider;

        /// <summary>
        /// Init runs before the collider lookup. The knob needs a BoxCollider, which starts
        /// disabled and is enabled only through SetKnobUse. SetBoxColliderUse calls made before
        /// this runs have no effect, because m_BoxCollider is still null.
        /// </summary>
        void Start()
        {
            Init();
            m_BoxCollider = GetComponent<BoxCollider>();
            m_BoxCollider.enabled = false;
            WxlHelper.EventTriggerListener.Get(gameObject).onClick = m =>
            {
                if (m_IsCanClick)
                {
                    m_IsCanClick = false;
                    WxlDebug.Debu.Log("点击了物体：", gameObject);
                    // Example: digit 9 sits at angle 210; a click sets the digit to 0 and the
                    // target to 246.
                    m_Data++;
                    if (m_Data >= 10)
                    {
                        m_Data = 0;
                    }
                    RoationKonb();
                    MessageCenter.msgInstance.SendMessage("SetAllData_2018831613475", name);
                }
            };
        }

        private void Update()
        {
            RoationAnimator();
        }

        public void Init()
        {
            m_Data = 0;
            m_Roation_y = 246f;
            // The knob stands still at the reset angle and can be clicked again.
            m_TempY = m_Roation_y;
            m_IsCanClick = true;
            InitKonb();
        }

        /// <summary>
        /// 点击事件后的旋转
        /// </summary>
        private void RoationKonb()
        {
            // Adds one digit step; for example, 354 + 36 = 390 wraps to 30, keeping angles in [0,
            // 360).
            m_Roation_y += 36f;
            if (m_Roation_y >= 360)
            {
                m_Roation_y = m_Roation_y - 360;
            }
        }

        /// <summary>
        /// 开启关闭碰撞器的使用
        /// </summary>
        /// <param name="_Use">是否启用碰撞器</param>
        public void SetBoxColliderUse(bool _Use)
        {
            if (m_BoxCollider != null)
            {
                m_BoxCollider.enabled = _Use;
            }
        }

        /// <summary>
        /// 旋转物体的旋转
        /// </summary>
        private void RoationAnimator()
        {
            if (m_TempY.Equals(m_Roation_y))
            {
                return;
            }
            // If the current angle is at or past the target, the target lies across the 360 wrap,
            // as in a turn from 354 to 30. The knob is set to 1 degree and approached from there
            // on the following frames.
            m_TempY = transform.localEulerAngles.y;
            if (m_TempY >= m_Roation_y)
            {

                m_TempY = 1;
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, m_TempY, transform.localEulerAngles.z);
            }
            else
            {
                // The knob slows as it nears the target. The finish check uses the angle read
                // before this frame's step: once that angle is within 2 degrees, the knob snaps to
                // the target and accepts clicks again.
                float tempAngle = Mathf.Lerp(m_TempY, m_Roation_y, m_Speed * Time.deltaTime);

                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, tempAngle, transform.localEulerAngles.z);
                if (Mathf.Abs(m_TempY - m_Roation_y) <= 2)
                {
                    m_IsCanClick = true;
                    m_TempY = m_Roation_y;
                    transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, m_Roation_y, transform.localEulerAngles.z);
                }
            }
        }

        /// <summary>
        /// 用来初始化旋钮的角度
        /// </summary>
        private void InitKonb()
        {
            // Sets only the transform; 246 matches the reset value of m_Roation_y.
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 246f, transform.localEulerAngles.z);
        }

        /// <summary>
        /// 用来返回旋钮代表的值
        /// </summary>
        public int GetKonbData()
        {
            // Scales the digit by the knob's place: Konb1 is hundred-thousands and Konb6 is units.
            // Konb2 at 3 gives 30000, and GetTotalData summing it with Konb5 at 7 gives 30070. Any
            // other name returns 0.
            int tempData = 0;
            switch (name)
            {
                case "Konb1":
                    tempData = m_Data * 100000;
                    break;
                case "Konb2":
                    tempData = m_Data * 10000;
                    break;
                case "Konb3":
                    tempData = m_Data * 1000;
                    break;
                case "Konb4":
                    tempData = m_Data * 100;
                    break;
                case "Konb5":
                    tempData = m_Data * 10;
                    break;
                case "Konb6":
                    tempData = m_Data;
                    break;

            }
            return tempData;
        }

    }

    /// <summary>
    /// Pointer dial with a middle button. Both angles are animated through WxlLerpAnimator channels
    /// keyed by fixed strings; their callbacks write the value into the pointer's x angle and the
    /// button's z angle.
    /// </summary>
    private class Point : MonoBehaviour
    {
        private bool mIsInit;

        private GameObject mPoint;
        private GameObject mMiddleBtn;
        private GameObject mRightBtn;

        /// <summary>
        /// Last angle passed to PointRoation. GetTotalData reads and lowers it, so it must stay in
        /// step with the animated pointer.
        /// </summary>
        public float mX = 270f;

        /// <summary>
        /// The channels are created once. Every call then sends the button back to 354 and the
        /// pointer to 270.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;

                WxlDebug.Debu.Log("指针类初始化");
                mPoint = transform.Find("Point").gameObject;
                mMiddleBtn = transform.Find("Change").gameObject;
                mRightBtn = transform.Find("ChangeZero").gameObject;
                WxlLerpAnimator.Instance.Init("PointAnimator_2018831147435", 270, 2, 0.3f, (m) =>
                 {
                     mPoint.transform.localEulerAngles = new Vector3(m, 90, 0);
                 });
                PointResh();
                ButtonRoationAnimator();
            }
            ButtonReshAnimator(354f);

            PointRoation(270f);
        }

        /// <summary>
        /// Starts the pointer animation and records the target in mX, so the next 3-degree step in
        /// GetTotalData starts from this angle.
        /// </summary>
        public void PointRoation(float _Value)
        {
            WxlLerpAnimator.Instance.PLay("PointAnimator_2018831147435", _Value);
            mX = _Value;
        }

        private void PointResh()
        {
            WxlLerpAnimator.Instance.Init("PointAnimator_2018831147435", 270, 2, 0.3f, (m) =>
            {
                mPoint.transform.localEulerAngles = new Vector3(m, 90, 0);
            });
        }

        private void ButtonRoationAnimator()
        {
            WxlLerpAnimator.Instance.Init("2018871029192", 354, 2, 0.3f, (m) =>
               {
                   mMiddleBtn.transform.localEulerAngles = new Vector3(0, 0, m);
               });
        }

        public void ButtonReshAnimator(float _Value)
        {
            WxlLerpAnimator.Instance.PLay("2018871029192", _Value);
        }
    }

    /// <summary>
    /// Resistance box that reports its own name when clicked; CameraMoveToObj picks the camera pose
    /// from that name.
    /// </summary>
    private class ResistanceBox : MonoBehaviour
    {
        private BoxCollider mBoxCollider;
        private bool mIsInit;

        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("电阻箱初始化");
                mBoxCollider = GetComponent<BoxCollider>();
                WxlHelper.EventTriggerListener.Get(gameObject).onClick = m =>
                  {
                      // Clicks pass through WxlExplosionProofClicks under one key that all three
                      // boxes share, with 1f as the last argument.
                      WxlExplosionProofClicks.Instance.Click("Monitor_2018831153005", () =>
                      {
                          WxlDebug.Debu.Log("点击电阻箱", name);
                          MessageCenter.msgInstance.SendMessage("BoxName_2018821444474", name);
                      }, 1f);
                  };
            }
        }

        public void OnExit()
        {
            SetBoxColliderCanUse(false);
        }

        /// <summary>
        /// Uses the collider found in Init, so Init must run first.
        /// </summary>
        public void SetBoxColliderCanUse(bool _IsCanUse)
        {
            mBoxCollider.enabled = _IsCanUse;
        }
    }

    /// <summary>
    /// Holds the knob total written by GetTotalData.
    /// </summary>
    private class ModelData
    {
        private float mDate;
        public float Data
        {
            set { mDate = value; }
            get { return mDate; }
        }

        public void Init()
        {
            Data = 0;
        }
    }

    /// <summary>
    /// Function panel controller. Its buttons only send messages; the handlers registered in the
    /// singleton act on them and call back into SetBackBtnShow and PointerShow.
    /// </summary>
    private class UIManager : MonoBehaviour
    {
        private bool mIsInit;

        private GameObject mDataPanel;
        private Button mDataPanelBtn;
        private Text mDataPanelBtnText;
        private Button mCheckData;
        private Button mBack;
        private GameObject m_PointerUI;
        private GameObject m_PointerCamera;
        private Button mTiaoPoint;
        private Button mTiaoZero;
        /// <summary>
        /// Pointer step counter: 0 after Init, raised by the step button and held at 3.
        /// </summary>
        private int mState;

        /// <summary>
        /// Listeners are added only once, so repeated entries do not stack them. Every call closes
        /// the data panel and resets the step counter.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("UI界面初始化");
                mDataPanel = transform.Find("DataPanel").gameObject;
                mDataPanelBtn = transform.Find("Button/ShowData").GetComponent<Button>();
                m_PointerUI = transform.Find("PointerShowUI").gameObject;
                m_PointerCamera = GameObject.Find("GameLoop/CameraManager/PointerCamera");
                mDataPanelBtn.onClick.AddListener(() =>
                {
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
                    MessageCenter.msgInstance.SendMessage("CheckData_2018831424075", "CheckData");
                });
                mBack = transform.Find("Back/Button").GetComponent<Button>();
                mBack.onClick.AddListener(() =>
                {
                    MessageCenter.msgInstance.SendMessage("Back_2018831424145", "mBack");
                    SetBackBtnShow(false);
                });

                mTiaoPoint = transform.Find("PointerShowUI/RoationButton").GetComponent<Button>();
                mTiaoPoint.onClick.AddListener(() =>
                {
                    // The first press sends 1, then 2, then 3 on every later press, until the zero
                    // button or a new entry calls Init and resets the counter to 0.
                    mState++;
                    if (mState >= 3)
                    {
                        mState = 3;
                    }
                    MessageCenter.msgInstance.SendMessage("201887953372", mState);
                });
                mTiaoZero = transform.Find("PointerShowUI/Zero").GetComponent<Button>();
                mTiaoZero.onClick.AddListener(() =>
                {
                    MessageCenter.msgInstance.SendMessage("201887953422", "mTiaoZero");
                });
            }
            ShowPanel(false);
            mState = 0;
        }

        public void Exit()
        {
            ShowPanel(false);
        }

        public void SetBackBtnShow(bool _IsShow)
        {
            // Toggles the parent of the button, so the whole Back group appears or disappears.
            mBack.transform.parent.gameObject.SetActive(_IsShow);
        }

        /// <summary>
        /// The button text follows the panel's actual state after the change.
        /// </summary>
        public void ShowPanel(bool _IsShow)
        {
            SetDataPanelShow(_IsShow);
            if (mDataPanel.activeSelf)
            {
                SetDataPanelBtnText("关闭数据记录表");
            }
            else
            {
                SetDataPanelBtnText("打开数据记录表");
            }
        }

        void SetDataPanelShow(bool _IsShow)
        {
            mDataPanel.SetActive(_IsShow);
        }

        void SetDataPanelBtnText(string _Text)
        {
            mDataPanelBtnText.text = _Text;
        }

        /// <summary>
        /// The pointer UI and its camera always switch together.
        /// </summary>
        public void PointerShow(bool _IsShow)
        {
            m_PointerUI.SetActive(_IsShow);
            m_PointerCamera.SetActive(_IsShow);
        }
    }

    /// <summary>
    /// One answer field with a right mark and a wrong mark, found by child name on the first Init.
    /// </summary>
    private class InputItem : MonoBehaviour
    {
        private bool mIsInit;

        public InputField mJinInput;

        public GameObject mRight;

        public GameObject mWrong;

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
        /// Empty input shows neither mark. Otherwise string.Equals does an exact ordinal match, so
        /// extra spaces or another number format show the wrong mark.
        /// </summary>
        public void CheckData(string _Result)
        {
            if (string.IsNullOrEmpty(mJinInput.text))
            {
                ShowRightWrong(0);
            }
            else if (mJinInput.text.Equals(_Result))
            {
                ShowRightWrong(1);
            }
            else
            {
                ShowRightWrong(2);
            }
        }

        /// <summary>
        /// 0 hides both marks, 1 shows the right mark and 2 shows the wrong mark; any other value
        /// changes nothing.
        /// </summary>
        public void ShowRightWrong(int _Index)
        {
            switch (_Index)
            {
                case 0:
                    ShowRightWrongImage(false, false);
                    break;
                case 1:
                    ShowRightWrongImage(true, false);
                    break;
                case 2:
                    ShowRightWrongImage(false, true);
                    break;
            }
        }

        void ShowRightWrongImage(bool _RightShow, bool _WrongShow)
        {
            mRight.gameObject.SetActive(_RightShow);
            mWrong.gameObject.SetActive(_WrongShow);
        }
    }
    #endregion
    #endregion
}
