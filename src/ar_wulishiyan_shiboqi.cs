/*
 * Runs an AR experiment scene around a nested measuring state. Start finds the button bar, sets
 * the camera, registers a CeLiang object with WxlClassStateManager under the key "CeLiang", hands
 * BtnDo to DraButtonManager for the bar, then hides the interactive objects and hooks the start
 * button. BtnDo resets to the base state, plays a sound pair and switches state; only "btn_3"
 * selects "CeLiang". Entering that state loads model 1 and calls back through Instance to show the
 * frame and camera add-on, and exiting loads model 0 and hides them again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class ar_wulishiyan_shiboqi : MonoBehaviour
{
    private static ar_wulishiyan_shiboqi m_Instance = null;

    /// <summary>
    /// Looked up lazily on first use. This needs an object named "GameLoop" to exist, and the log
    /// covers only the case where that object lacks this component.
    /// </summary>
    public static ar_wulishiyan_shiboqi Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_shiboqi>();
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

    private GameObject mainBtnParent;

    private CeLiang celiang;

    // Use this for initialization
    void Start()
    {
        WxlDebug.Debu.Log("动画开始");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;

        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);

        // The key "CeLiang" must match the string that btn_3 later passes to ChangeState.
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);

        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);

        Init();

        // Runs after the state is registered and hides xianLan, GongnengFrame and CamerAdd, so the
        // scene opens without them. Start runs once, so the StartDataBtn listener is added once.
        allIni();
    }

    void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    public void BtnDo(GameObject obj)
    {
        // Every press, whatever its name, first resets to the base state.
        WxlManagerCtrl.ManagerCtrl.BaseState();

        switch (obj.name)
        {
            case "btn_1":
                // Each case plays a "B(n)" clip, and its callback starts the matching "Main (n)"
                // clip.
                WxlManagerCtrl.SoundManager.Play("B(1)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (1)", null);
                });
                // btn_1, btn_2 and btn_4 pass null, so only btn_3 selects the CeLiang state.
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("B(2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (2)", null);
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("B(3)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (3)", null);
                });
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("点击“开始”按钮，双指旋转按钮，直至波形稳定，读取频率并填入输入框");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("B(4)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (4)", null);
                });
                WxlClassStateManager.Instance.ChangeState(null);

                break;

            // An unknown name gets only the BaseState reset.
            default:
                break;
        }
    }

    private void Init()
    {
    }

    public void Ondetroy()
    {
    }

    /// <summary>
    /// Reached from CeLiang.OnEnter through Instance.
    /// </summary>
    public void OnEnter()
    {
        OnEnterStartJiaoHu();
    }


    public void OnExit()
    {
        // MoveLerpToMiddle leaves camera control off with no timer to restore it, so leaving the
        // state turns it back on here.
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        OnExitJiaoHu();
    }

    void Update()
    {
        // While X is held, this runs every frame, and each call starts another occerXian
        // coroutine.
        if (Input.GetKey(KeyCode.X))
        {
            MoveLerpToMiddle();
        }
    }

    #region 镜头控制和赋值
    private void allIni()
    {
        OnExitJiaoHu();

        iniBtn();
    }

    IEnumerator camBack()
    {
        // The 0.5 s wait equals the move time passed to CameraMove in MoveLerpTo.
        yield return new WaitForSeconds(0.5f);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
    }

    #region Move
    public GameObject ToCamPos;
    public GameObject ToCamPosMiddle;
    public int flo1 = 20;
    public int flo2 = 20;

    /// <summary>
    /// Blocks camera control during the move to ToCamPos, and camBack restores it 0.5 s later.
    /// </summary>
    public void MoveLerpTo()
    {
        WxlManagerCtrl.CameraManager.SetCanDo(false);
        WxlManagerCtrl.CameraManager.CameraMove(ToCamPos, flo1, 0.5f);
        StartCoroutine(camBack());
    }

    /// <summary>
    /// Unlike MoveLerpTo, this leaves camera control off until OnExit.
    /// </summary>
    public void MoveLerpToMiddle()
    {
        if (WxlManagerCtrl.ModelManager != null)
            WxlManagerCtrl.ModelManager.ModelMoveResh();
        WxlManagerCtrl.CameraManager.CameraMove(ToCamPosMiddle, flo2, 0.5f);
        StartCoroutine(occerXian());
        WxlManagerCtrl.CameraManager.SetCanDo(false);
    }

    IEnumerator occerXian()
    {
        // The 1 s wait outlasts the 0.5 s camera move, so xianLan appears after the camera
        // settles.
        yield return new WaitForSeconds(1f);
        openXian();
    }
    #endregion
    #endregion

    #region 专属组件
    public GameObject xianLan;
    public GameObject GongnengFrame;
    public GameObject CamerAdd;
    public Button StartDataBtn;

    private void iniBtn()
    {
        StartDataBtn.onClick.AddListener(StartData);
    }



    private void OnExitJiaoHu()
    {
        xianLan.SetActive(false);
        GongnengFrame.SetActive(false);
        CamerAdd.SetActive(false);
    }

    /// <summary>
    /// Shows the frame and CamerAdd but not xianLan, which appears only after StartData moves the
    /// camera.
    /// </summary>
    private void OnEnterStartJiaoHu()
    {
        opengongFrame();
        openCamerAdd();
    }

    private void openXian()
    {
        xianLan.SetActive(true);
    }
    private void opengongFrame()
    {
        GongnengFrame.SetActive(true);
    }
    private void openCamerAdd()
    {
        CamerAdd.SetActive(true);
    }

    private void StartData()
    {
        MoveLerpToMiddle();
    }
    #endregion

    #region Define

    /// <summary>
    /// This is the state object that ChangeState("CeLiang") enters and leaves.
    /// </summary>
    private class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init() { }

        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            ar_wulishiyan_shiboqi.Instance.OnEnter();
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            ar_wulishiyan_shiboqi.Instance.OnExit();
        }
    }

    #endregion


}
