/*
 * Sets up a scene's main menu and its single measuring state. Start names the scene, positions the
 * camera, creates a CeLiang state under the key "CeLiang", routes main-button clicks to BtnDo and
 * hides the GongNengBtn panel. BtnDo resets through BaseState, plays the button's sound and
 * changes state. Entering CeLiang switches to model 1, shows that panel and calls back into
 * OnEnter, and leaving reverses both steps. ModelData and Model are small helpers: one holds a
 * value, the other is a clickable object that sends its name through MessageCenter.
 */
using UnityEngine;

public class WxlWlsyBase : MonoBehaviour
{
    private static WxlWlsyBase m_Instance;
    private GameObject mainBtnParent;
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";
    /// <summary>
    /// Looked up on the GameLoop object on first use; when it is missing, only a log entry is
    /// written and null is returned.
    /// </summary>
    public static WxlWlsyBase Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<WxlWlsyBase>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        WxlDebug.Debu.Log("动画开始");
        WxlManagerCtrl.UIManager.SetMainName("");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);

        celiang = WxlUtil.ManagerIntance<CeLiang>(null);
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        DraButtonManager.AddButtonParent(mainBtnParent, new System.Action<GameObject>(BtnDo));
        WxlManagerCtrl.CameraManager.SetCanDo(true);
       
        // UIParent is set only here, so the CeLiang state must not be entered before Start has
        // run.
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

    public void BtnDo(GameObject obj)
    {
        WxlManagerCtrl.ManagerCtrl.BaseState();
        // Only btn_3 enters a state. The other buttons clear it with null, and an unknown name
        // gets just the BaseState reset.
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)");
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("Main (2)");
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("移动砝码到挂钩上！");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("Main (4)");
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }

    bool m_IsInit = false;
    /// <summary>
    /// 状态机进入的方法
    /// </summary>
    void OnEnter()
    {
        // m_IsInit makes the logging run on the first entry only.
        if (m_IsInit == false)
        {
            m_IsInit = true;
            WxlDebug.Debu.Log("");
        }
    }
    void OnExit()
    {
    }
    void Ondetroy()
    {
    }

    /// <summary>
    /// 测量水的比热，选中第一个动画执行状态
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        /// <summary>
        /// Because it is nested, CeLiang can reach the outer class's private UIParent, OnEnter and
        /// OnExit through Instance.
        /// </summary>
        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            WxlWlsyBase.Instance.UIParent.SetActive(true);
            WxlWlsyBase.Instance.OnEnter();
        }

        public void Init()
        {
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            WxlWlsyBase.Instance.UIParent.SetActive(false);
            WxlWlsyBase.Instance.OnExit();
        }
    }

    //电源UI控制-----------------------------------------------------------------------------------
    public class UIManager : MonoBehaviour
    {
        bool mIsInit;
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("");
            }
        }
    }
    //保存各个模型的数据-------------------------------------------------------------------------------
    public class ModelData
    {
        /// <summary> 物品的质量
        /// 
        /// </summary>
        private float mDate;
        /// <summary>
        /// Data reads and writes mDate directly; index is independent of it.
        /// </summary>
        public float Data
        {
            get { return mDate; }
            set { mDate = value; }
        }

        public int index { get; set; }

    }
    //模型基类的定义-----------------------------------------------------------------------------------
    public class Model : MonoBehaviour
    {
        private bool mIsInit;
        public void Init()
        {
            // mIsInit keeps repeated Init calls from adding the click handler and the observer
            // twice.
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("");
                //添加鼠标点击
                WxlHelper.EventTriggerListener.Get(gameObject).onClick = delegate (GameObject m)
                {
                        // Clicks pass through WxlExplosionProofClicks with a fixed key and 1
                        // before the object's name is sent as a message.
                        WxlExplosionProofClicks.Instance.Click("Monitor_2018821442114", () =>
                        {
                            MessageCenter.msgInstance.SendMessage("Monitor_2018821444474", gameObject.name);
                        }, 1);
                };
                // The observer only logs the first item of the message it receives.
                MessageCenter.msgInstance.RegObserver(this, "Back_2018821416324", (m) =>
                {
                    WxlDebug.Debu.Log("从mBack得到信息：", m[0].ToString());
                }, 1);
            }
        }

    }

}
