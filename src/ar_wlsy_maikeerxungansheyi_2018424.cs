/*
 * Runs a Unity lab scene with a main menu and a measurement mode. Start wires the menu buttons to
 * BtnDo and registers the nested CeLiang state, whose OnEnter and OnExit call back into this
 * singleton to swap models, show the function buttons and start or stop the measurement. In
 * measurement mode the counter jiShu calls back with a count, and each callback launches a ring
 * through ApertureCtrl and passes the count to ShowResult. ApertureCtrl grows every visible ring
 * for 1.5 seconds per launch and recycles rings that reach full size. ShowResult switches the
 * ruler models and the result panel at counts 0, 50, 100, 150, 200 and 250.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;

public class ar_wlsy_maikeerxungansheyi_2018424 : MonoBehaviour
{
    /// <summary>
    /// 迈克尔逊干涉仪
    /// 时间：2018年4月24日
    /// </summary>

    #region 测量存在的
    private static ar_wlsy_maikeerxungansheyi_2018424 m_Instance;
    private GameObject mainBtnParent;
    private CeLiang celiang;
    private GameObject UIParent;
    /// <summary>
    /// Looks up the component on the scene object named GameLoop on first access and caches it;
    /// CeLiang reaches the outer fields only through this property.
    /// </summary>
    public static ar_wlsy_maikeerxungansheyi_2018424 Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_maikeerxungansheyi_2018424>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }
    void Start()
    {
        WxlDebug.Debu.Log("动画开始");
        WxlManagerCtrl.UIManager.SetMainName("迈克尔逊干涉仪");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(16, 45, 42);
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);

        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        UIParent = transform.Find("UIManager/UI/CanvasMenuCtr/GongNengBtn").gameObject;
        UIParent.SetActive(false);
    }
    /// <summary>
    /// 脚本的销毁时执行
    /// </summary>
    void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }
    /// <summary>
    /// Every branch first calls BaseState, and only btn_3 switches to the "CeLiang" state; the
    /// other branches call ChangeState with null.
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
                // Follow-up clips are started inside the callback given to Play, so btn_4 nests
                // three callbacks to play four clips in a chain.
                WxlManagerCtrl.SoundManager.Play("Main (2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("B (1)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlTip2.Instance.ShowTip("点击秒表，光圈扩散一周，秒表记录一次。每次点击自动运行十次。秒表会在特定次数，显示当前测得结果数据，观察并计入数据面板，验证数据准确性。秒表显示数据次数：（0,50,100,150,200,250）");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("Main (4)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("D (1)", () =>
                    {
                        WxlManagerCtrl.SoundManager.Play("D (2)", () =>
                        {
                            WxlManagerCtrl.SoundManager.Play("D (3)");
                        });
                    });
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }

    public void OnEnter()
    {
        // One-time setup: it creates Model, attaches ApertureCtrl to ApertureCtrlUI and registers
        // the counter and button listeners, so repeated entries do not add duplicate listeners.
        if (!isInit)
        {
            isInit = true;
            m_Model = new Model();
            m_ApertureCtrl = ApertureCtrlUI.AddComponent<ApertureCtrl>();

            jiShu.SetFangBaoTime(19);
            // For each count m the counter reports, a new ring is launched and ShowResult checks m
            // against the checkpoint counts.
            jiShu.SetToDo(m =>
            {
                m_ApertureCtrl.AddGuanQuan();
                ShowResult(m);
            });
            dongShouBackBtn.onClick.AddListener(() =>
            {
                WxlClassStateManager.Instance.ChangeState(null);
            });
            qingLing.onClick.AddListener(() =>
            {
                m_ApertureCtrl.Init();
                jiShu.Stop();
                ShowResult(0);
            });
        }
        // These resets run on every entry, after the setup above has created m_ApertureCtrl and
        // m_Model, so a re-entered measurement starts from six fresh rings and count 0.
        m_ApertureCtrl.Init();
        jiShu.Init();
        m_DataPanelUI.Init(m_Model.InputResult());
        ShowResult(0);
    }
    public void OnExit()
    {
        WxlDebug.Debu.Log("退出迈克尔逊干涉仪");
        jiShu.Stop();
        // Stop parks every generated ring under OLD, where the next OnEnter picks them up again.
        m_ApertureCtrl.Stop();
    }
    public void Ondetroy()
    {
        WxlDebug.Debu.Log("退出迈克尔逊干涉仪之后的清理工作");
    }

    /// <summary>
    /// Registered with the state manager under "CeLiang"; entering switches to model 1 and exiting
    /// back to model 0.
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

    #region 光圈管理器
    /// <summary>
    /// 光圈管理器
    /// </summary>
    public class ApertureCtrl : MonoBehaviour
    {
        private GameObject m_AllApertureParentObj;//生成光圈的位置
        private GameObject m_ApertureItem;//单个光圈
        private bool m_IsInit;
        private List<ApertureItemUISingle> m_AllAperture;//所有光圈
        /// <summary>
        /// Stays false while a growth step started by AddGuanQuan is running, so further calls
        /// during that time are ignored.
        /// </summary>
        bool isCanShowGuanQuanAgain = true;
        /// <summary>
        /// The sibling object named OLD acts as a pool of parked rings that ApertureUpdate draws
        /// from before instantiating new ones.
        /// </summary>
        GameObject m_Old;

        /// <summary>
        /// With the rings growing one tenth of scale per second, one 1.5-second step moves each
        /// ring about 0.15 in scale, the same spacing GuangQuanInit uses between its starting
        /// rings.
        /// </summary>
        float waitTime = 1.5f;
        public void Init()
        {
            if (!m_IsInit)
            {
                m_IsInit = true;
                WxlDebug.Debu.Log("光圈管理器初始化成功");
                m_AllAperture = new List<ApertureItemUISingle>();
                m_AllApertureParentObj = gameObject;
                m_ApertureItem = m_AllApertureParentObj.transform.Find("Base").gameObject;
                // The component is added to the template once, so every Instantiate copy of Base
                // already carries ApertureItemUISingle.
                m_ApertureItem.AddComponent<ApertureItemUISingle>();
                m_Old = m_AllApertureParentObj.transform.parent.Find("OLD").gameObject;
            }
            // Cancelling coroutines drops any pending WaitToDo whose callback would otherwise stop
            // the rings after the reset; CleanData restores the flag that callback would have
            // reset.
            StopAllCoroutines();
            // Rings are parked before the list is cleared, so GuangQuanInit takes them back from
            // OLD instead of creating new ones.
            ParkRings();
            CleanData();
            GuangQuanInit();
        }
        public void Stop()
        {
            StopAllCoroutines();
            CleanData();
            ParkRings();
        }
        /// <summary>
        /// Hides every generated ring and parks it under OLD for reuse, but keeps the "Base" template,
        /// which later Instantiate calls copy. A ring that Init parks right after Stop is still there to reuse.
        /// </summary>
        private void ParkRings()
        {
            for (int i = m_AllApertureParentObj.transform.childCount - 1; i >= 0; i--)
            {
                Transform v = m_AllApertureParentObj.transform.GetChild(i);
                if (!v.name.Equals("Base"))
                {
                    v.gameObject.SetActive(false);
                    v.parent = m_Old.transform;
                }
            }
        }
        /// <summary>
        /// 清理数据
        /// </summary>
        private void CleanData()
        {
            isCanShowGuanQuanAgain = true;
            m_AllAperture.Clear();
        }
        /// <summary>
        /// 创建光圈
        /// </summary>
        public void GuangQuanInit()
        {
            float time = 0;
            for (int a = 0; a < 6; a++)
            {
                ApertureUpdate(time);
                // Trace: the loop launches rings at scales 0, 0.75, 0.6, 0.45, 0.3 and 0.15,
                // because time is set after each call to 0.75 minus 0.15 times a; the last value,
                // 0, is not used.
                time = 0.75f-(waitTime * a / 10);
            }
        }
        /// <summary>
        /// 增加单个光圈
        /// </summary>
        public void AddGuanQuan()
        {
            if (isCanShowGuanQuanAgain)
            {
                isCanShowGuanQuanAgain = false;
                ApertureUpdate();
                SetStart();
                // After waitTime the flag is restored and every ring is stopped, so one call grows
                // the visible rings by one step while the new ring starts from scale 0.
                StartCoroutine(WaitToDo(() =>
                {
                    isCanShowGuanQuanAgain = true;
                    SetEnd();
                }, waitTime));
            }
        }
        /// <summary>
        /// 等待时间执行
        /// </summary>
        /// <param name="toDo"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        IEnumerator WaitToDo(Action toDo, float time)
        {
            yield return new WaitForSeconds(time);
            toDo();
        }
        /// <summary>
        /// 光圈进程更新
        /// </summary>
        void ApertureUpdate(float time = 0)
        {
            GameObject mNewAperture;
            // Reuses a finished ring parked under OLD before creating a new one; every ring in use
            // is kept in m_AllAperture.
            if (m_Old.transform.childCount != 0)
            {
                // A ring taken from OLD keeps its component and may still be listed in
                // m_AllAperture.
                mNewAperture = m_Old.transform.GetChild(0).gameObject;
            }
            else
            {
                mNewAperture = Instantiate(m_ApertureItem) as GameObject;
                mNewAperture.name = "Temp";
            }
            mNewAperture.SetActive(true);
            mNewAperture.transform.parent = m_AllApertureParentObj.transform;
            mNewAperture.GetComponent<RectTransform>().anchoredPosition3D = m_ApertureItem.GetComponent<RectTransform>().anchoredPosition3D;
            ApertureItemUISingle m_NewApertureUI = mNewAperture.GetComponent<ApertureItemUISingle>();
            // Rings park themselves without leaving the list, so this check keeps a reused ring
            // from being listed twice.
            if (!m_AllAperture.Contains(m_NewApertureUI))
                m_AllAperture.Add(m_NewApertureUI);
            // Init runs after reparenting because the ring finds OLD through its parent's parent.
            m_NewApertureUI.Init();
            m_NewApertureUI.SetTime(time);
        }
        public void SetStart()
        {
            for (int a = 0; a < m_AllAperture.Count; a++)
            {
                // Parked rings stay in the list while inactive, so only active ones are started,
                // while SetEnd stops all of them.
                if (m_AllAperture[a].gameObject.activeSelf)
                {
                    m_AllAperture[a].SetStart(true);
                }
            }
        }
        public void SetEnd()
        {
            for (int a = 0; a < m_AllAperture.Count; a++)
            {
                m_AllAperture[a].SetStart(false);
            }
        }

    }
    /// <summary>
    /// 单个光圈样式
    /// </summary>
    public class ApertureItemUISingle : MonoBehaviour
    {
        private bool m_IsInit;
        private Image mImage;
        private bool m_IsStart;//开始
        private float m_Time;
        private GameObject m_OldObjParent;
        public void Init()
        {
            if (!m_IsInit)
            {
                m_IsInit = true;
                mImage = GetComponent<Image>();
                m_OldObjParent = transform.parent.parent.Find("OLD").gameObject;
            }
            m_IsStart = false;
            m_Time = 0;
            IamgeSpreadAnimator(0);
        }

        public void SetTime(float time)
        {
            m_Time = time;
            IamgeSpreadAnimator(m_Time);
        }

        public void SetStart(bool _IsStart)
        {
            m_IsStart = _IsStart;
        }
        void Update()
        {
            if (m_IsStart)
            {
                // At one tenth of scale per second, a ring needs about 10 seconds of running time
                // to grow from 0 to full size.
                m_Time += Time.deltaTime / 10;
                if (m_Time > 1f)
                {
                    m_Time = 1f;
                    m_IsStart = false;
                    // At full size the ring parks itself under OLD and deactivates, becoming a
                    // candidate for reuse while staying in ApertureCtrl's list.
                    gameObject.transform.parent = m_OldObjParent.transform;
                    gameObject.SetActive(false);
                }
                IamgeSpreadAnimator(m_Time);
            }
        }
        /// <summary>
        /// 图片扩散的动画
        /// </summary>
        /// <param name="_Value"></param>
        private void IamgeSpreadAnimator(float _Value)
        {
            // Values outside 0 to 1 leave the current scale unchanged.
            if (_Value >= 0 && _Value <= 1)
            {
                mImage.transform.localScale = new Vector3(_Value, _Value, _Value);
            }
        }

    }
    #endregion

    #region 数据记录
    public class Model
    {
        /// <summary>
        /// Expected answers in the order the data panel receives them; InputResult hands out this
        /// same array instance, not a copy.
        /// </summary>
        string[] inputResut = {"52.63135", "52.71956", "52.66344", "52.76022", "52.69367", "52.80197", "0.02940", "0.3226","0.03610","0.03259","651.8"};
        public string[] InputResult()
        {
            return inputResut;
        }
    }
    #endregion

    #region 动态UI组件
    public WxlNumberShow jiShu;
    public GameObject mUiObj;
    public GameObject ApertureCtrlUI;

    private bool isInit;
    private ApertureCtrl m_ApertureCtrl;
    private Model m_Model;
    public WxlDataPanelUI m_DataPanelUI;
    public GameObject showResultPanel;
    public GameObject[] allCamera;
    public Button dongShouBackBtn;
    public Button qingLing;
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";
    public GameObject[] ruler1;
    public GameObject[] ruler2;
    #endregion
    public void ShowResult(int index)
    {
        ShowDataModel(index); 
        // Example: count 50 shows the second ruler pair and the panel; count 51 hides the panel
        // once, and isShowDataUI keeps counts 52 to 99 from hiding it again.
        if (index.Equals(0) || index.Equals(50) || index.Equals(100) || index.Equals(150) || index.Equals(200) || index.Equals(250))
        {
            DataShow(true);
        }
        else
        {
            if (isShowDataUI)
            {
                isShowDataUI = false;
                DataShow(false);
            }
        }
    }
    private bool isShowDataUI = true;
    public void DataShow(bool isShow)
    {
        isShowDataUI = isShow;
        showResultPanel.SetActive(isShow);
        for (int a = 0; a < allCamera.Length; a++)
        {
            allCamera[a].SetActive(isShow);
        }
    }
    /// <summary>
    /// 显示对应的模型
    /// </summary>
    /// <param name="index"></param>
    public void ShowDataModel(int index)
    {
        // Only the six checkpoint counts change the ruler, and any other count leaves the current
        // one shown.
        switch (index)
        {
            case 0:
                ShowRuler(0);
                break;
            case 50:
                ShowRuler(1);
                break;
            case 100:
                ShowRuler(2);
                break;
            case 150:
                ShowRuler(3);
                break;
            case 200:
                ShowRuler(4);
                break;
            case 250:
                ShowRuler(5);
                break;
        }
    }
    public void ShowRuler(int index)
    {
        // Every ruler pair is hidden before one is shown; ruler2 needs at least as many entries as
        // ruler1, and index must be below both lengths.
        for (int a = 0; a < ruler1.Length; a++)
        {
            ruler1[a].SetActive(false);
            ruler2[a].SetActive(false);
        }
        ruler1[index].SetActive(true);
        ruler2[index].SetActive(true);
    }
}
