/*
 * Runs a coin measurement exercise. Start registers a CeLiang state that btn_3 switches into, and
 * OnEnter wires the slider's drag callbacks once. When the dragged coin touches a trigger named
 * "hitpos", coinClass snaps it there and raises ToHit, which freezes the coin and enables
 * dragging. Left drags move the slider up to 0.5, where dragging stops and a lock animation plays,
 * and CheckResult grades the typed reading. ResetActive, which also runs on exit, returns the
 * coin, slider, input and camera to their starting state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WxlDebug;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ar_wulishiyan_youbiaokachi : MonoBehaviour
{
    private static ar_wulishiyan_youbiaokachi m_Instance = null;
    /// <summary>
	/// 用于获取单例 
	/// </summary>
    public static ar_wulishiyan_youbiaokachi Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_youbiaokachi>();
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

    private CeLiang celiang;

    /// <summary>
    /// 以下为游标卡尺参数声明
    /// </summary>         ////////////////
    public GameObject huadongkuai;//游标卡尺上拖动控制的滑块
    public GameObject suoding;//游标卡尺上的锁定按钮
    public GameObject coin;//硬币结果
    private BoxCollider baseBox1;
    private BoxCollider baseBox2;
    /// <summary>
    /// Read only in Awake, to decide whether the coin gets mouse dragging.
    /// </summary>
    private BoxCollider baseBox3;
    private bool ishuakuaidingMove;

    /// <summary>
    /// Assigned on the first OnEnter through iniHuaDong; TriggerNextThings and the slider press
    /// handlers call it, so they depend on that having run.
    /// </summary>
    DraSingleFingerLRUD weightCtrl;//选择左右移动
    /// <summary>
    /// Slider x position tracked by the drag callbacks and kept between -5 and 0.5; ResetActive
    /// sets it to -3.
    /// </summary>
    private float baseValue;//定义移动差量

    public GameObject gongNengBtn;//功能按钮
    public InputField input;//输入值
    public Button jiancha;//校查
    bool isInit = false;
    public float finalresult;//最终结果；
    public GameObject Result;//结果显示框；
    public Text resultText;//结果文字

    public Animator suoDingAni;//锁定动画

    public GameObject topos;//要移动到的位置

    /// <summary>
    /// Set by TriggerNextThings and cleared by ResetActive; the camera moves to topos at the 0.5
    /// stop only while it is set.
    /// </summary>
    bool canani;//游标尺与硬币是否进行过碰撞

    /// <summary>
    /// At 0.05 per step, going from -3 to the 0.5 stop takes 70 left steps.
    /// </summary>
    public float MoveSpeed = 0.05f;

    /// <summary>
    ///使用模块初始化
    /// </summary>
    public void OnEnter()
    {
        // The drag callbacks are wired on the first entry only; later entries just show
        // gongNengBtn.
        iniHuaDong();
        gongNengBtn.SetActive(true);
    }

    /// <summary>
    /// 使用模块退出
    /// </summary>
    public void OnExit()
    {
        gongNengBtn.SetActive(false);
        // Exit also runs the full reset, so re-entering starts with the coin at home and the
        // slider at -3.
        ResetActive();
    }


    //主框架
    void Start()
    {

        WxlDebug.Debu.Log("动画开始");
        // CeLiang has to be registered before btn_3 asks for it; allIni then subscribes the press
        // and release handlers once.
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;

        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42f);

        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);

        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        Init();
        allIni();
        WxlManagerCtrl.CameraManager.SetParama(80, -10, 80, 8, 2);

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
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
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
                // Only btn_3 enters the measurement state.
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("拖动硬币到游标卡尺外量爪附近");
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
    }



    /// <summary>
    /// Shows model 1 on enter and model 0 on exit before forwarding to this component through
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

    /// <summary>
    /// Awake runs before OnEnable on this object, so coinClass exists by the time OnEnable
    /// subscribes to ToHit. The coin gets mouse dragging only if it has a BoxCollider.
    /// </summary>
    private void Awake()
    {
        baseBox3 = coin.GetComponent<BoxCollider>();

        coin.AddComponent<coinClass>();
        if (baseBox3 != null)
        {
            WxlHelper.AddMouseMove(coin.gameObject);
        }
        ishuakuaidingMove = false;
    }

    public void MoveWeight(float value)
    {
        huadongkuai.transform.localPosition = new Vector3(value, huadongkuai.transform.localPosition.y, huadongkuai.transform.localPosition.z);
    }
    private void OnEnable()
    {
        // Paired with OnDisable, so ToHit holds one subscription while the component is enabled.
        coin.GetComponent<coinClass>().ToHit += TriggerNextThings;
    }
    private void OnDisable()
    {
        coin.GetComponent<coinClass>().ToHit -= TriggerNextThings;
    }

    //硬币开启与锁定鼠标事件
    private void CoinCanMoveIni(bool isMove)
    {
        // Turns coin dragging on or off; it is locked after the hit and unlocked by ResetActive.
        coin.transform.GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(isMove);
    }

    // 加锁与手动移动的所有事件函数
    private void allIni()
    {
        IniMoveThings();
        CoinCanMoveIni(true);
    }

    //监听硬币与锁定移动的事件
    void IniMoveThings()
    {
        // Camera control is off only while the coin or the slider is held down.
        WxlHelper.EventTriggerListener.Get(coin.gameObject).onDown += delegate (GameObject m) { Debug.Log("按下了coin块"); WxlManagerCtrl.CameraManager.SetCanDo(false); };
        WxlHelper.EventTriggerListener.Get(coin.gameObject).onUp += delegate (GameObject m) { Debug.Log("松开了了coin块"); WxlManagerCtrl.CameraManager.SetCanDo(true); };

        WxlHelper.EventTriggerListener.Get(huadongkuai.gameObject).onDown += delegate (GameObject m)
        {
            weightCtrl.CanDo(true);
            WxlManagerCtrl.CameraManager.SetCanDo(false);
        };
        WxlHelper.EventTriggerListener.Get(huadongkuai.gameObject).onUp += delegate (GameObject m)
        {
            weightCtrl.CanDo(false);
            WxlManagerCtrl.CameraManager.SetCanDo(true);
        };
    }

    //如果硬币和游标尺碰撞之后触发的时间
    void TriggerNextThings()
    {
        // Called through coinClass.ToHit: it freezes the coin, shows a prompt, and enables slider
        // dragging without waiting for a press.
        canani = true;
        CoinCanMoveIni(false);
        WxlManagerCtrl.TipManager.ShowTip("左右滑动游标，测量硬币");
        weightCtrl.CanDo(true);
    }

    void songkaiOver()
    {
        weightCtrl.CanDo(true);
    }

    void songdingOver()
    {
        weightCtrl.CanDo(false);
    }


    void Update()
    {

    }
    /// <summary>
    /// 以下为游标卡尺专用方法
    /// </summary>

    //检查结果
    public void CheckResult()
    {
        float number;
        if (!float.TryParse(input.text, out number))
        {
            number = float.NaN;
        }
        // Exact float comparison: only inputs that parse to the same float as 25.02 or 25.04 pass.
        // Empty or non-numeric text becomes NaN and is judged wrong.
        if (number == 25.02f || number == 25.04f)
        {
            resultText.text = "读数正确";
        }
        else
        {
            resultText.text = "读数错误";
        }
        // The result box is shown for half a second, whatever the verdict.
        StartCoroutine(toResult());

    }

    private void ToPosAni()
    {
        WxlManagerCtrl.ModelManager.ModelMoveResh();
        WxlManagerCtrl.CameraManager.CameraMove(topos ,10,2);
    }

    //重置按钮
    public void ResetActive()
    {
        canani = false;
        coin.GetComponent<coinClass>().ini();
        // Returns the slider to x = -3, and baseValue with it.
        huadongkuai.transform.localPosition = new Vector3(-3, 0, 0);
        input.text = string.Empty;
        // Replaces the "suoding" state that is played at the 0.5 stop.
        suoDingAni.Play("none");
        CoinCanMoveIni(true);
       WxlManagerCtrl.CameraManager.CameraMove(42);
       WxlManagerCtrl.CameraManager.ReshGuiWei();
        baseValue = -3;
    }


    IEnumerator toResult()
    {
        Result.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Result.SetActive(false);
    }

    //游标卡尺的滑块移动
    void iniHuaDong()
    {
        if (!isInit)
        {
            isInit = true;
            weightCtrl = GetComponent<DraSingleFingerLRUD>();
            weightCtrl.CanDo(false);
            weightCtrl.left = () =>
            {
                baseValue += MoveSpeed;
                // Reaching 0.5 stops dragging, plays the lock animation and asks for the reading;
                // the camera move happens only after a coin hit (canani).
                if (baseValue >= 0.5)
                {
                    baseValue = 0.5f;
                    weightCtrl.CanDo(false);
                    suoDingAni.Play("suoding");
                    WxlManagerCtrl.TipManager.ShowTip("读取游标卡尺的读数，将数据填入输入框并检查。");
                    if (canani)
                    {
                        ToPosAni();
                    }
                }
                MoveWeight(baseValue);
                Debug.Log("左滑");
            };
            weightCtrl.right = () =>
            {
                baseValue -= MoveSpeed;
                // Lower stop at -5; unlike the upper stop, it does not lock dragging.
                if (baseValue <= -5)
                {
                    baseValue = -5f;
                }
                MoveWeight(baseValue);
                Debug.Log("右滑");
            };
        }
    }
    //硬币碰撞类
    class coinClass : MonoBehaviour
    {
        public delegate void handle();
        public event handle ToHit;
        Vector3 basePos;
        GameObject hitPos;
        void Start()
        {
            basePos = gameObject.transform.localPosition;
            hitPos = GameObject.Find("hitpos");
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.name == "hitpos")
            {
                Debug.Log("撞到了游标尺");
                if (ToHit != null)
                {
                    ToHit();
                }
                PosTo();
            }
        }
        public void PosTo()
        {
            transform.position = hitPos.transform.position;
        }
        //再次归位
        public void ini()
        {
            transform.localPosition = basePos;
        }
    }

    //加锁类
    class suoDingClass : MonoBehaviour, IPointerClickHandler
    {
        public delegate void handle();
        public event handle SuoDingOver;
        public event handle SongKaiOver;

        Vector3 startPos;
        Vector3 OverPos;
        Animator MyAni;

        public bool CanMove;

        void Start()
        {
            MyAni = transform.parent.GetComponent<Animator>();
            startPos = transform.position;

            // OverPos stays at zero when no object named "overpos" exists.
            if (GameObject.Find("overpos"))
            {
                OverPos = GameObject.Find("overpos").transform.position;
            }
        }

        public void SuoDing()
        {
            CanMove = false;
            MyAni.Play("suoding");
            suodingover();
        }

        public void suodingover()
        {
            if (SuoDingOver != null)
            {
                SuoDingOver();
            }
        }

        public void SongKai()
        {
            CanMove = true;
            MyAni.Play("songkai");
            songkaiover();
        }

        public void songkaiover()
        {
            if (SongKaiOver != null)
            {
                SongKaiOver();
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Debug.Log("点击到了锁定");
            if (CanMove)
            {
                SuoDing();
            }
            else
            {
                SongKai();
            }

        }

    }
}
