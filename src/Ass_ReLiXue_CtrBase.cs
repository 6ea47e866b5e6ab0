/*
 * Base controller for a demonstration scene with four mode buttons, a back button, a light switch,
 * background audio, particle effects and an animated second camera. Start registers the listeners,
 * sets the shared static State to TheEmpty and calls ini, which caches the Animator, AudioSource
 * and particle systems and adds a second set of listeners. Each mode button runs CloseAllWindow,
 * which resets windows, cameras, audio, particles and culling masks. It then opens its own window
 * and calls a virtual hook that subclasses can override, as they can InitScene and
 * SetCameraIniPos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Ass_ReLiXue_CtrBase : BaseFingerHelper
{
    /// <summary>
    /// Starts true, so the first click of m_CloseLightBtn switches to the m_Close sprite, shows
    /// m_Bg[1] and hides m_Bg[0].
    /// </summary>
    private bool m_IsCloseLight = true;
    public enum State
    {
        TheEmpty, YanShi, GaiNian, FenXi, YingYong, Ani
    };
    /// <summary>
    /// Static, so every instance and any script calling GetState shares one value.
    /// </summary>
    private static State m_State;
    public static State GetState()
    {
        return m_State;
    }
    public static void SetState(State n_State)
    {
        m_State = n_State;
    }
    public GameObject m_CameraFinger;//相机的手作为父物体
    public Camera m_MainCamera;//主相机
    public Button m_CloseLightBtn;
    public Sprite m_Open, m_Close;//两个图片资源（开关灯）
    public GameObject[] m_Bg;
    public GameObject m_3DUIParent;
    public Button[] m_4Btn;
    public GameObject[] m_Window;
    public Button m_Back;
    public AudioSource bgSounds;
    public GameObject YanShiUI;
    public Button mbtn_yanshi1;
    public GameObject mbtn1Open;
    public GameObject mbtn1Close;
    int indexBtn1;
    public Button mbtn_yanshi2;
    public GameObject ParticalParent;
    public ParticleSystem San;
    public ParticleSystem Xi;
    public GameObject WORD;
    public GameObject ReLiXue;
    public float delayTime1 = 2;
    public float delayTime2 = 5;
    public float delayTime3 = 8;
    public iTween.EaseType type;
    ParticleSystem[] pars;
    AudioSource MyAudio;
    public AudioClip[] CLip1;
    Animator mainAni;
    public GameObject MoveCam;
    public AudioClip[] myclip;
    public float t;
    public ParticleSystem[] pars2;
    public int laymaskOne;
    public int laymaskTwo;
    /// <summary>
    /// 灯光开关
    /// </summary>
    private void CloseLight()//写的开关灯
    {
        m_CloseLightBtn.onClick.AddListener(() =>
        {
            m_IsCloseLight = !m_IsCloseLight;
            if (m_IsCloseLight)
            {
                m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Open;
            }
            else
            {
                m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Close;
            }
            m_Bg[0].SetActive(m_IsCloseLight);
            m_Bg[1].SetActive(!m_IsCloseLight);
        });
    }

    private void Btn3DDo()
    {
        // Button 0 also gets a listener from ch2, added later in Start through ini, so a click
        // runs this one first and then stateOne, CamTeXiao, the YanShiUI panel and clip 0.
        m_4Btn[0].onClick.AddListener(() =>
        {
            SetState(State.Ani);
            CloseAllWindow();//3d界面消失
            Set3DUIShow(false);
            YanShiDo();
        });
        m_4Btn[1].onClick.AddListener(() =>
        {
            SetState(State.GaiNian);
            CloseAllWindow();
            m_Window[0].SetActive(true);
            Set3DUIShow(false);
            GaiNianDo();
        });
        m_4Btn[2].onClick.AddListener(() =>
        {
            SetState(State.FenXi);
            CloseAllWindow();
            m_Window[1].SetActive(true);
            Set3DUIShow(false);
            FenXiDo();
        });
        m_4Btn[3].onClick.AddListener(() =>
        {
            SetState(State.YingYong);
            CloseAllWindow();
            m_Window[2].SetActive(true);
            Set3DUIShow(false);
            YingYongDo();
        });
    }

    public virtual void YanShiDo()//演示
    {
        Debug.Log("演示操作成功");
    }
    public virtual void GaiNianDo()//概念
    {
        Debug.Log("概念操作成功");
        LookObjHelper.SetCanDo(false);
    }
    public virtual void FenXiDo()
    {
        Debug.Log("分析操作成功");
        LookObjHelper.SetCanDo(false);
    }
    public virtual void YingYongDo()
    {
        Debug.Log("应用操作成功");
        LookObjHelper.SetCanDo(false);
    }
    private void CloseAllWindow()
    {
        // Needs at least three windows; the camera, audio, particle and mask resets run on every
        // mode switch and on Back.
        for (int i = 0; i < 3; i++)
        {
            m_Window[i].SetActive(false);

        }
        MoveCam.SetActive(false);
        m_MainCamera.enabled = true;
        LookObjHelper.SetCanDo(true);
        LookObjHelper.SetGuiWei(182, 24, 52);
        PauseAudio();
        stateNone();
        CamBack();
    }
    private void BackDo()
    {
        m_Back.onClick.AddListener(() =>
        {
            CloseAllWindow();//界面消失
            Set3DUIShow(true);//3d界面显示
            // CloseAllWindow calls stateNone, not SetState, so m_State still holds the mode that
            // was open. An open mode leads to InitScene, which resets the state to TheEmpty; an
            // already empty state calls ResetSceneButton.Close instead.
            if (m_State != State.TheEmpty)
            {
                InitScene();
            }
            else
            {
                ResetSceneButton.Close();
            }
        });
    }

    private void Set3DUIShow(bool n_Do)
    {
        m_3DUIParent.SetActive(n_Do);
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    public virtual void InitScene()
    {
        Debug.Log("进入初始化界面");
        SetState(State.TheEmpty);
    }

    /// <summary>
    /// 设定相机初始距离位置
    /// </summary>
    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)
    {
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0);
        // Passes Y before X, so the SetGuiWei(182, 24, 52) used elsewhere matches
        // SetCameraIniPos(24, 182, 52), with n_Z as the field of view.
        LookObjHelper.SetGuiWei(n_Y, n_X, n_Z);//描点
    }

    void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");
        AutoRotationHelper.Left();

    }

    void Start()
    {
        LookObjHelper.SetCanDo(true);//为true的时候   才可以看3d对象
        LookObjHelper.SetGuiWei(182, 24, 52);//描点

        CloseLight();//开关灯
        Btn3DDo();//3d按键
        BackDo();
        SetState(State.TheEmpty);
        ini();

    }


    private void OnEnable()
    {
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }




    void Update()
    {
        // Restarts the background clip on Menu, Escape or Home, as OnEnable does when the object
        // becomes active.
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape)
            || Input.GetKeyDown(KeyCode.Home))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }








    void ini()
    {
        BtnMainAdd();
        mainAni = GetComponent<Animator>();
        // Fetched before stateNone deactivates ParticalParent, because GetComponentsInChildren
        // skips inactive objects by default; TeXiaoOpenClose and TeXiaoPause index the first four
        // entries.
        pars = ParticalParent.GetComponentsInChildren<ParticleSystem>();
        MyAudio = GetComponent<AudioSource>();
        stateNone();
        par2();

    }
    void BtnMainAdd()
    {
        ch2();
    }
    public void btnYaJi()
    {
        // Which of mbtn1Open and mbtn1Close is active picks the stage. Open plays Yaji2 with the
        // effect children hidden, clip 1 and the laymaskTwo mask; Close plays Yaji1 with them
        // shown, clip 2 and laymaskOne. If neither is active, nothing happens.
        if (mbtn1Open.activeInHierarchy)
        {
            mbtn1Open.SetActive(false);
            mbtn1Close.SetActive(true);
            PlayANi(2);
            stateOne();
            PlayAudio(1);
            CamTeXiao();

        }

        else if (mbtn1Close.activeInHierarchy)
        {
            mbtn1Open.SetActive(true);
            mbtn1Close.SetActive(false);
            statetwo();
            PlayANi(1);
            PlayAudio(2);
            CamBack();


        }

    }
    private void PlayAudio(int i)
    {
        // Skips when no AudioSource was found or the slot is empty; i must still be inside CLip1.
        if (MyAudio && CLip1[i] != null)
        {
            MyAudio.clip = CLip1[i];
            MyAudio.Play();
        }
    }
    void stateYOpenJOpen()
    {
        PlayAudio(0);
        WORD.SetActive(false);
        ParticalParent.SetActive(true);
        San.Play();
        Xi.Play();

    }

    void stateOne()
    {
        WORD.SetActive(false);
        ParticalParent.SetActive(true);
        San.Play();
        Xi.Play();
        TeXiaoOpenClose(false);
    }
    void statetwo()
    {
        WORD.SetActive(false);
        ParticalParent.SetActive(true);
        San.Play();
        Xi.Play();
        TeXiaoOpenClose(true);
    }
    void stateThree()
    {
        WORD.SetActive(false);
        ParticalParent.SetActive(true);
        San.Play();
        Xi.Play();
        TeXiaoOpenClose(true);
        // TeXiaoPause zeroes the first four start delays and after t seconds pauses those systems,
        // freezing the effect.
        StartCoroutine(TeXiaoPause(t));
    }
    IEnumerator TeXiaoPause(float ia)
    {
        for (int i = 0; i < 4; i++)
        {
            pars[i].startDelay = 0;
        }
        yield return new WaitForSeconds(ia);
        for (int i = 0; i < 4; i++)
        {
            pars[i].Pause();
        }

    }

    void TeXiaoOpenClose(bool bl)
    {

        for (int i = 0; i < 4; i++)
        {
            pars[i].gameObject.SetActive(bl);
            pars[i].Play();
        }

        // Staggers the effects, by default at 2, 5 and 8 seconds; pars[0] keeps its own delay.
        pars[1].startDelay = delayTime1;
        pars[2].startDelay = delayTime2;
        pars[3].startDelay = delayTime3;
    }


    void stateNone()
    {
        WORD.SetActive(false);
        ParticalParent.SetActive(false);
        San.Pause();
        Xi.Pause();

    }

    public void PlayANi(int i)
    {
        MoveCam.SetActive(true);
        SetState(State.YanShi);
        // Rendering moves to MoveCam while the animator plays a state named Yaji plus i, so
        // PlayANi(2) plays Yaji2; AniPause and CloseAllWindow switch back.
        m_MainCamera.enabled = false;
        mainAni.Play("Yaji" + i);
    }
    void PauseAudio()
    {
        MyAudio.Pause();
    }

    public void ChuXiankaiGuan()
    {
        YanShiUI.SetActive(true);
    }

    public void CamBack()
    {

        // laymaskOne and laymaskTwo are culling mask bit fields set on both cameras, so the view
        // matches whichever camera is enabled.
        m_MainCamera.cullingMask = laymaskOne;

        MoveCam.GetComponent<Camera>().cullingMask = laymaskOne;
    }
    public void CamTeXiao()
    {
        m_MainCamera.cullingMask = laymaskTwo;

        MoveCam.GetComponent<Camera>().cullingMask = laymaskTwo;

    }

    void ch2()
    {
        Xi.Play();


        m_4Btn[0].onClick.AddListener(() =>
        {
            stateOne();
            CamTeXiao();
            ChuXiankaiGuan();
            PlayAudio(0);
        });
        // Runs after BackDo's listener and hides the demo switch panel that button 0 showed.
        m_Back.onClick.AddListener(() =>
        {
            YanShiUI.SetActive(false);
        });
    }
    private void par2()
    {
        // Each system plays for one second and then pauses, leaving it frozen at that frame.
        for (int i = 0; i < pars2.Length; i++)
        {
            pars2[i].Play();
            StartCoroutine(pause(pars2[i]));
        }
    }

    IEnumerator pause(ParticleSystem par2)
    {
        yield return new WaitForSeconds(1);
        par2.Pause();
    }

    public void AniPause()
    {
        MoveCam.SetActive(false);

        m_MainCamera.enabled = true;

        LookObjHelper.CameraHoming();
    }
}
