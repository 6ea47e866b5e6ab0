/*
 * Runs a micrometer reading exercise: a draggable wire is dropped at a target, vertical swipes
 * turn the thimble, and the typed reading is graded. Entering the CeLiang state resets the
 * thimble, subscribes HintOverThen to the wire's HintOver and shows the function panel; exiting
 * undoes all three and returns the camera. The wire's arrival enables the rotate1 collider and
 * coarse turning, and Caculate turns and slides rotate1, rotate2 and move from baseValue and
 * AddValue. Once baseValue passes 717, turning stops and the next press on rotate1 moves the
 * camera to toMovePos. CheckEvents then compares the typed value with reMin and reMax.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Debug = WxlDebug.Debu;

public class ar_wulishiyan_qianfenchi : MonoBehaviour
{
    #region my
    /// <summary>
    /// Registered as "CeLiang". It switches to model 1 on entry and to model 0 on exit, forwarding
    /// to the singleton's OnEnter and OnExit, which must stay paired for the HintOver subscription.
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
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
            UnityEngine.Debug.Log("on exit!");
            Instance.OnExit();
        }
    }
    /// <summary>
    /// Turns its first child to OverFloat degrees about Z (Song) or back to 0 (Jin) over 0.5 s. Ini
    /// kills the last such tween and sets 50 degrees at once, whatever OverFloat holds.
    /// </summary>
    class shoubing : MonoBehaviour
    {
        public Transform rotateObj;
        public float OverFloat = 50;
        private Tween t;

        void Start()
        {
            rotateObj = transform.GetChild(0);
        }

        public void Song()
        {
            t = rotateObj.DORotate(new Vector3(0, 0, OverFloat), 0.5f);
        }

        public void Jin()
        {
            t = rotateObj.DORotate(new Vector3(0, 0, 0), 0.5f);
        }

        public void Ini()
        {
            t.Kill(false);
            rotateObj.transform.localEulerAngles=new Vector3(0, 0,50);
        }
    }

    /// <summary>
    /// Draggable wire. Touching the collider named HintObj arms a snap to tongsiTopos that runs at
    /// release and then raises HintOver.
    /// </summary>
    class TongSi : MonoBehaviour
    {
        private bool isMove;
        private float moveSpeed;
        private GameObject basePosition;
        BoxCollider baseBox;
        private Transform StartPos;
        public Transform OverPos;
        bool isCanMove;

        public event Action HintOver;
        public bool isMoving;

        void Awake()
        {
            basePosition = WxlHelper.BasePosition(gameObject);
            baseBox = GetComponent<BoxCollider>();
            // Both anchors are found by name, so tongsiBase and tongsiTopos must exist when the
            // component is added. Any OverPos set earlier is overwritten.
            StartPos = GameObject.Find("tongsiBase").GetComponent<Transform>();
            OverPos = GameObject.Find("tongsiTopos").GetComponent<Transform>();
        }

        public void iniBall()
        {
            gameObject.transform.position = basePosition.transform.position;
            GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(true);
            isCanMove = false;
            isMoving = false;
        }

        void OnEnable()
        {
            
            // Runs on every enable, so the mouse-move hookup is requested again each time the wire
            // is re-enabled.
            if(baseBox!=null)
            WxlHelper.AddMouseMove(baseBox.gameObject);
        }
        void Start()
        {
            WxlHelper.EventTriggerListener.Get(this.gameObject).onDown = m =>
            {
                WxlManagerCtrl.CameraManager.SetCanDo(false);
                UnityEngine.Debug.Log(this.name);
            };
            WxlHelper.EventTriggerListener.Get(this.gameObject).onUp = m =>
            {
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                UnityEngine.Debug.Log(this.name);
                if(isCanMove)
                    objMove();
            };
        }

        void objMove()
        {
            GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(false);
            gameObject.transform.DOMove(OverPos.position, 0.5f).OnComplete(moveOver);
        }

        public void ToBack()
        {
            // Returns to tongsiBase, whereas iniBall uses the position captured in Awake; the two
            // can differ.
            gameObject.transform.position = StartPos.transform.position;
            GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(true);
        }

        void moveOver()
        {

            // HintOver is how the controller learns the wire arrived. Outside CeLiang there is no
            // subscriber, so the snap still happens but nothing follows it.
            if (HintOver != null)
                HintOver();
            isCanMove = false;
            isMoving = false;
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.name == "HintObj")
            {
                isCanMove = true;
                GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(false);
                print("hint");
            }
        }

        void OnDisable()
        {
            ToBack();
        }
    }
    #endregion
    #region #声明
    private static ar_wulishiyan_qianfenchi m_Instance = null;
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    private GameObject mainBtnParent;
    private CeLiang celiang;
    #endregion

    /// <summary>
    /// Swipe input on this GameObject. iniRotate assigns its up and down callbacks, turns it on
    /// with CanDo(true) when rotate1 is pressed, and turns it off at release.
    /// </summary>
    private DraSingleFingerLRUD rotateCtrl;
    public Transform rotate1;
    public Transform rotate2;
    public Transform move;
    /// <summary>
    /// baseValue is the coarse angle and AddValue the fine one, each stepped by speed per swipe.
    /// ratio converts angle into travel, ratio1 scales AddValue into the shared angle, ratio2
    /// further scales fine travel, and valueMin and valueMax bound the travel weiyi.
    /// </summary>
    public float baseValue,AddValue,coreValue,valueMin = -3,valueMax,speed = 0.2f,ratio = 0.1f,ratio1 = 0.2f, ratio2 = 0.1f, weiyi;
    /// <summary>
    /// cutiao enables coarse stepping and weitiao enables fine stepping.
    /// </summary>
    public bool cutiao, weitiao;
    private float XingChengWei;

    public GameObject TongSiObj;
    private TongSi wodeTongSi;
    public GameObject GongNengObj;
    /// <summary>
    /// Inside this class the name Input refers to this field, hiding UnityEngine.Input.
    /// </summary>
    public InputField Input;
    public GameObject CheckObj;
    public Text CheckText;

    #region
    public GameObject toMovePos;
    /// <summary>
    /// Set when baseValue reaches the end stop. The next press or release on rotate1 consumes it to
    /// move the camera once.
    /// </summary>
    public bool canMove=false;
    /// <summary>
    /// Accepted readings form an open interval: 5.066 &lt; value &lt; 5.07.
    /// </summary>
    public float reMin = 5.066f, reMax=5.07f;
    #endregion
    public static ar_wulishiyan_qianfenchi Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_qianfenchi>();
                if (m_Instance == null)
                {
                    Debug.Log("没有找到GameLoop无法实例化");
                }
            }
            return ar_wulishiyan_qianfenchi.m_Instance;
        }
    }

    void Start()
    {
        Debug.Log("动画开始");
        #region my

        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;

        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);

        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);


        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);

        WxlManagerCtrl.CameraManager.SetCanDo(true);

        #endregion
        // iniMove must have run before CeLiang is entered, because OnEnter subscribes to
        // wodeTongSi.
        Init();
    }

    void OnDestroy()
    {
        Debug.Log("动画退出");
        Ondetroy();
    }

    public void BtnDo(GameObject obj)
    {
        #region 钩子
        WxlManagerCtrl.ManagerCtrl.BaseState();

        switch (obj.name)
        {
            case "btn_1":
                // Each button plays its B clip with a callback that plays the matching Main clip.
                WxlManagerCtrl.SoundManager.Play("B(1)",()=>{
                    WxlManagerCtrl.SoundManager.Play("Main (1)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("B(2)", () => {
                    WxlManagerCtrl.SoundManager.Play("Main (2)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("B(3)",()=>{
                    WxlManagerCtrl.SoundManager.Play("Main (3)");
                });
                WxlManagerCtrl.TipManager.ShowTip("将铜丝拖到千分尺测砧附近，然后上下滑动屏幕转动微分筒。");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("B(4)", () => {
                    WxlManagerCtrl.SoundManager.Play("Main (4)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;

        }
        #endregion;
    }
    
    private void Init()
    {
        iniRotate();
        WeiTiaoIni();
        iniMove();
    }

    public void Ondetroy()
    {
        #region my

        #endregion
    }

    public void OnEnter()
    {
        #region

        WeiTiaoIni();
        // Paired with the removal in OnExit. Entering twice without exiting would add the handler
        // twice and run HintOverThen twice per arrival.
        wodeTongSi.HintOver += HintOverThen;
        GongNengObj.SetActive(true);
        #endregion
    }

    public void OnExit()
    {
        #region my
        wodeTongSi.HintOver -= HintOverThen;
        GongNengObj.SetActive(false);
        resetMoveAni();
        #endregion
    }
    public void CheckEvents()
    {
        float a;
        try
        {
            // Convert.ToSingle parses with the current culture, so the decimal separator depends
            // on system settings. Unparsable text shows the wrong-reading message and then
            // rethrows to the caller.
            a = Convert.ToSingle(Input.text);
        }
        catch (Exception)
        {

            Re(false);
            throw;
        }
        // Both bounds are exclusive: 5.068 passes and 5.07 fails.
        if (a < reMax && a > reMin)
        {
            Re(true);
        }
        else
        {
            Re(false);
        }
        
    }


    void iniMove()
    {
        TongSiObj.AddComponent<TongSi>();
        wodeTongSi = TongSiObj.transform.GetComponent<TongSi>();
    }
    /// <summary>
    /// Shows the result panel for 0.5 s. Overlapping calls each start their own coroutine, so an
    /// earlier one can hide the panel early.
    /// </summary>
    IEnumerator ew()
    {
        CheckObj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        CheckObj.gameObject.SetActive(false);
        
    }
    void Re(bool isRight)
    {
        // StartCoroutine runs ew up to its first yield immediately, so the panel is active before
        // the text is set in the same frame.
        StartCoroutine(ew());
        if (isRight)
        {
            CheckText.text = "读数正确";
        }
        else
        {
            CheckText.text = "读数错误";
        }
    }
    public void ReSet()
    {
        // Wire, thimble values and camera are reset, but canMove and the state subscription are
        // left as they are.
        wodeTongSi.ToBack();
        WeiTiaoIni();
        resetMoveAni();
    }

    #region 粗调
    /// <summary>
    /// The wire has arrived. Enabling coarse stepping and the rotate1 collider lets the user press
    /// the thimble and start swiping.
    /// </summary>
    void HintOverThen()
    {
        WxlManagerCtrl.TipManager.ShowTip("上下滑动屏幕转动微分筒来测量铜丝直径");
        cutiao = true;
        rotate1.transform.GetComponent<BoxCollider>().enabled = true;
    }

    void HintOverThen2()
    {
        
    }    
    /// <summary>
    /// End stop reached. Both stepping modes stop, so further swipes no longer change the values,
    /// and canMove arms the one-time camera move.
    /// </summary>
    void HintOverThen3()
    {
        WxlManagerCtrl.TipManager.ShowTip("读数，并填入输入框中并检查");
        weitiao = false;
        cutiao = false;
        canMove = true;
    }
    void iniRotate()
    {
        rotateCtrl = GetComponent<DraSingleFingerLRUD>();
        rotate1.transform.GetComponent<BoxCollider>().enabled = false;
        // Handlers are added with +=, so calling iniRotate again would stack duplicates; it runs
        // once, from Init.
        WxlHelper.EventTriggerListener.Get(rotate1.gameObject).onDown += m =>
        {
            rotateCtrl.CanDo(true);
            WxlManagerCtrl.CameraManager.SetCanDo(false);
            // CamMove clears canMove, so only the first press or release after the end stop moves
            // the camera.
            if (canMove)
            {
                CamMove();
            }
        };
        WxlHelper.EventTriggerListener.Get(rotate1.gameObject).onUp += m =>
        {
            rotateCtrl.CanDo(false);
            WxlManagerCtrl.CameraManager.SetCanDo(true);
            if (canMove)
            {
                CamMove();
            }

        };
        // Up swipes decrease and down swipes increase the active value by speed. Caculate runs on
        // every callback, even when neither mode is on.
        rotateCtrl.up = () =>
        {
            if (cutiao)
            baseValue -= speed;
            if (weitiao)
                AddValue -= speed;
            Caculate();
        };
        rotateCtrl.down = () =>
        {
            
            if (cutiao)
            baseValue += speed;
            if (weitiao)
                AddValue += speed;
            Caculate();
        };
    }

    void Caculate()
    {
        // baseValue is held to [-3000, 719]. For example, with AddValue 0 and ratio 0.1, baseValue
        // 10 gives coreValue 10, rotate1 and move at 10 degrees, and weiyi 1.0 before clamping.
        // rotate2 turns by baseValue + AddValue unscaled.
        baseValue = Mathf.Clamp(baseValue, -3000, 719);
        coreValue = baseValue + AddValue*ratio1;
        rotate1.localEulerAngles = new Vector3(0, 0, coreValue);
        rotate2.localEulerAngles = new Vector3(0, 0, baseValue + AddValue);
        move.localEulerAngles = new Vector3(0, 0, coreValue);
        // Travel is the scaled shared angle plus the fine term AddValue * ratio * ratio2, clamped
        // into [valueMin, valueMax].
        weiyi = coreValue * ratio;
        XingChengWei = AddValue*ratio*ratio2;
        
        weiyi = weiyi + XingChengWei;
        weiyi = Mathf.Clamp(weiyi, valueMin, valueMax);
        rotate1.localPosition = new Vector3(0, 0, weiyi);
        rotate2.localPosition = new Vector3(0, 0, weiyi);
        move.localPosition = new Vector3(0, 0, weiyi);
        if (weiyi > 0.4f && weiyi <0.42f)
        {
            HintOverThen2();
        }
        // With speed 0.2 from 0, about 3586 down swipes reach 717.2 and fire HintOverThen3.
        // baseValue then stops changing, so every later callback fires it again.
        if (baseValue > 717 && baseValue < 720)
        {
            HintOverThen3();
        }
    }

    /// <summary>
    /// Zeroes both values and the travel, puts the three parts back at angle and offset 0, and
    /// disables the rotate1 collider so the thimble cannot be pressed until the wire arrives again.
    /// canMove is not cleared here.
    /// </summary>
    void WeiTiaoIni()
    {
        cutiao = false;
        weitiao = false;
        baseValue=0;
        AddValue=0;
        coreValue=0;
        weiyi=0;
        rotate1.localEulerAngles = new Vector3(0, 0, 0);
        rotate2.localEulerAngles = new Vector3(0, 0, 0);
        move.localEulerAngles = new Vector3(0, 0, 0);
        rotate1.localPosition = new Vector3(0, 0, weiyi);
        rotate2.localPosition = new Vector3(0, 0, weiyi);
        move.localPosition = new Vector3(0, 0, weiyi);
        rotate1.transform.GetComponent<BoxCollider>().enabled = false;
    }  
    #endregion

    void CamMove()
    {
        // The model refresh and the locking of manual camera control come before the move to
        // toMovePos.
        WxlManagerCtrl.ModelManager.ModelMoveResh();
        canMove = false;
        WxlManagerCtrl.CameraManager.SetCanDo(false);
        WxlManagerCtrl.CameraManager.CameraMove(toMovePos, 42f, 2f);
    }

    /// <summary>
    /// Undoes CamMove when leaving the state or resetting.
    /// </summary>
    void resetMoveAni()
    {
        WxlManagerCtrl.CameraManager.CameraMove(42);
        WxlManagerCtrl.CameraManager.ReshGuiWei();
    }


}
