/*
 * Runs an interactive lab whose tips walk through telling kinds of light apart by rotating
 * polarizers, with five cases numbered 0 to 4 across the fiveMachine, fiveIma and fiveGongBtn
 * arrays and the HintAll switch. Start registers the CeLiang state and the button handler, hides
 * the images and machines, and adds a BoPian drag component to each plate object. IniActive(index)
 * switches cases: it cancels coroutines and tweens, restores image alpha, resets every part
 * through allIni, then shows that case's machine, tip, image and buttons. The rotate methods turn
 * a polarizer a quarter turn per call and fade the case image, counting calls so dimming
 * alternates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Debug = WxlDebug.Debu;

public class ar_wulishiyan_pianzhenguang : MonoBehaviour
{
    #region my
    /// <summary>
    /// Values are distinct powers of two (0x1, 0x2, 4, 0x8, 0x10), so they can be combined as bit
    /// flags, with nono as the empty set.
    /// </summary>
    public enum CaoZuoState
    {
        nono = 0x0,
        xianPianZhenGuang = 0x1,
        yuanPiAnZhenguang = 0x2,
        ziRanGuang = 4,
        buFenPianZhenGuang = 0x8,
        TuoYuanPianZhenGuang = 0x10
    }

    
    /// <summary>
    /// Registered under the name "CeLiang" in Start. Entering switches the model manager to model 1
    /// and exiting switches it back to 0, each forwarding to the singleton, whose OnExit hides the
    /// machines.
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
            Instance.OnExit();
        }
    }
    /// <summary>
    /// Draggable part. Releasing it after its trigger has touched the collider named HintName
    /// tweens it onto OverPos over 0.5 s, fires HintOver and locks dragging. Disabling it puts it
    /// back at the position captured in Awake.
    /// </summary>
    class BoPian : MonoBehaviour
    {
        private GameObject basePosition;
        BoxCollider baseBox;
        public Transform OverPos;
        public string HintName;
        bool isCanMove;

        public event Action HintOver;

        void Awake()
        {
            // Captured once so that iniBall and ToBack can return the part to where it started.
            basePosition = WxlHelper.BasePosition(gameObject);
            baseBox = GetComponent<BoxCollider>();
        }

        public void iniBall()
        {
            gameObject.transform.position = basePosition.transform.position;
            GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(true);
            isCanMove = false;
        }

        void Start()
        {
            // AddMouseMove makes the part draggable; the MouseMoveObj lookups in the other methods
            // expect that component on this object.
            if (baseBox != null)
                WxlHelper.AddMouseMove(baseBox.gameObject);
            // Camera control is off while the pointer is held on the part, so a drag does not also
            // move the view. It is switched back on at release.
            WxlHelper.EventTriggerListener.Get(this.gameObject).onDown = m =>
            {
                WxlManagerCtrl.CameraManager.SetCanDo(false);
                UnityEngine.Debug.Log(this.name);
            };
            WxlHelper.EventTriggerListener.Get(this.gameObject).onUp = m =>
            {
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                UnityEngine.Debug.Log(this.name);
                // The snap happens only at release and only after OnTriggerEnter has matched
                // HintName. Otherwise the part stays where it was dropped.
                if (isCanMove)
                    objMove();
            };
        }

        void objMove()
        {
            GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(false);
            // Dragging is locked before the 0.5 s tween so the part cannot be pulled away
            // mid-move.
            gameObject.transform.DOMove(OverPos.position, 0.5f).OnComplete(moveOver);
        }

        public void ToBack()
        {
            gameObject.transform.position = basePosition.transform.position;
            GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(true);
        }

        void moveOver()
        {
            if (HintOver != null)
                HintOver();
            // Cleared after the snap, so a later release does not replay the tween until the
            // trigger is entered again.
            isCanMove = false;
        }

        void OnTriggerEnter(Collider other)
        {
            // Only a collider whose name equals HintName counts. Dragging is locked at first
            // contact and stays locked until the snap's tween ends or ToBack runs.
            if (other.name == HintName)
            {
                isCanMove = true;
                GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(false);
                print("hint:"+HintName);
            }
        }

        /// <summary>
        /// Returning home on disable means a hidden machine reopens with its parts reset and
        /// draggable.
        /// </summary>
        void OnDisable()
        {
            ToBack();
        }
    }
    #endregion
    #region #声明
    /// <summary>
    /// Filled by the Instance getter on first access.
    /// </summary>
    private static ar_wulishiyan_pianzhenguang m_Instance = null;
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    private GameObject mainBtnParent;
    private CeLiang celiang;
    #endregion
    /// <summary>
    /// These three arrays share the case number, 0 to 4, that IniActive and HintAll take.
    /// </summary>
    public GameObject[] fiveGongBtn;
    public GameObject[] fiveMachine;
    public Image[] fiveIma;

    //线偏振片
    public GameObject xianPzp;

    public RotateMode hh;
    /// <summary>
    /// Counts XianRotate calls. Its parity decides whether the next quarter turn dims the image or
    /// restores it.
    /// </summary>
    private int XianRotateIndex = 0;

    //圆偏振片
    public GameObject YuanPzp;
    public GameObject boPian1;
    private int YuanRotateIndex = 0;
    /// <summary>
    /// Gate for dimming in YuanPianRotate. In the shown code only holding Q in Update sets it, and
    /// allIni clears it.
    /// </summary>
    private bool YuanFade;

    //自然光
    public GameObject ZiRanPzp;
    public GameObject boPian2;
    private int ZiRanRotateIndex = 0;
    private bool ZiRanFade;

    //部分偏振光
    public GameObject buFenP1;
    public GameObject buFenP2;
    public GameObject buFenBoPian;
    private int buFenRotateIndex = 0;
    private bool buFen1;
    private bool buFen2;
    private bool buFen3;
    private bool buFen4;

    //椭圆偏振
    public GameObject tuoYuanP1;
    public GameObject tuoYuanP2;
    public GameObject tuoYuanBoPian;
    private int tuoYuanRotateIndex = 0;
    private bool tuoYuan1;
    private bool tuoYuan2;
    private bool tuoYuan3;
    private bool tuoYuan4;


    public static ar_wulishiyan_pianzhenguang Instance
    {
        get
        {
            // Looked up lazily on the GameLoop object. If the component is absent, the null is
            // logged and the search repeats on the next access.
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_pianzhenguang>();
                if (m_Instance == null)
                {
                    Debug.Log("没有找到GameLoop无法实例化");
                }
            }
            return ar_wulishiyan_pianzhenguang.m_Instance;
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
        Init();
        // Index 8 lies past the machine array, so every machine is hidden, as long as the array
        // holds at most eight entries.
        IniMachine(8);
        IniBoPian();
    }
    void OnDestroy()
    {
        Debug.Log("动画退出");
        Ondetroy();
    }

    public void BtnDo(GameObject obj)
    {
        #region 钩子
        // BaseState runs before the name test, so even an unmatched button name resets the
        // managers.
        WxlManagerCtrl.ManagerCtrl.BaseState();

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
                // Only btn_3 enters CeLiang. The other buttons pass null, which leaves CeLiang if
                // it was active.
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("Main (4)");
                WxlClassStateManager.Instance.ChangeState(null);
                break;

        }
        #endregion;
    }
    private void Init()
    {
        IniIma();
    }

    public void Ondetroy()
    {
        #region my

        #endregion
    }

    public void OnEnter()
    {
    }

    public void OnExit()
    {
        #region my

        #endregion
            // Leaving the measuring state hides every machine again, matching the startup layout.
            IniMachine(8);
    }

    void HintAll(int index)
    {
        // Maps case numbers 0 to 4 onto the five tip methods in order. Any other value shows no
        // tip.
        switch (index)
        {
            case 0:
                hintxianOne();
                break;
            case 1:
                hintYuanOne();
                break;
            case 2:
                hintZiRanOne();
                break;
            case 3:
                hintbuFenOne();
                break;
            case 4:
                hinttuoYuanOne();
                break;

        }
    }
    void hintxianOne()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,有消光现象,即为线偏振光.",10
            );
    }

    void hintYuanOne()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,无任何变化,可能为自然光或者圆偏振光;这时在入射光和线偏振光之间加入四分之一玻片,并旋转偏振片P1,如有消光现象,则为圆偏振光.", 10);
    }

    void hintZiRanOne()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,无任何变化,可能为自然光或者圆偏振光;这时在入射光和线偏振片之间加入四分之一玻片,并旋转偏振片P1,如无消光和任何现象，则为自然光.", 10);
    }

    void hintbuFenOne()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,使其到光线最弱的位置;然后在入射光和P1之间,放入P2,旋转P2,使得入射P1后的光有消光现象;然后再P1与P2之间插入¼玻片,旋转¼玻片,使得入射P1后的光有消光现象;然后取下P2,旋转P1,如果有消光现象则为椭圆偏振光,如果无消光现象则为部分偏振光.",10);
    }

    void hinttuoYuanOne()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,使其到光线最弱的位置;然后在入射光和P1之间,放入P2,旋转P2,使得入射P1后的光有消光现象;然后再P1与P2之间插入¼玻片,旋转¼玻片,使得入射P1后的光有消光现象;然后取下P2,旋转P1,如果无消光现象则为部分偏振光.",10);
    }
    /// <summary>
    /// Puts every part of all five cases back at its local origin with zero rotation and clears the
    /// counters and flags. The last two blocks each reset the other group's counter and flags, so
    /// both groups end fully reset only because both blocks run.
    /// </summary>
    void allIni()
    {
        //线偏振片
        xianPzp.transform.localPosition = Vector3.zero;
        XianRotateIndex = 0;
        xianPzp.transform.localEulerAngles = Vector3.zero;


        //圆偏振片
        
        YuanPzp.transform.localPosition = Vector3.zero;
        YuanRotateIndex = 0;
        YuanPzp.transform.localEulerAngles = Vector3.zero;
        YuanFade = false;
        
        boPian1.transform.localPosition = Vector3.zero;
        boPian1.transform.localEulerAngles = Vector3.zero;


        //自然光
        
        ZiRanRotateIndex = 0;
        ZiRanPzp.transform.localPosition = Vector3.zero;
        ZiRanPzp.transform.localEulerAngles = Vector3.zero;
        ZiRanFade = false;
        
        boPian2.transform.localPosition = Vector3.zero;
        boPian2.transform.localEulerAngles = Vector3.zero;

        //椭圆
        tuoYuanP1.transform.localPosition = Vector3.zero;
        buFenRotateIndex = 0;
        tuoYuanP1.transform.localEulerAngles = Vector3.zero;
        buFen1 = false;
        tuoYuanP2.transform.localPosition = Vector3.zero;
        buFen2 = false;
        tuoYuanP2.transform.localEulerAngles = Vector3.zero;
        buFen3 = false;
        tuoYuanBoPian.transform.localPosition = Vector3.zero;
        buFen4 = false;
        tuoYuanBoPian.transform.localEulerAngles = Vector3.zero;


        //部分
        buFenP1.transform.localPosition = Vector3.zero;
        tuoYuanRotateIndex = 0;
        buFenP1.transform.localEulerAngles = Vector3.zero;
        tuoYuan1 = false;
        buFenP2.transform.localPosition = Vector3.zero;
        tuoYuan2 = false;
        buFenP2.transform.localEulerAngles = Vector3.zero;
        tuoYuan3 = false;
        buFenBoPian.transform.localPosition = Vector3.zero;
        tuoYuan4 = false;
        buFenBoPian.transform.localEulerAngles = Vector3.zero;

    }
    #region 线偏振
    public void XianRotate()
    {
        // Each call adds a further -90 degrees about local Z over 2 s. Starting from index 0, the
        // fades go 0.1, 1, 0.1 and so on, so the image dims on every other quarter turn.
        xianPzp.transform.DORotate(new Vector3(0,0,-90), 2, RotateMode.LocalAxisAdd);
        if (XianRotateIndex % 2 == 0)
        {
            fiveIma[0].DOFade(0.1f, 2);
        }
        else
        {
            fiveIma[0].DOFade(1, 2);
        }
        XianRotateIndex++;
    }
    #endregion

    private void IniBoPian()
    {
        boPian1.AddComponent<BoPian>();
        boPian2.AddComponent<BoPian>();

        buFenP1.AddComponent<BoPian>();
        buFenP2.AddComponent<BoPian>();
        buFenBoPian.AddComponent<BoPian>();

        tuoYuanP1.AddComponent<BoPian>();
        tuoYuanP2.AddComponent<BoPian>();
        tuoYuanBoPian.AddComponent<BoPian>();
    }
    #region 圆偏振
    public void YuanPianRotate()
    {
        YuanPzp.transform.DORotate(new Vector3(0, 0, -90), 2, RotateMode.LocalAxisAdd);
        // Same quarter turn as XianRotate, but the image dims only on an even count while YuanFade
        // is set. With YuanFade false, every call fades to full alpha.
        if (YuanRotateIndex % 2 == 0 && YuanFade)
        {
            fiveIma[1].DOFade(0.1f, 2);
        }
        else
        {
            fiveIma[1].DOFade(1, 2);
        }
        YuanRotateIndex++;
    }
    #endregion

    #region 自然光

    public void ZiRanPianRotate()
    {
        ZiRanPzp.transform.DORotate(new Vector3(0, 0, -90), 2, RotateMode.LocalAxisAdd);
        // Same pattern as YuanPianRotate, gated by ZiRanFade and driving fiveIma[2].
        if (ZiRanRotateIndex % 2 == 0 && ZiRanFade)
        {
            fiveIma[2].DOFade(0.1f, 2);
        }
        else
        {
            fiveIma[2].DOFade(1, 2);
        }
        ZiRanRotateIndex++;
    }

    #endregion

    #region 机械
    void IniIma()
    {
        for (int i = 0; i < fiveIma.Length; i++)
        {
            fiveIma[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the images, waits 0.5 s, then shows the case image. IniActive stops all coroutines
    /// first, so switching cases quickly cancels a pending reveal.
    /// </summary>
    IEnumerator Oima(int index)
    {
        OcuerIma(8);
        yield return new WaitForSeconds(0.5f);
        OcuerIma(index);
    }
    void OcuerIma(int index)
    {
        for (int i = 0; i < fiveIma.Length; i++)
        {
            fiveIma[i].gameObject.SetActive(false);
        }
        // The bound is fiveMachine.Length, so the image at index shows only when index is below
        // the machine count.
        if (index < fiveMachine.Length)
            fiveIma[index].gameObject.SetActive(true);
    }
    public void IniGongBtn(int index)
    {
        for (int i = 0; i < fiveGongBtn.Length; i++)
        {
            fiveGongBtn[i].SetActive(false);
        }
        // An index past the array leaves every button group hidden.
        if (index < fiveGongBtn.Length)
            fiveGongBtn[index].SetActive(true);
    }
    public void IniMachine(int index)
    {
        for (int i = 0; i < fiveMachine.Length; i++)
        {
            fiveMachine[i].SetActive(false);
        }
        if (index< fiveMachine.Length)
        fiveMachine[index].SetActive(true);
    }
    public void IniActive(int index)
    {
        // Order matters here. StopAllCoroutines and DOTween.KillAll end any running reveal or
        // rotation before alpha goes back to 1 and allIni snaps the transforms; otherwise a live
        // tween would keep moving a part after its reset. KillAll(false) stops every tween without
        // completing it, including tweens outside this component.
        StopAllCoroutines();
        DOTween.KillAll(false);
        for (int i = 0; i < fiveIma.Length; i++)
            fiveIma[i].color = new Color(fiveIma[i].color.r, fiveIma[i].color.g, fiveIma[i].color.b, 1f);
        allIni();
        IniMachine(index);
        HintAll(index);
        StartCoroutine(Oima(index));
        IniGongBtn(index);
    }
    #endregion

    private void Update()
    {
        #region log
        // Holding Q sets both fade gates every frame. This enables dimming in YuanPianRotate and
        // ZiRanPianRotate until the next allIni.
        if (Input.GetKey(KeyCode.Q))
        {
            YuanFade = true;
            ZiRanFade = true;
        }
        #endregion
    }

}
