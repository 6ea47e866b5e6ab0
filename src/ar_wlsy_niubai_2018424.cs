/*
 * Runs a simulated measuring bench. On Start the outer component sets up the camera and title,
 * registers a nested measuring state under the key "CeLiang", and sends menu buttons to sounds,
 * tips and state changes. Once in that state, the user drags an object onto a base, and starting a
 * measurement swings it back and forth in FixedUpdate. A trigger counter counts passes through a
 * gate: the first pass starts a timer, and the tenth stops it and writes the next preset reading
 * from Model into the explanation UI. Every nested class reaches shared state through
 * Instance.celiang, which holds runBeiCe, computer and mModel.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ar_wlsy_niubai_2018424 : MonoBehaviour
{
    /// <summary>
    /// 实例化
    /// </summary>
    private static ar_wlsy_niubai_2018424 m_Instance;
    /// <summary>
    /// 相机要移动到的物体
    /// </summary>
    public GameObject cameraMoveObj;
    /// <summary>
    /// 测量类
    /// </summary>
    private CeLiang celiang;
    /// <summary>
    /// 注意点击的按钮
    /// </summary>
    public GameObject zhuYiBtn;
    /// <summary>
    /// 最后残留的数据
    /// </summary>
    public GameObject[] mTheLastData;
    /// <summary>
    /// 弹出声音数据的父物体
    /// </summary>
    public GameObject mDSoundParent;
    /// <summary>
    /// 讲解UI
    /// </summary>
    public WlsyNiuBaiDataItem mNiuBaiUI;

    /// <summary>
    /// 外部访问其不变的值
    /// </summary>
    public static ar_wlsy_niubai_2018424 Instance
    {
        get
        {
            // The lookup runs only while the cache is null, so each access repeats the GameLoop
            // search until it succeeds; after that the cached component is returned without
            // searching.
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_niubai_2018424>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }

    private void Awake()
    {
        WxlDebug.Debu.Log("牛摆开始运行");
    }

    private void Start()
    {
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 30, 38);
        WxlManagerCtrl.UIManager.SetMainName("扭摆法测物体转动惯量");
        // The measuring component is registered under "CeLiang", the same key BtnDo passes to
        // ChangeState for btn_3, so the two strings must stay equal.
        celiang = WxlUtil.ManagerIntance<CeLiang>(null);
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        // Each button under BtnParent is forwarded to BtnDo, which dispatches on the clicked
        // object's name.
        DraButtonManager.AddButtonParent(transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject,(m)=> {
            BtnDo(m);
        });
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        // Sound buttons are matched by exact object name, including the " (1)" and " (2)"
        // suffixes; any other name under this parent plays nothing.
        DraButtonManager.AddButtonParent(mDSoundParent, (m) => {
            switch (m.name)
            {
                case "btn_1 (1)":
                    WxlManagerCtrl.SoundManager.Play("D (1)");
                    break;
                case "btn_1 (2)":
                    WxlManagerCtrl.SoundManager.Play("D (2)");
                    break;
                default:
                    break;
            }
        });
    }

    /// <summary>
    /// 按钮响应
    /// </summary>
    /// <param name="obj"></param>
    public void BtnDo(GameObject obj)
    {
        // BaseState runs before the switch, so it runs even for a name that matches no case. btn_3
        // is the only case that selects the measuring state; the other three cases pass null to
        // ChangeState.
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1"://转动仪
                WxlManagerCtrl.SoundManager.Play("Main (1)");
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2"://测量结果
                // The second sound is handed to Play as a callback rather than played at once, so
                // "B (1)" is tied to the "Main (2)" call instead of starting alongside it.
                WxlManagerCtrl.SoundManager.Play("Main (2)", ()=> {
                    WxlManagerCtrl.SoundManager.Play("B (1)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3"://开始测量
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("按住托盘，把托盘移动到扭摆底座上。");
                break;
            case "btn_4"://安装须知
                WxlManagerCtrl.SoundManager.Play("Main (4)");
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }

    private void OnDestroy()
    {
        WxlDebug.Debu.Log("牛摆关闭");
    }

    /// <summary>
    /// 测量
    /// </summary>
    private class CeLiang : MonoBehaviour, IWxlStateBase
    {
        /// <summary>
        /// Both components are added at runtime in Start. The gate and the timer read each other
        /// and runBeiCe through Instance.celiang rather than holding direct references.
        /// </summary>
        public GuangDianMen guanDianMen;
        public Computer computer;
        /// <summary>
        /// 所有测量类型
        /// </summary>
        public List<GameObject> allModelNiuBai;
        /// <summary>
        /// 所有被测物体
        /// </summary>
        private BeiCeObj[] allBeiCe;
        /// <summary>
        /// 正在运行的被测物体
        /// </summary>
        public BeiCeObj runBeiCe;
        /// <summary>
        /// 放置模型后的基座
        /// </summary>
        private GameObject baseInterface;
        /// <summary>
        /// 各种功能按钮
        /// </summary>
        private GameObject gongNengBtn;
        /// <summary>
        /// 开始测量
        /// </summary>
        private Button startCeLiang;
        /// <summary>
        /// 重新测量
        /// </summary>
        private Button reCeLiang;
        /// <summary>
        /// 显示数据
        /// </summary>
        private Button showData;
        /// <summary>
        /// 验证结果
        /// </summary>
        private Button yanZhengJieGuo;
        /// <summary>
        /// 关闭提示
        /// </summary>
        private Button closeTip;
        /// <summary>
        /// 是否显示大字
        /// </summary>
        private bool isShowBigText = true;
        /// <summary>
        /// 大字显示
        /// </summary>
        private TextMesh bigText;
        /// <summary>
        /// 数据显示Ui
        /// </summary>
        private GameObject showDataPanel;
        /// <summary>
        /// 数据
        /// </summary>
        public Model mModel;

        /// <summary>
        /// Order matters here: guanDianMen, computer and allBeiCe must all exist before Init runs,
        /// because Init calls ReCeLiang, which resets each of them.
        /// </summary>
        private void Start()
        {
            mModel = new Model();
            // Every UI lookup is prefixed with the path returned by Get2DPath, so the button names
            // below must exist under that branch.
            string path = WxlManagerCtrl.UIManager.Get2DPath();
            gongNengBtn = transform.Find("UIManager/" + path + "GongNengBtn").gameObject;
            startCeLiang = transform.Find("UIManager/" + path + "GongNengBtn/StartCeLiang").GetComponent<Button>();
            startCeLiang.onClick.AddListener(StartCeLiang);
            reCeLiang = transform.Find("UIManager/" + path + "GongNengBtn/ReCeLiang").GetComponent<Button>();
            reCeLiang.onClick.AddListener(ReCeLiang);
            showData = transform.Find("UIManager/" + path + "GongNengBtn/ShowData").GetComponent<Button>();
            showData.onClick.AddListener(ShowData);
            yanZhengJieGuo = transform.Find("UIManager/" + path + "GongNengBtn/YanZhengJieGuo").GetComponent<Button>();
            yanZhengJieGuo.onClick.AddListener(YanZhengJieGuo);
            closeTip = transform.Find("UIManager/" + path + "GongNengBtn/CloseTip").GetComponent<Button>();
            closeTip.onClick.AddListener(WxlManagerCtrl.TipManager.CloseRuningTip);
            guanDianMen = transform.Find(WxlManagerCtrl.ModelManager.GetModelBasePath() + "GuangDianMen/Line").gameObject.AddComponent<GuangDianMen>();
            computer = transform.Find(WxlManagerCtrl.ModelManager.GetModelBasePath() + "XianShiQi").gameObject.AddComponent<Computer>();
            computer.Init();
            // The big readout is a child of the timer's display object, and the display's press
            // handler toggles it through SetBigTextShow.
            bigText = computer.transform.Find("BigText").GetComponent<TextMesh>();
            showDataPanel = transform.Find("UIManager/" + WxlManagerCtrl.UIManager.Get2DPath() + "ShowData/Surface").gameObject;
            WxlHelper.EventTriggerListener.Get(computer.gameObject).onDown = (m) => {
                SetBigTextShow();
            };
            // List order carries meaning. Index 0 ("Pan") is skipped by SetObjShow, chosen as the
            // default runBeiCe in ReCeLiang, and hidden when another object is placed on the base.
            allModelNiuBai = new List<GameObject>();
            allModelNiuBai.Add(transform.Find(WxlManagerCtrl.ModelManager.GetModelBasePath() + "Pan").gameObject);
            allModelNiuBai.Add(transform.Find(WxlManagerCtrl.ModelManager.GetModelBasePath() + "Jin").gameObject);
            // allBeiCe is kept parallel to allModelNiuBai, so index i in both refers to the same
            // object.
            allBeiCe = new BeiCeObj[allModelNiuBai.Count];
            for (int i = 0; i < allModelNiuBai.Count; i++)
            {
                allModelNiuBai[i].AddComponent<BeiCeObj>();
                allBeiCe[i] = allModelNiuBai[i].GetComponent<BeiCeObj>();
            }
            baseInterface = transform.Find(WxlManagerCtrl.ModelManager.GetModelBasePath() + "DownInterface").gameObject;
            ShowData(false);
            Init();
        }

        /// <summary>
        /// While the big readout is on, it mirrors the timer every frame; for example, a time of
        /// 7.23 is shown as "7.230S".
        /// </summary>
        private void Update()
        {
            if (isShowBigText)
            {
                bigText.text = computer.GetTime().ToString("0.000")+"S";
            }
        }

        /// <summary>
        /// 设置大字显示
        /// </summary>
        public void SetBigTextShow()
        {
            // Toggles visibility and shows a hint only when turning on. ReCeLiang first sets the
            // flag to false and then calls this method, which guarantees the readout ends up
            // visible after a reset.
            isShowBigText = !isShowBigText;
            bigText.gameObject.SetActive(isShowBigText);
            if (isShowBigText)
            {
                WxlManagerCtrl.TipManager.ShowTip("点击“显示数据”按钮，可以显示测量结果数据。三次测量之后，根据数据计算结果，并输入，点击“验证结果”按钮验证结果是否正确。");
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Used both at startup and on state exit. It resets the measurement and then hides the
            // function buttons, which OnEnter shows again.
            ReCeLiang();
            if (gongNengBtn != null)
            {
                gongNengBtn.SetActive(false);
            }
        }
        /// <summary>
        /// 进入状态
        /// </summary>
        public void OnEnter()
        {
            // Entering the state switches to model 1, shows the function buttons and resets the
            // explanation UI.
            WxlManagerCtrl.ModelManager.ChangeModel(1);//第几个模型
            if (gongNengBtn != null)
            {
                gongNengBtn.SetActive(true);
            }
            ar_wlsy_niubai_2018424.Instance.mNiuBaiUI.Init();
        }
        /// <summary>
        /// 退出状态
        /// </summary>
        public void OnExit()
        {
            // Leaving the state also resets mModel, so the reading slots start from index 0 the
            // next time the state is entered; ReCeLiang alone keeps the indices.
            Init();
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            WxlManagerCtrl.TipManager.CloseRuningTip();
            mModel.Init();
        }
        /// <summary>
        /// 设置指定物体显示
        /// </summary>
        /// <param name="isShow">剩下的是否显示</param>
        /// <param name="obj">显示的物体</param>
        public void SetObjShow(bool isShow, GameObject obj = null)
        {
            // The loop starts at 1, so index 0 is never changed by isShow. obj is then forced
            // active, which means SetObjShow(false, x) leaves x as the only visible entry from
            // index 1 up.
            for (int i = 1; i < allModelNiuBai.Count; i++)
            {
                allModelNiuBai[i].SetActive(isShow);
            }
            if (obj != null)
            {
                obj.SetActive(true);
            }
        }
        /// <summary>
        /// 获取到放置物体的基座
        /// </summary>
        /// <returns></returns>
        public GameObject GetBaseInterface()
        {
            return baseInterface;
        }
        /// <summary>
        /// 开始测量
        /// </summary>
        public void StartCeLiang()
        {
            // Rotation starts only if the current object was dropped close enough to the base. The
            // other objects are hidden and the gate is armed whether or not rotation started.
            if (runBeiCe != null)
            {
                if (runBeiCe.GetCanCeLiang())
                {
                    runBeiCe.SetRoation();
                }
            }
            SetObjShow(false, runBeiCe.gameObject);
            guanDianMen.SetTriggerStart(true);
            WxlManagerCtrl.TipManager.ShowTip("点击“转动惯量周期测定仪”可放大显示读数。");
        }
        /// <summary>
        /// 重新测量
        /// </summary>
        public void ReCeLiang()
        {
            // Resets every object, the gate and the timer, and makes index 0 the running object.
            // It leaves mModel untouched, so a new run fills the next reading slot instead of the
            // first.
            WxlDebug.Debu.Log("重新开始测量");
            for (int i = 0; i < allBeiCe.Length; i++)
            {
                allBeiCe[i].Init();
            }
            guanDianMen.Init();
            computer.Init();
            SetObjShow(false);
            isShowBigText = false;
            SetBigTextShow();
            WxlManagerCtrl.TipManager.CloseRuningTip();
            runBeiCe = allModelNiuBai[0].GetComponent<BeiCeObj>();
            ShowData(false);
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowData()
        {
            // Toggles on the parent's activeSelf because SetSurface shows and hides the parent,
            // not the Surface object itself. If there is no parent, nothing happens.
            if (showDataPanel.transform.parent != null)
            {
                if (showDataPanel.transform.parent.gameObject.activeSelf)
                {
                    ShowData(false);
                }
                else
                {
                    ShowData(true);
                }
            }
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="_IsShow"></param>
        public void ShowData(bool _IsShow)
        {
            // The running tip is closed first so that only the hint set below stays visible.
            // Hiding the panel also relabels the button and shows the re-measure hint.
            WxlManagerCtrl.TipManager.CloseRuningTip();
            SetSurface(_IsShow);
            if (_IsShow)
            {
                showData.GetComponentInChildren<Text>().text = "关闭数据";
            }
            else
            {
                showData.GetComponentInChildren<Text>().text = "显示数据";
                WxlManagerCtrl.TipManager.ShowTip("点击“重新测量”按钮可以重新测量。");
            }
        }
        /// <summary>
        /// 验证结果
        /// </summary>
        public void YanZhengJieGuo()
        {
            // The expected answer mJinResult is handed to mNiuBaiUI.CheckData, which performs the
            // comparison.
            WxlManagerCtrl.TipManager.CloseRuningTip();
            Instance.mNiuBaiUI.CheckData(mModel.mJinResult);
        }
        /// <summary>
        /// 设置面板显示
        /// </summary>
        /// <param name="_IsShow"></param>
        public void SetSurface(bool _IsShow)
        {
            // Visibility is applied to the Surface's parent, which is also what the parameterless
            // ShowData reads back to decide the toggle.
            if (showDataPanel.transform.parent != null)
            {
                showDataPanel.transform.parent.gameObject.SetActive(_IsShow);
            }
        }
    }

    /// <summary>
    /// 被测物体
    /// </summary>
    public class BeiCeObj : MonoBehaviour
    {
        /// <summary>
        /// Swing amplitude in degrees. Init restores it to 90, and FixedUpdate reverses direction
        /// at plus or minus this value.
        /// </summary>
        private float jiaoDu = 90;
        /// <summary>
        /// 归位基座
        /// </summary>
        private GameObject basePosition;
        /// <summary>
        /// 滚动的速度
        /// </summary>
        private float speed;
        /// <summary>
        /// 本身是否被显示出来
        /// </summary>
        private bool isShowThisObj;
        /// <summary>
        /// 是否开始旋转
        /// </summary>
        private bool isRoation;
        /// <summary>
        /// 旋转角度计数
        /// </summary>
        private float tempIndex;
        /// <summary>
        /// 状态机，用于判断左右
        /// </summary>
        private int roationState;
        /// <summary>
        /// 只有扭摆有
        /// </summary>
        private GameObject pan;
        /// <summary>
        /// 是否可以测量
        /// </summary>
        private bool isCanCeLiang;
        private int count;
        /// <summary>
        /// 记录中心位置结束的值
        /// </summary>
        public float mEndDate;

        /// <summary>
        /// Only objects with a "KongXinYuanZhuTi/Pan" child get a pan, and it starts hidden.
        /// basePosition is a copy of the starting pose: Init returns the object to it, and
        /// FixedUpdate measures its swing from it.
        /// </summary>
        private void Start()
        {
            count = 0;
            if (WxlUtil.Child(gameObject, "KongXinYuanZhuTi/Pan") != null)
            {
                pan = WxlUtil.Child(gameObject, "KongXinYuanZhuTi/Pan");
                pan.SetActive(false);
            }
            WxlHelper.AddMouseMove(gameObject);
            basePosition = WxlHelper.CopyObjPosition(gameObject);
            Init();
            // The first press selects the object: it hides the other entries from index 1 up and
            // makes this object runBeiCe. Camera control is switched off while the object is held
            // so dragging does not move the camera.
            WxlHelper.EventTriggerListener.Get(gameObject).onDown = (m) => {
                if (!isShowThisObj)
                {
                    isShowThisObj = true;
                    ar_wlsy_niubai_2018424.Instance.celiang.SetObjShow(false, gameObject);
                    ar_wlsy_niubai_2018424.Instance.celiang.runBeiCe = gameObject.GetComponent<BeiCeObj>();
                }
                WxlManagerCtrl.CameraManager.SetCanDo(false);
                if(this.gameObject.name == "Pan")
                {
                    WxlManagerCtrl.TipManager.CloseRuningTip();
                }
            };
            // On release, an object within 1.5 units of the base snaps onto it, becomes runBeiCe
            // and is allowed to measure. Releasing farther away stops rotation and blocks
            // measurement until the object is placed again.
            WxlHelper.EventTriggerListener.Get(gameObject).onUp = (m) => {
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                if (Vector3.Distance(gameObject.transform.position, ar_wlsy_niubai_2018424.Instance.celiang.GetBaseInterface().transform.position) < 1.5f)
                {
                    WxlHelper.SameTransform(gameObject, ar_wlsy_niubai_2018424.Instance.celiang.GetBaseInterface());
                    WxlManagerCtrl.CameraManager.CameraMove(ar_wlsy_niubai_2018424.Instance.cameraMoveObj);
                    WxlManagerCtrl.CameraManager.CameraMove(35);
                    ar_wlsy_niubai_2018424.Instance.celiang.runBeiCe = this;
                    // When "Pan" is placed, the other objects are shown so one can be dragged on
                    // top. Placing any other object shows its own pan child and hides the
                    // standalone index 0 entry.
                    if (gameObject.name == "Pan")
                    {
                        ar_wlsy_niubai_2018424.Instance.celiang.SetObjShow(true);
                        WxlManagerCtrl.TipManager.ShowTip("选择任意一个物体，按住拖拽到扭摆底座上，或者直接点击“开始测量”按钮。");
                    }
                    else
                    {
                        pan.SetActive(true);
                        ar_wlsy_niubai_2018424.Instance.celiang.allModelNiuBai[0].SetActive(false);
                        WxlManagerCtrl.TipManager.ShowTip("点击“开始测量”按钮。");
                    }
                    isCanCeLiang = true;
                }
                else
                {
                    isRoation = false;
                    isCanCeLiang = false;
                }
            };
        }

        /// <summary>
        /// Swings back and forth between the two limits. With "Jin" at a speed of 2.15, the value
        /// climbs from 0 and passes 90 after 42 steps (90.3). It then falls for 84 steps to -90.3
        /// and climbs again.
        /// </summary>
        private void FixedUpdate()
        {
            if (isRoation)
            {
                if (roationState == 0)
                {
                    tempIndex += speed;
                    if (tempIndex >= jiaoDu)
                    {
                        roationState = 1;
                    }
                }
                else if (roationState == 1)
                {
                    tempIndex -= speed;
                    if (tempIndex <= -jiaoDu)
                    {
                        roationState = 0;
                    }
                }
                // Only the Y angle swings. X and Z are taken from basePosition on every step, so
                // the swing never drifts away from the home pose.
                transform.localEulerAngles = new Vector3(basePosition.transform.localEulerAngles.x
                    , basePosition.transform.localEulerAngles.y + tempIndex
                    , basePosition.transform.localEulerAngles.z);
            }
        }

        private void OnDestroy()
        {
            WxlDebug.Debu.Log("被测物体关闭");
            basePosition = null;
        }
        /// <summary>
        /// Speed is set by object name; any other name keeps its previous speed, which is 0 if it
        /// was never set. The method clears all swing state, reactivates the object, hides the pan
        /// child and snaps back to basePosition.
        /// </summary>
        public void Init()
        {
            switch (gameObject.name)
            {
                case "Pan":
                    speed = 4.1f;
                    break;
                case "Jin":
                    speed = 2.15f;
                    break;
                default:
                    break;
            }
            isShowThisObj = false;
            isRoation = false;
            tempIndex = 0;
            jiaoDu = 90;
            roationState = 0;
            gameObject.SetActive(true);
            if (pan != null)
            {
                pan.SetActive(false);
            }
            isCanCeLiang = false;
            WxlHelper.SameTransform(gameObject, basePosition);
        }
        /// <summary>
        /// 设置旋转
        /// </summary>
        /// <param name="isRoation"></param>
        public void SetRoation(bool isRoation = true)
        {
            // Defaults to true; the gate calls it with false on the tenth pass.
            this.isRoation = isRoation;
        }
        /// <summary>
        /// 获取可否测量
        /// </summary>
        /// <returns></returns>
        public bool GetCanCeLiang()
        {
            return isCanCeLiang;
        }
    }

    /// <summary>
    /// Preset readings are stored as strings, four per object. Slots 0 to 2 are filled one per
    /// finished run, and slot 3 is written together with slot 2. mJinResult is the expected answer
    /// passed to CheckData.
    /// </summary>
    public class Model
    {
        public string[] mWu = {"0.723", "0.724", "0.723","0.723" };
        public string[] mJin = { "1.475", "1.474", "1.475", "1.475" };
        public string mJinResult = "6.021";
        private int mJinState;
        private int mWuState;
        public Model()
        {
            Init();
        }

        public int JinState
        {
            get
            {
                return mJinState;
            }

            set
            {
                mJinState = value;
            }
        }

        public int WuState
        {
            get
            {
                return mWuState;
            }

            set
            {
                mWuState = value;
            }
        }

        /// <summary>
        /// Called from the constructor and from CeLiang.OnExit, so a fresh Model and a re-entered
        /// state both start filling from slot 0.
        /// </summary>
        public void Init()
        {
            JinState = 0;
            WuState = 0;
        }
    }
    /// <summary>
    /// 光电门
    /// </summary>
    public class GuangDianMen : MonoBehaviour
    {
        private TextMesh text;
        private int count;
        /// <summary>
        /// 开始记录
        /// </summary>
        private bool mIsStart;
        /// <summary>
        /// 是否初始化完成
        /// </summary>
        private bool mIsInit;

        /// <summary>
        /// The display text is looked up once and hidden on the first call. Later calls only clear
        /// the text, the counter and the armed flag.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                text = transform.Find("TextShow").GetComponent<TextMesh>();
                text.gameObject.SetActive(false);
            }
            if (text != null)
            {
                text.text = string.Empty;
            }
            mIsStart = false;
            count = 0;
        }
        /// <summary>
        /// 设置开始测量
        /// </summary>
        /// <param name="_IsStart"></param>
        public void SetTriggerStart(bool _IsStart)
        {
            mIsStart = _IsStart;
        }

        /// <summary>
        /// Counts only colliders named "Line", and only while the gate is armed. Pass 1 starts the
        /// timer. Pass 10 disarms the gate, stops the timer and the rotation, and writes the
        /// running object's reading at its current index.
        /// </summary>
        private void OnTriggerEnter(Collider collider)
        {
            if (collider.name.Equals("Line")&&mIsStart)
            {
                count++;
                if (count <= 10)
                {
                    text.text = count + "次";
                }
                if (count == 1)
                {
                    ar_wlsy_niubai_2018424.Instance.celiang.computer.SetStartRecordTime(true);
                }
                if (count == 10)
                {
                    mIsStart = false;
                    ar_wlsy_niubai_2018424.Instance.celiang.computer.SetStartRecordTime(false);
                    ar_wlsy_niubai_2018424.Instance.celiang.runBeiCe.SetRoation(false);
                    //显示数据
                    switch (ar_wlsy_niubai_2018424.Instance.celiang.runBeiCe.name)
                    {
                        case "Pan":
                            ar_wlsy_niubai_2018424.Instance.mNiuBaiUI.mPanShowText[ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState].text
                                = ar_wlsy_niubai_2018424.Instance.celiang.mModel.mWu[ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState];
                            // Worked example: the first "Pan" run writes mWu[0] and moves WuState
                            // to 1. The third run writes mWu[2] and also mWu[3], and WuState stays
                            // at 2, so later runs rewrite slots 2 and 3 without passing index 2.
                            if (ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState.Equals(2))
                            {
                                ar_wlsy_niubai_2018424.Instance.mNiuBaiUI.mPanShowText[3].text = ar_wlsy_niubai_2018424.Instance.celiang.mModel.mWu[3];
                            }
                            else
                            {
                                ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState += 1;
                            }
                            break;
                        case "Jin":
                            ar_wlsy_niubai_2018424.Instance.mNiuBaiUI.mJinShowText[ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState].text
                                = ar_wlsy_niubai_2018424.Instance.celiang.mModel.mJin[ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState];
                            if (ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState.Equals(2))
                            {
                                ar_wlsy_niubai_2018424.Instance.mNiuBaiUI.mJinShowText[3].text = ar_wlsy_niubai_2018424.Instance.celiang.mModel.mJin[3];
                            }
                            else
                            {
                                ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState += 1;
                            }
                            break;
                        default:
                            break;
                    }

                }
            }
        }
    }
    /// <summary>
    /// 显示器
    /// </summary>
    public class Computer : MonoBehaviour
    {
        /// <summary>
        /// 当前的时间
        /// </summary>
        private float mTime;
        /// <summary>
        /// 显示的文字
        /// </summary>
        private TextMesh mText;
        /// <summary>
        /// 是否开始计时
        /// </summary>
        private bool mIsStartRecordTime;
        /// <summary>
        /// 是否初始化
        /// </summary>
        private bool mIsInit;

        /// <summary>
        /// The display is found only on the first call. Every call stops recording, zeroes the time
        /// and clears the text.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                mText = transform.Find("TextShow").GetComponent<TextMesh>();
            }
            mIsStartRecordTime = false;
            mTime = 0;
            if (mText != null)
            {
                mText.text = string.Empty;
            }
        }

        /// <summary>
        /// While recording, the timer adds frame time up to ten times the current preset for
        /// runBeiCe. When it reaches that limit it clamps to it, opens the data panel and stops.
        /// For example, "1.475" caps the time at 14.75, shown as "14.750 S".
        /// </summary>
        private void Update()
        {
            if (mIsStartRecordTime)
            {
                mTime += Time.deltaTime;
                switch (ar_wlsy_niubai_2018424.Instance.celiang.runBeiCe.name)
                {
                    case "Pan":
                        if (mTime  >= float.Parse(ar_wlsy_niubai_2018424.Instance.celiang.mModel.mWu[ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState]) * 10f)
                        {
                            mTime  = float.Parse(ar_wlsy_niubai_2018424.Instance.celiang.mModel.mWu[ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState]) * 10f;
                            //显示数据界面
                            ar_wlsy_niubai_2018424.Instance.celiang.ShowData(true);
                            mIsStartRecordTime = false;
                        }
                        break;
                    case "Jin":
                        if (mTime  >= float.Parse(ar_wlsy_niubai_2018424.Instance.celiang.mModel.mJin[ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState]) * 10f)
                        {
                            mTime  = float.Parse(ar_wlsy_niubai_2018424.Instance.celiang.mModel.mJin[ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState]) * 10f;
                            //显示数据界面
                            ar_wlsy_niubai_2018424.Instance.celiang.ShowData(true);
                            mIsStartRecordTime = false;
                        }
                        break;
                    default:
                        break;
                }
                // The text is refreshed only while recording, so after the timer stops it keeps
                // the last value; for a capped run, that value is the clamped limit.
                mText.text = mTime.ToString("0.000")+" S";
            }
        }
        /// <summary>
        /// 获取时间
        /// </summary>
        /// <returns></returns>
        public float GetTime()
        {
            // Read every frame by CeLiang.Update to drive the big readout.
            return mTime;
        }
        /// <summary>
        /// 设置开始记录计时
        /// </summary>
        /// <param name="_Start"></param>
        public void SetStartRecordTime(bool _Start)
        {
            // The gate sets this to true on pass 1 and to false on pass 10, and Update clears it
            // when the preset limit is reached.
            mIsStartRecordTime = _Start;
        }
    }
}
