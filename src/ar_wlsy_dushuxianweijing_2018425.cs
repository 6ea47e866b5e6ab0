/*
 * Drives a measuring experiment made of a main menu of four buttons, a mode registered as state
 * "CeLiang", a draggable instrument and a zoomable ring image whose pivot selects ruler and knob
 * poses. Start registers the state and binds BtnDo, and choosing btn_3 enters CeLiang. CeLiang's
 * OnEnter switches the model, shows UIParent and calls the outer OnEnter. That method creates the
 * nested UI and instrument components once and wires the swipe and pinch handlers. On every entry
 * it then resets scale, data panel, UI, instrument and finger mode. Nested classes reach the
 * shared fields through the static Instance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using WxlDebug;
using EventTriggerListener = WxlHelper.EventTriggerListener;

/// <summary>
/// 读数显微镜
/// </summary>
public class ar_wlsy_dushuxianweijing_2018425 : MonoBehaviour
{

    #region 单例

    private static ar_wlsy_dushuxianweijing_2018425 m_Instance = null;

    /// <summary>
    /// Looks up the component on the scene object named GameLoop on first access and caches it;
    /// later calls return the cached reference.
    /// </summary>
    public static ar_wlsy_dushuxianweijing_2018425 Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_dushuxianweijing_2018425>();
                if (m_Instance == null)
                {
                    Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }

    }

    #endregion

    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";//UI界面GamaObject的路径
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";//3D界面GameObject的路径


    private GameObject mainBtnParent;

    private CeLiang celiang;


    #region CeLiang Mode
    /// <summary>
    /// 测量表盘
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {

        #region IStateBase 成员

        /// <summary>
        /// Switches to model 1, shows the function buttons and hands over to the outer OnEnter;
        /// OnExit mirrors this with model 0. UIParent is assigned in Start, the same place this
        /// state is registered.
        /// </summary>
        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            Instance.UIParent.SetActive(true);
            Instance.OnEnter();

        }
        /// <summary>
        /// 初始化状态
        /// </summary>
        public void Init()
        {
        }

        public void OnExit()
        {

            WxlManagerCtrl.ModelManager.ChangeModel(0);
            Instance.UIParent.SetActive(false);
            Instance.OnExit();
        }
        #endregion
    }
    #endregion


    GameObject UIParent;

    private bool isInit = false;
    // Use this for initialization


    void Start()
    {
        Debu.Log("动画开始");

        WxlManagerCtrl.UIManager.SetMainName("读数显微镜测曲率半径");

        // transform.Find paths are relative to this object, so it must be the root that holds
        // UIManager.
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);

        // The state object is created, then registered under "CeLiang", the name btn_3 passes to
        // ChangeState.
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);

        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);

        WxlManagerCtrl.CameraManager.SetCanDo(true);
        UIParent = transform.Find("UIManager/UI/CanvasMenuCtr/GongNengBtn").gameObject;
        // Function buttons start hidden and are shown only while the CeLiang state is active.
        UIParent.SetActive(false);
    }

    private void OnDestroy()
    {
        Debu.Log("动画退出");
        Ondetroy();
    }


    #region 点击事件处理

    public void BtnDo(GameObject obj)
    {


        // BaseState runs for every button, whatever its name; names other than btn_1 to btn_4 do
        // nothing more.
        WxlManagerCtrl.ManagerCtrl.BaseState();
        string childName = obj.name;

        switch (childName)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)");
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                // Sounds are chained: each later clip starts from the completion callback of the
                // one before, and btn_4 chains three clips.
                WxlManagerCtrl.SoundManager.Play("Main (2)", () =>
                      {
                          WxlManagerCtrl.SoundManager.Play("B (1)");
                      });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("按住凸透镜模型移动到试验台位置。");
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
            default:
                break;
        }

    }

    #endregion

    #region 模型

    /// <summary>
    /// Holds the fixed list of result strings that OnEnter passes to m_DataPanelUI.Init; InputResut
    /// returns the same array instance on each call.
    /// </summary>
    public class Model
    {
        string[] IputResut = new string[] { "22.821", "27.448", "4.627", "21.409", "20.465", "21.865", "28.336", "6.471", "41.874", "20.465", "868.191" };

        public Model() { }

        public string[] InputResut()
        {
            return IputResut;
        }
    }

    Model m_Model;

    #endregion

    #region UI

    /// <summary>
    /// 主ui
    /// </summary>
    public GameObject mUiObj;

    NiuDunHuanUI mUI;

    [HideInInspector]
    public WxlDataPanelUI m_DataPanelUI;

    /// <summary>
    /// 牛顿环UI
    /// </summary>
    public class NiuDunHuanUI : MonoBehaviour
    {
        bool mIsInit = false;

        Button backBtn;
        public Button showObjResult;

        GameObject niuDunHuanPanel;

        /// <summary>
        /// The flag guards the one-time lookups and listener wiring, so repeated calls add no
        /// listeners twice. Every call still hides both buttons.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                Debu.Log("牛顿环UI初始化完成");

                // Children are found relative to the object this component was added to (mUiObj).
                niuDunHuanPanel = transform.Find("GongNengBtn/NiuDunHuanMaskBgImage").gameObject;

                backBtn = transform.Find("GongNengBtn/Back").GetComponentInChildren<Button>();
                backBtn.onClick.AddListener(BackOnClick);


                showObjResult = transform.Find("GongNengBtn/Button/ShowObjResult").GetComponentInChildren<Button>();
                // Showing results hides the button, resets the main animator to its base pose,
                // hides the ring panel, switches to the result camera and gives the fingers back
                // to the camera.
                showObjResult.onClick.AddListener(() =>
                {
                    Debu.Log("显示数据");
                    ShowObjResultBtn(false);
                    Instance.PlayMainAnimator();
                    niuDunHuanPanel.SetActive(false);
                    Instance.ChangeCamera(2);
                    Instance.ChangeFinger(1);
                });
            }
            ShowBackBtn(false);
            ShowObjResultBtn(false);
        }

        /// <summary>
        /// Leaves the experiment. NiuDunHuan.Init returns the instrument to its base position and
        /// re-enables its collider; then camera control and the main camera are restored.
        /// </summary>
        private void BackOnClick()
        {
            Debu.Log("动手操作中的返回按钮点击");
            ShowBackBtn(false);
            Instance.PlayMainAnimator();
            Instance.mNiuDunHuan.Init();
            Instance.ChangeFinger(1);
            WxlManagerCtrl.CameraManager.SetCanDo(true);
            Instance.ChangeCamera(1);
        }

        public void ShowObjResultBtn(bool isShow)
        {
            showObjResult.gameObject.SetActive(isShow);
        }
        public void ShowBackBtn(bool isShow)
        {
            // Hides the button's parent object, not only the button, so anything grouped with it
            // is hidden too.
            backBtn.transform.parent.gameObject.SetActive(isShow);
        }
    }
    #endregion

    #region 3D物体

    private NiuDunHuan mNiuDunHuan;//牛顿环

    /// <summary>
    /// 牛顿环
    /// </summary>
    public class NiuDunHuan : MonoBehaviour
    {
        BoxCollider baseBox;
        GameObject basePosition;

        GameObject mEndPosition;//结束位置

        bool mIsInit = false;

        /// <summary>
        /// Wai means the instrument is outside the experiment and Nei means inside; Init always
        /// resets it to Wai.
        /// </summary>
        EnterState enterState = EnterState.Wai;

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
                mEndPosition = GameObject.Find("GameLoop/ModelManager/BaseModel/MoveObj/ModelDo/EndPosition");

                // Camera control is turned off while the instrument is pressed, so the drag does
                // not also move the view.
                EventTriggerListener.Get(this.gameObject).onDown = (GameObject m) =>
                {
                    WxlManagerCtrl.CameraManager.SetCanDo(false);
                };
                //按钮抬起来之后
                EventTriggerListener.Get(this.gameObject).onUp = (GameObject m) =>
                {
                    WxlManagerCtrl.TipManager.CloseRuningTip();

                    WxlManagerCtrl.CameraManager.SetCanDo(true);

                    // If released within 1 unit of EndPosition, the instrument snaps onto it and
                    // starts the demo animation, the back button is shown, fingers switch to the
                    // ring image, and the collider is disabled so it cannot be dragged again. A
                    // release farther away after entering returns it to its base position.
                    if (Vector3.Distance(this.gameObject.transform.position, mEndPosition.transform.position) <= 1.0f)
                    {
                        //进入实验
                        if (enterState == EnterState.Wai)
                        {
                            enterState = EnterState.Nei;
                        }
                        Move(mEndPosition);
                        YanShiAnimaotrRun();
                        Instance.mUI.ShowBackBtn(true);
                        Instance.ChangeFinger(2);
                        WxlManagerCtrl.CameraManager.SetCanDo(false);
                        baseBox.enabled = false;


                    }
                    else if (enterState == EnterState.Nei)//true为可以进行实验，退出实验
                    {
                        enterState = EnterState.Wai;
                        GuiWei();
                    }

                };
            }
            // Runs on every Init, including the first, so each entry starts with the instrument at
            // its base position and draggable.
            enterState = EnterState.Wai;
            GuiWei();
            baseBox.enabled = true;
        }

        /// <summary>
        /// 归位
        /// </summary>
        void GuiWei()
        {
            WxlHelper.GuiWei(gameObject, basePosition);
        }
        /// <summary>
        /// 移动
        /// </summary>
        /// <param name="obj"></param>
        void Move(GameObject obj)
        {
            // After 0.2 seconds the instrument is reparented under EndPosition's parent and given
            // EndPosition's local position, so it lands exactly on the marker.
            StartCoroutine(WxlHelper.WaitTimeDo(0.2f, () =>
            {
                gameObject.transform.parent = obj.transform.parent;
                this.gameObject.transform.localPosition = obj.transform.localPosition;
            }));
        }

        void YanShiAnimaotrRun()
        {
            Instance.PlayMainAnimator("MainAnimator");
        }


        enum EnterState
        {
            Nei,
            Wai,
        }

        void SetNowPoint()
        {

        }
    }
    #endregion


    DraSingleFingerLRUD lrud;
    DraTwoFingerZoom towFinger;
    /// <summary>
    /// Pivot of the ring image, starting at the centre. Left swipes add m_NiuDunHuanFuDu to m_X and
    /// right swipes subtract it. Neither value is reset on re-entry.
    /// </summary>
    float m_X = 0.5f, m_Y = 0.5f;
    /// <summary>
    /// Pinch step; suoFangData is clamped to 1..3 by SetNiuDunHuanScale.
    /// </summary>
    float m_SuoFangFuDu = 0.1f;
    public Image m_MainNiuDunHuan;
    /// <summary>
    /// 附度
    /// </summary>
    public float m_NiuDunHuanFuDu;
    float suoFangData;
    public void Ondetroy()
    {
        Debu.Log("读数显微镜退出之后清理数据");
    }
    public Animator mainAnimator;

    public GameObject ruler;//刻度尺
    public GameObject xuanNiu;//旋钮
    public GameObject showObjResultCamera;
    public GameObject mainCamera;

    #region OnEnter，OnExit
    /// <summary>
    /// 进入读数显微镜
    /// </summary>
    public void OnEnter()
    {
        // Components are added and gesture handlers bound only on the first entry; the code after
        // this block runs on every entry.
        if (!isInit)
        {
            isInit = true;
            //变量初始化
            m_Model = new Model();
            mUI = mUiObj.AddComponent<NiuDunHuanUI>();

            mNiuDunHuan = transform.Find(base3DPath + "NiuDunHuanYi").gameObject.AddComponent<NiuDunHuan>();



            lrud = GetComponent<DraSingleFingerLRUD>();
            towFinger = GetComponent<DraTwoFingerZoom>();

            // Each swipe shifts the pivot, then TwoPointDistance re-checks it against the four
            // ruler windows.
            lrud.left = () =>
            {
                m_X += m_NiuDunHuanFuDu;
                m_MainNiuDunHuan.rectTransform.pivot = new Vector2(m_X, m_Y);
                TwoPointDistance();
            };
            lrud.right = () =>
            {
                m_X -= m_NiuDunHuanFuDu;
                m_MainNiuDunHuan.rectTransform.pivot = new Vector2(m_X, m_Y);
                TwoPointDistance();
            };
            towFinger.max = () =>
            {
                suoFangData += m_SuoFangFuDu;
                SetNiuDunHuanScale();
            };
            towFinger.mix = () =>
            {
                suoFangData -= m_SuoFangFuDu;
                SetNiuDunHuanScale();
            };
        }

        // The scale counter resets to 1 on each entry, but the image's localScale only changes at
        // the next pinch.
        suoFangData = 1;
        m_DataPanelUI.Init(m_Model.InputResut());
        mUI.Init();
        mNiuDunHuan.Init();
        ChangeFinger(1);
    }
    /// <summary>
    /// 退出读数显微镜
    /// </summary>
    public void OnExit()
    {
        Debu.Log("退出读数显微镜");
    }
    #endregion

    /// <summary>
    /// 切换手指操作
    /// </summary>
    /// <param name="index"></param>
    public void ChangeFinger(int index)
    {
        switch (index)
        {
            // The modes are exclusive: 1 gives gestures to the camera, and 2 gives them to the
            // ring image's swipe and pinch handlers. Any other value changes nothing.
            case 1://手指控制相机旋转，缩放
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                lrud.CanDo(false);
                towFinger.Use(false);
                break;
            case 2://手指控制对象旋转，缩放
                WxlManagerCtrl.CameraManager.SetCanDo(false);
                lrud.CanDo(true);
                towFinger.Use(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 1 activates the main camera and 2 the result camera, each deactivating the other; other
    /// values are ignored.
    /// </summary>
    public void ChangeCamera(int index)
    {
        switch (index)
        {
            case 1:
                showObjResultCamera.SetActive(false);
                mainCamera.SetActive(true);
                break;
            case 2:
                showObjResultCamera.SetActive(true);
                mainCamera.SetActive(false);
                break;
            default:
                break;
        }
    }


    IEnumerator WaitToDo(System.Action toDo, float time = 0.1f)
    {
        yield return new WaitForSeconds(time);
        toDo();
    }

    /// <summary>
    /// 设置尺子显示
    /// </summary>
    /// <param name="index"></param>
    public void SetRularShow(int index)
    {
        // Each case pairs a ruler z position with a knob z rotation; values outside 1..4 leave
        // both unchanged.
        switch (index)
        {
            case 1:
                SetRularShow(-0.116f, 206);
                break;
            case 2:
                SetRularShow(-0.16f, 71.6f);
                break;
            case 3:
                SetRularShow(-0.107f, 222);
                break;
            case 4:
                SetRularShow(-0.171f, 30.9f);
                break;
            default:
                break;
        }
    }

    void SetRularShow(float result1, float result2)
    {
        // Only the z components change; x and y of the ruler position and of the knob rotation are
        // kept.
        ruler.transform.localPosition = new Vector3(ruler.transform.localPosition.x, ruler.transform.localPosition.y, result1);
        xuanNiu.transform.localEulerAngles = new Vector3(xuanNiu.transform.localEulerAngles.x, xuanNiu.transform.localEulerAngles.y, result2);
    }



    /// <summary>
    /// 牛顿环的放大缩小
    /// </summary>
    public void SetNiuDunHuanScale()
    {
        // Clamps the scale to 1..3. For example, 1 minus one 0.1 step gives 0.9, which is raised
        // to 1; twenty steps up from 1 reach about 3 and are capped at 3.
        if (suoFangData <= 1.0f)
        {
            suoFangData = 1.0f;
        }
        if (suoFangData >= 3)
        {
            suoFangData = 3;
        }
        m_MainNiuDunHuan.rectTransform.localScale = new Vector3(suoFangData, suoFangData, suoFangData);

    }

    public void PlayMainAnimator(string animatorName = null)
    {
        // With a clip name, the animator is enabled and plays that clip. With no name, it plays
        // Base, applies it at once with Update(0), then is disabled so it holds that pose.
        if (animatorName != null)
        {
            mainAnimator.enabled = true;
            mainAnimator.Play(animatorName);
        }
        else
        {
            mainAnimator.Play("Base");
            mainAnimator.Update(0);
            mainAnimator.enabled = false;
        }

    }

    public void TwoPointDistance()
    {
        float mPosition = m_MainNiuDunHuan.GetComponent<RectTransform>().pivot.x;

        Debu.Log("pivot", mPosition);
        //part1:0.179,0.171
        //part2:0.837,0.846
        //part3:0.027,0.01
        //part4:0.970,0.9785
        if (mPosition >= 0.17f && mPosition <= 0.185f)
        {
            Instance.mUI.ShowObjResultBtn(true);
            SetRularShow(1);
        }
        else if (mPosition >= 0.815 && mPosition <= 0.84f)
        {
            Instance.mUI.ShowObjResultBtn(true);
            SetRularShow(2);
        }
        else if (mPosition >= 0.02f && mPosition <= 0.025f)
        {
            Instance.mUI.ShowObjResultBtn(true);
            SetRularShow(3);
        }
        else if (mPosition >= 0.97f && mPosition <= 0.98f)
        {
            Instance.mUI.ShowObjResultBtn(true);
            SetRularShow(4);
        }
        else
        {
            Instance.mUI.ShowObjResultBtn(false);
        }
    }

}
