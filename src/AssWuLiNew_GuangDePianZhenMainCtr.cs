/*
 * Runs a light-polarization lesson scene through the Animator on this object. Start wires the
 * buttons: four section buttons leave the 3D menu, show one FourModel entry and play a clip.
 * Inside the demo section, three light-type buttons set the slider's LineCharacter, tint the light
 * spot, show one of threeLine and replay the demo clip. Close buttons return to the menu by hiding
 * models, sounds and texts and by resetting both animators. Swiping and camera homing go through
 * static calls on AssWuLiNew_LookObjHelper, so swipe is off while a section plays and back on when
 * the menu returns.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

/// <summary>
/// <para>光的偏振光流程</para>
/// </summary>
public class AssWuLiNew_GuangDePianZhenMainCtr : MonoBehaviour {

    /// <summary>
    /// Section buttons; Init4KuaiBtn reads indices 0 to 3, and the null check there does not guard
    /// the length, so four entries are needed.
    /// </summary>
    public Button[] m_4KuaiBtn;
    //线偏振光偏振光自然光的 父物体
    public GameObject ThreeBtnParent;
    /// <summary>
    /// Its myChar is set by the light-type buttons and by StartFenXI to pick the light type the
    /// slider acts on.
    /// </summary>
    public AssWuLiNew_XuanZhuanKongZhi mySlider;
    /// <summary>
    /// Index 0 selects line-polarized light, 1 partially polarized, 2 natural light, matching the
    /// title texts set in Initm_3Btn.
    /// </summary>
    public Button[] m_3Btn;
    /// <summary>
    /// Paired with m_3Btn by index; the handlers hide every line and then show only the chosen one.
    /// </summary>
    public GameObject[] threeLine;
    /// <summary>
    /// Light spot whose tint marks the light type: red for line-polarized, yellow for partial,
    /// white for natural.
    /// </summary>
    public Image GuangBan;
    /// <summary>
    /// Index 0 is the menu model; section buttons 1, 2 and 3 show indices 1, 4 and 3, and
    /// StartFenXI shows index 2, so at least five entries are needed.
    /// </summary>
    public GameObject[] FourModel;
    public Button[] m_CloseBtns;
    public GameObject m_CloseBtn;
    /// <summary>
    /// Fetched from this object in Awake; it plays the NiuDunHuan clips and is toggled on and off
    /// between sections.
    /// </summary>
    private Animator m_MainAniCtr;
    public Animator m_StartAniCtr;
    public GameObject ui3dshow;
    public GameObject moveCam;
    public GameObject CtrParent;
    /// <summary>
    /// Collected once in Awake from CtrParent's children, then hidden by ini and by every
    /// Common3DBtn call.
    /// </summary>
    private AssWuLiNew_CameraCtrGai[] AllCtrs;
    public GameObject camXianshi1;
    public GameObject camXianshi2;
    public GameObject SingleMask2;
    public GameObject XuanZhuangLongZhi;
    public GameObject maskbg;
    private static bool m_OpenCtrl;
    /// <summary>
    /// modelone is normally shown and modeltwo hidden; section button 2 swaps them and close
    /// buttons 2 and 4 swap them back.
    /// </summary>
    public GameObject[] modelone;
    public GameObject[] modeltwo;
    public GameObject FenXi;
    public GameObject Title3;
    public Text titleyanshi;
    public GameObject OPEN;
    public AudioSource bgSounds;
    public GameObject[] sounds;//左0不偏振1偏振2自然光3平行4垂直
    /// <summary>
    /// Seconds the main animator stays frozen when animationPauseOne or animationPauseTwo runs.
    /// </summary>
    public float time1=0;
    public float time2=0;

    private void Awake()
    {
        // Awake runs before Start, so the Animator and controller list exist when ini wires the
        // buttons that use them.
        m_MainAniCtr = GetComponent<Animator>();
        AllCtrs = CtrParent.GetComponentsInChildren<AssWuLiNew_CameraCtrGai>();
    }
    private void Start()
    {
        ini();
    }
    private void OnEnable()
    {
        // Runs on every activation, so reopening the scene object starts the background music
        // again.
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }
    void Update()
    {
        // AudioSource.Play restarts the clip, so each of these keys replays the background music
        // from its beginning.
        if(Input.GetKeyDown(KeyCode.Menu)||Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.Home))
        {
            if(bgSounds && bgSounds.clip!=null)
            {
                bgSounds.Play();
            }
        }
    }
    /// <summary>
    /// 开启提示动画
    /// </summary>
    public void PlayAni()
    {
        m_MainAniCtr.Play("NiuDunHuan_YanShi");
    }
    /// <summary>
    /// Resets the camera animators first, then wires all three button groups, then enables swiping
    /// and hides the camera controllers.
    /// </summary>
    private void ini()
    {
        InitCameraAniamtor();
        Init4KuaiBtn();
        Initm_3Btn();
        InitCloseBtns();

        AssWuLiNew_LookObjHelper.SetCanDo(true);
        // Passed a delay argument of 1, it replaces the home values LookObjHelper captured in its
        // own Start with yaw 140, pitch 20 and field of view 20.
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, new System.Action(() => {
            AssWuLiNew_LookObjHelper.SetGuiWei(140, 20, 20);
        })));
        if (AllCtrs != null)
        {
            for (int i = 0; i < AllCtrs.Length; i++)
            {
                AllCtrs[i].gameObject.SetActive(false);
            }
        }
    }
    public void SetFenXianimator()
    {
        FenXi.SetActive(true);
    }
    /// <summary>
    /// Switches from the main animator to the start animator: shows the light spot, displays and
    /// masks, and hides moveCam and the menu model.
    /// </summary>
    public void StartAni()
    {
        GuangBan.gameObject.SetActive(true);
        camXianshi1.SetActive(true);
        camXianshi2.SetActive(true);
        SingleMask2.SetActive(true);
        XuanZhuangLongZhi.SetActive(true);
        maskbg.SetActive(true);
        m_MainAniCtr.enabled = false;
        m_StartAniCtr.gameObject.SetActive(true);
        moveCam.SetActive(false);
        FourModel[0].SetActive(false);
    }
    /// <summary>
    /// Opens the analysis view with natural light preselected on the slider.
    /// </summary>
    public void StartFenXI()
    {
        FourModel[2].gameObject.SetActive(true);
        mySlider.myChar = LineCharacter.ZiRanGuang;
        FenXi.SetActive(true);
    }
    private void Initm_3Btn()
    {
        if (m_3Btn != null)
        {
            m_3Btn[0].onClick.AddListener(() =>
            {
                titleyanshi.text = "线偏振光的透射光光强变化且有消光现象";
                m_MainAniCtr.enabled = true;
                mySlider.myChar = LineCharacter.XianPianZhenGuang;
                // Logs the color left by the previous choice, because the new color is assigned
                // only after this line.
                print("点击了线偏振光颜色是" + GuangBan.color);
                // Rebind returns the animator to its default state, so the following Play starts
                // the demo clip from its beginning even if it was already running.
                m_MainAniCtr.Rebind();
                AssWuLiNew_LookObjHelper.SetCanDo(false);
                m_MainAniCtr.Play("NiuDunHuan_YanShi");
                
                // Hiding every line first keeps exactly one line visible after the next step.
                CloseOrOpenNo(threeLine, false);

                threeLine[0].SetActive(true);
                GuangBan.color = new Color(1, 0, 0, 1);
                GuangBan.gameObject.SetActive(true);
                
            });

            m_3Btn[1].onClick.AddListener(() =>
            {
                titleyanshi.text = "部分偏振光的透射光光强变化但无消光现象";
                m_MainAniCtr.enabled = true;
                mySlider.myChar = LineCharacter.PianZhenGuang;
                print("点击了偏振光颜色是" + GuangBan.color);
                m_MainAniCtr.Rebind();
                AssWuLiNew_LookObjHelper.SetCanDo(false);
                m_MainAniCtr.Play("NiuDunHuan_YanShi");
                print("NiuDunHuan_YanShi");
         
                CloseOrOpenNo(threeLine, false);

                threeLine[1].SetActive(true);
                GuangBan.color = new Color(1, 1, 0, 1);
                GuangBan.gameObject.SetActive(true);
                

            });
            m_3Btn[2].onClick.AddListener(() =>
            {
                titleyanshi.text = "自然光的透射光光强无变化";
                m_MainAniCtr.enabled = true;
                mySlider.myChar = LineCharacter.ZiRanGuang;
                print("点击了自然光颜色是" + GuangBan.color);
                m_MainAniCtr.Rebind();
                AssWuLiNew_LookObjHelper.SetCanDo(false);
                m_MainAniCtr.Play("NiuDunHuan_YanShi");
                print("NiuDunHuan_YanShi");
              
                CloseOrOpenNo(threeLine, false);

                threeLine[2].SetActive(true);
                GuangBan.color = new Color(1, 1, 1, 1);
                GuangBan.gameObject.SetActive(true);
               
            });
        }
    }
    public void OPENCLOSE()
    {
        OPEN.SetActive(false);
    }
    /// <summary>
    /// Puts both animators into a stopped, rebound state, hides moveCam and asks the helper to
    /// bring the camera home.
    /// </summary>
    private void InitCameraAniamtor()
    {
        m_StartAniCtr.gameObject.SetActive(true);

        moveCam.SetActive(false);

        m_StartAniCtr.enabled = false;
        m_MainAniCtr.enabled = false;
        m_StartAniCtr.Rebind();
        // Repeats the disable through a coroutine with delay argument 0, then sets the homing flag
        // that LookObjHelper's next Update applies.
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0, new System.Action(() =>
        {
            Debug.Log("关闭摄像机动画控件");
            m_StartAniCtr.enabled = false;
            m_MainAniCtr.enabled = false;
            AssWuLiNew_LookObjHelper.CameraHoming();
        })));
    }
    /// <summary>
    /// Back-to-start reset: hides OPEN, every sound and every line, stops the main animator,
    /// re-enables swiping and homes the camera.
    /// </summary>
    public void IniCloseBtn_01()
    {
        OPENCLOSE();
        for (int i=0;i< sounds.Length;i++)
        {
            sounds[i].SetActive(false);
        }
        m_MainAniCtr.enabled = false;
        
        print("点击了返回按钮");
        
        // threeLine must have no null entries, because CloseOrOpenNo touches every element.
        CloseOrOpenNo(threeLine, false);

        moveCam.SetActive(false);

        m_StartAniCtr.gameObject.SetActive(true);

        AssWuLiNew_LookObjHelper.SetCanDo(true);
        AssWuLiNew_LookObjHelper.CameraHoming();
        // Shows the close button's parent; the menu uses this container as its visible return
        // control.
        m_CloseBtn.transform.parent.gameObject.SetActive(true);
        FourModel[0].SetActive(false);
        OpenUI3Dshow();
        for (int i = 0; i < threeLine.Length; i++)
        {
            threeLine[i].SetActive(false);
        }
    }
    /// <summary>
    /// Calls IniCloseBtn_01 and then undoes part of it: ui3dshow and the close container are hidden
    /// and the menu model is shown. Reordering these calls would leave the 3D menu visible.
    /// </summary>
    public void iniCloseStartWindows()
    {
        CloseSomeThing();

        IniCloseBtn_01();
        ui3dshow.SetActive(false);
        m_CloseBtn.transform.parent.gameObject.SetActive(false);
        
        FourModel[0].SetActive(true);
    }
    public void OpenUI3Dshow()
    {
        ui3dshow.SetActive(true);
    }

    /// <summary>
    /// Freezes the main animator by setting speed 0 for t seconds and then restores speed 1. Each
    /// call restores the speed when its own wait ends, even if another pause is still running.
    /// </summary>
    IEnumerator stop(float t)
    {
            m_MainAniCtr.speed = 0;
            yield return new WaitForSeconds(t);
            m_MainAniCtr.speed = 1;
    }
    public void animationPauseOne()
    {
        StartCoroutine(stop(time1));
    }
    public void animationPauseTwo()
    {
        StartCoroutine(stop(time2));
    }
    /// <summary>
    /// Uses index 3, so sounds must have at least four entries.
    /// </summary>
    public void PlaySounds()
    {
        sounds[3].SetActive(true);
    }
    /// <summary>
    /// Every handler calls Common3DBtn, hides ui3dshow and the close container, and shows one
    /// FourModel entry for its section.
    /// </summary>
    private void Init4KuaiBtn()
    {
        if (m_4KuaiBtn != null)
        {

            m_4KuaiBtn[0].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                // Section 0 shows the menu model and the three light-type buttons instead of
                // playing a clip.
                GuangBan.gameObject.SetActive(false);
                FourModel[0].gameObject.SetActive(true);
                ThreeBtnParent.gameObject.SetActive(true);
                Common3DBtn();
                m_CloseBtn.transform.parent.gameObject.SetActive(false);

                m_StartAniCtr.enabled = false;
                ui3dshow.SetActive(false);
                Debug.Log("saw");
            });

            m_4KuaiBtn[1].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                Common3DBtn();
                ui3dshow.SetActive(false);
                FourModel[0].gameObject.SetActive(false);

                m_MainAniCtr.Play("NiuDunHuan_GaiNian");
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                FourModel[1].SetActive(true);
                m_StartAniCtr.enabled = true;
            });

            m_4KuaiBtn[2].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                
                m_MainAniCtr.enabled = true;
                threeLine[0].gameObject.SetActive(true);
                Common3DBtn();
                ui3dshow.SetActive(false);
                // Rebinds so the analysis clip restarts from its first frame after being enabled
                // on the line above.
                m_MainAniCtr.Rebind();
                FourModel[0].gameObject.SetActive(false);
                m_MainAniCtr.Play("NiuDunHuan_fenxitwo");
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                FourModel[4].SetActive(true);
                m_StartAniCtr.enabled = true;
                Title3.gameObject.SetActive(true);
                // Switches from the first model set to the second for this section; close buttons
                // 2 and 4 reverse it.
                CloseOrOpen(modelone, false, 0);
                CloseOrOpen(modeltwo, true, 0);
                
            });

            m_4KuaiBtn[3].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                Common3DBtn();
                ui3dshow.SetActive(false);
                FourModel[0].gameObject.SetActive(false);

                m_MainAniCtr.Play("NiuDunHuan_YingYong");
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                FourModel[3].SetActive(true);
                m_StartAniCtr.enabled = true;
            });

        }

    }
    /// <summary>
    /// Close button 0 returns to the start state; buttons 1 to 4 each leave a section for the 3D
    /// menu. Indices 0 to 4 are read, so five buttons are needed.
    /// </summary>
    private void InitCloseBtns()
    {
        if (m_CloseBtns != null)
        {
            m_CloseBtns[0].onClick.AddListener(() =>
            {
                CloseMusic();
                IniCloseBtn_01();
            });
            m_CloseBtns[1].onClick.AddListener(() =>
            {
                Common3DBtn();
                ui3dshow.SetActive(true);

                // Comes after Common3DBtn, which turns swiping off; in the opposite order the menu
                // would stay without swipe control.
                AssWuLiNew_LookObjHelper.SetCanDo(true);
                CloseOrOpen(FourModel, false, 0);
                CloseMusic();
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                m_MainAniCtr.Play("NiuDunHuan_3DBtnShow");

                // Resets both animators and requests camera homing after the menu clip was
                // started.
                InitCameraAniamtor();
                CloseSomeThing();
                CloseMusic();
            });
            m_CloseBtns[2].onClick.AddListener(() =>
            {
                
                m_MainAniCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                ui3dshow.SetActive(true);
                AssWuLiNew_LookObjHelper.SetCanDo(true);
                FourModel[2].gameObject.SetActive(false);
                CloseOrOpen(FourModel, false, 0);

                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                InitCameraAniamtor();
                CloseMusic();
                // Restores the default model set that section button 2 swapped out.
                CloseOrOpen(modelone, true, 0);
                CloseOrOpen(modeltwo, false, 0);
                CloseSomeThing();
            });
            
            m_CloseBtns[3].onClick.AddListener(() =>
            {
                m_MainAniCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                AssWuLiNew_LookObjHelper.SetCanDo(true);
                ui3dshow.SetActive(true);
                FourModel[3].gameObject.SetActive(false);
                
                CloseOrOpen(FourModel, false, 0);
                CloseMusic();
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                InitCameraAniamtor();
                CloseSomeThing();
            });

            m_CloseBtns[4].onClick.AddListener(() =>
            {
                m_MainAniCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                ui3dshow.SetActive(true);
                AssWuLiNew_LookObjHelper.SetCanDo(true);
                FourModel[2].gameObject.SetActive(false);

                CloseOrOpen(FourModel, false, 0);
                m_CloseBtn.transform.parent.gameObject.SetActive(true);

                InitCameraAniamtor();
                CloseMusic();
                CloseOrOpen(modelone, true, 0);
                CloseOrOpen(modeltwo, false, 0);
                CloseSomeThing();
            });
        }
    }
    /// <summary>
    /// Deactivates every sound object; sounds must not contain nulls.
    /// </summary>
    private void CloseMusic()
    {
        for(int i = 0; i < sounds.Length; i++)
        {
            sounds[i].SetActive(false);
        }
    }
    /// <summary>
    /// Sets every element of objs active or inactive; the time argument does not affect the result.
    /// A null array throws on the Length check, and an empty array does nothing.
    /// </summary>
    private void CloseOrOpen(GameObject[] objs, bool bl, float time)
    {
        if (objs.Length > 0)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].gameObject.SetActive(bl);
                
            }
        }
    }
    /// <summary>
    /// Static switch: the helper's swipe input is enabled exactly when n_Is is false.
    /// </summary>
    public static void SetCanCtrl(bool n_Is)
    {
        m_OpenCtrl = n_Is;
        AssWuLiNew_LookObjHelper.SetCanDo(!n_Is);
    }
    /// <summary>
    /// 回复正常状态（ 摄像机参数瞬移）
    /// </summary>
    public void SetGuiWei()
    {
        // Only re-enables swiping; the camera is not moved by this call.
        AssWuLiNew_LookObjHelper.SetCanDo(true);
    }
    private void CloseOrOpenNo(GameObject[] objs, bool bl)
    {
        if (objs.Length > 0)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].gameObject.SetActive(bl);
                
            }
        }
    }

    /// <summary>
    /// Shared entry step for any section: hides the analysis title and view, blocks swiping and
    /// hides all camera controllers.
    /// </summary>
    private void Common3DBtn()
    {
        Title3.gameObject.SetActive(false);
        AssWuLiNew_LookObjHelper.SetCanDo(false);
        FenXi.SetActive(false);

        if (AllCtrs != null)
        {
            for (int i = 0; i < AllCtrs.Length; i++)
            {
                AllCtrs[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Clears the demo title, hides the analysis parts, the light spot and every line, so the next
    /// section starts blank.
    /// </summary>
    public void CloseSomeThing()
    {
        titleyanshi.text = string.Empty;
        Title3.gameObject.SetActive(false);
        FenXi.SetActive(false);
        GuangBan.gameObject.SetActive(false);
        for (int i = 0; i < threeLine.Length; i++)
        {
            threeLine[i].gameObject.SetActive(false);
        }
    }
    private static void ym()
    {
        AssWuLiNew_LookObjHelper.SetGuiWei(140, 20, 20);
    }
}
