/*
 * Runs the scene's main menu. Four 3D buttons set a shared static State and open either the demo
 * or one of three info windows. A back button returns to the menu, and a light button swaps two
 * backgrounds. Start registers every listener once. Each menu button first runs CloseAllWindow,
 * which resets the spot images, the slider needle, the camera homing values held by
 * LookObjHelper_DianZiYanShe and the finger control, and then calls that state's virtual handler.
 * In the demo, a coroutine turns on CanSprite after six seconds, and Update then calls
 * myModel.ChangeSpite at an interval taken from mySlider.TeXiao.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Ass_DianZiYanShe_CtrBase : BaseFingerHelper_DianZiYanShe
{
    public GameObject m_CameraFinger;   //视距回弹对象
    public Camera m_MainCamera;         //交互的相机

    #region UI组件
    public Button m_CloseLightBtn;      //开关按钮
    public Sprite m_Open;               //开
    public Sprite m_Close;              //关

    public GameObject[] m_Bg;           //背景数组

    public GameObject m_3DUIParent;     //四开关
    public Button[] m_4Btn;             //四个按钮

    public GameObject[] m_Window;       //3个窗口
    public Button m_Back;               //返回按钮
    #endregion

    #region 演示模块
    public GameObject YanShiUI;
    public Button mbtn_yanshi1;          //1、2按钮
    public Button mbtn_yanshi2;
    public ParticleSystem btn1;
    public ParticleSystem btn2;
    public ParticleSystem btn3;          //3个粒子
    public GameObject ParParent;         //粒子父节点

    //模块
    public Ass_DianZiYanShe_ParticleCollider myCollider;
    public Ass_DianZiYanShe_NewCtrModel myModel;
    public GameObject[] Obj1Add;

    //模块使用
    public bool CanSprite;
    public float Rate;
    public Ass_DianZiYanShe_SliderCtr mySlider;
    private float timer;

    #endregion

    #region 标题

    public GameObject title;

    #endregion

    //switch核心状态机
    public enum State
    {
        TheEmpty,
        YanShi,
        GaiNian,
        FenXi,
        YingYong
    }
    /// <summary>
    /// Static, so every instance and every caller of GetState/SetState share one value, and it
    /// keeps that value until SetState changes it.
    /// </summary>
    private static State m_State = State.TheEmpty;          //状态机

    #region 对外API
    /// <summary>
    /// 获取状态机
    /// </summary>
    /// <returns></returns>
    public static State GetState()
    {
        return m_State;
    }

    /// <summary>
    /// 设置状态机
    /// </summary>
    public static void SetState(State n_State)
    {
        m_State = n_State;
    }

    /// <summary>
    /// Starts true, which goes with the m_Open sprite and m_Bg[0] being shown; each click flips it.
    /// </summary>
    private bool m_IsCloseLight = true;         //控制开关

    #endregion

    #region 关灯模块


    private void CloseLight()
    {
        // The listener flips the flag first and then picks the sprite and background from the new
        // value. From the initial true, the first click shows m_Close and m_Bg[1]. m_Bg needs at
        // least two entries.
        m_CloseLightBtn.onClick.AddListener(() =>
        {
            m_IsCloseLight = !m_IsCloseLight;

            if (m_IsCloseLight)
            {
                //开灯
                m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Open;
            }
            else
            {
                //关灯
                m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Close;
            }

            m_Bg[0].SetActive(m_IsCloseLight);
            m_Bg[1].SetActive(!m_IsCloseLight);
        });
    }
    #endregion

    #region 3D按钮
    /// <summary>
    /// 3D按钮控制
    /// </summary>
    private void Btn3DDo()
    {
        // Button 0 opens the demo and no window; buttons 1 to 3 open m_Window[0] to m_Window[2].
        m_4Btn[0].onClick.AddListener(() =>
        {
            SetState(State.YanShi);
            // CloseAllWindow hides all three windows, so it has to run before the new window is
            // activated; in the other order the window just opened would be hidden again.
            CloseAllWindow();
            Set3DUIShow(false);
            // BtnMainAdd adds a second listener to m_4Btn[0] later in Start, so it runs after this
            // one, and its SetBottomDo(false) replaces the SetBottomDo(true) set in
            // CloseAllWindow.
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

    #region 当前状态执行的序列
    /// <summary>
    /// 演示操作
    /// </summary>
    public virtual void YanShiDo()
    {
        Debug.Log("演示操作成功");
        // Unlike the other three handlers, the demo neither resets myModel's spots nor turns
        // finger control off.
        if (myCollider)
        {
            myCollider.GuangBanGuiWei();
        }
        ParPlay();

        if (myModel)
        {
            // The spots start only after six seconds; StopAllCoroutines in CloseAllWindow cancels
            // this if the user leaves sooner.
            StartCoroutine(Settrue());
        }


        title.SetActive(false);
    }

    /// <summary>
    /// 概念操作
    /// </summary>
    public virtual void GaiNianDo()
    {
        Debug.Log("概念操作成功");
        if (myCollider)
        {
            myCollider.GuangBanGuiWei();
        }

        if (myModel)
        {
            myModel.GuangBanGuiWei();
        }

        // Finger rotation and zoom stay off while an info window is open; CloseAllWindow turns
        // them back on.
        LookObjHelper_DianZiYanShe.SetCanDo(false);

        title.SetActive(false);
    }

    /// <summary>
    /// 分析操作
    /// </summary>
    public virtual void FenXiDo()
    {
        Debug.Log("分析操作成功");

        if (myCollider)
        {
            myCollider.GuangBanGuiWei();
        }

        if (myModel)
        {
            myModel.GuangBanGuiWei();
        }

        LookObjHelper_DianZiYanShe.SetCanDo(false);

        title.SetActive(false);
    }

    /// <summary>
    /// 应用操作
    /// </summary>
    public virtual void YingYongDo()
    {
        Debug.Log("应用操作成功");

        if (myCollider)
        {
            myCollider.GuangBanGuiWei();
        }

        if (myModel)
        {
            myModel.GuangBanGuiWei();
        }

        LookObjHelper_DianZiYanShe.SetCanDo(false);

        title.SetActive(false);
    }
    #endregion

    #region 关闭所有界面
    /// <summary>
    /// 关闭所有界面
    /// </summary>
    private void CloseAllWindow()
    {
        // Expects m_Window to hold at least three windows.
        for (int i = 0; i < 3; i++)//隐藏信息窗口
        {
            m_Window[i].SetActive(false);
        }

        if (myCollider)
        {
            myCollider.GuangBanGuiWei();
        }

        if (myModel)
        {
            // Clearing CanSprite stops the spot loop in Update, and StopAllCoroutines cancels a
            // pending Settrue that would otherwise set it true again.
            CanSprite = false;
            StopAllCoroutines();            
        }

        if (mySlider)
        {
            mySlider.ZhiZhenClear();
        }


        LookObjHelper_DianZiYanShe.SetBottomDo(true);
        // Resets the view to pitch 20, yaw 200 and field of view 50.
        SetCameraIniPos(20, 200, 50);

        LookObjHelper_DianZiYanShe.SetCanDo(true);

        //title出现
        title.SetActive(true);

    }
    #endregion


    #endregion 

    #region 返回按钮
    /// <summary>
    /// 返回按钮
    /// </summary>
    private void BackDo()
    {
        m_Back.onClick.AddListener(() =>
        {
            //UI状态执行
            CloseAllWindow();

            //控制UI
            Set3DUIShow(true);
            //场景执行
            if (m_State != State.TheEmpty)//不是一开始的状态
            {
                // Virtual; the base version only clears the state, and derived classes can add
                // their own scene reset.
                InitScene();
            }
            else
            {
                //关
                ResetSceneButton.Close();
            }

        });
    }
    #endregion

    #region 3D跟随UI
    /// <summary>
    /// 3DUI控制
    /// </summary>
    /// <param name="n_Do"></param>
    private void Set3DUIShow(bool n_Do)
    {
        m_3DUIParent.SetActive(n_Do);
    }
    #endregion

    #region 场景初始化
    /// <summary>
    /// 场景初始化
    /// </summary>
    public virtual void InitScene()
    {
        Debug.Log("进入初始化界面");
        SetState(State.TheEmpty);
    }
    #endregion

    #region 视距设置
    /// <summary>
    /// 设置相机位置
    /// </summary>
    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)
    {
        // n_Z is used as the field of view, not as a distance.
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0f);

        //手指控制器设置初始值
        LookObjHelper_DianZiYanShe.SetGuiWei(n_Y, n_X, n_Z);
    }
    #endregion 

    #region 初始化
    private void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");
        //开启自动旋转
        AutoRotationHelper.Left();
    }

    private void Start()
    {
        //关灯按钮
        CloseLight();

        //3按钮
        Btn3DDo();

        //返回按钮
        BackDo();

        //演示部分
        BtnMainAdd();

        //初始化
        SetState(State.TheEmpty);
        // Runs after all listeners are registered and hides the particle parent and every Obj1Add
        // object until the demo opens.
        ini();
    }

    private void ini()
    {
        ParParent.SetActive(false);
        SetActive(false);
    }
    #endregion

    #region 演示模块
    private void Update()
    {
        if (CanSprite)
        {
            timer += Time.deltaTime;
            // Rate is replaced every frame with the slider's current interval. For example, with
            // SpriteRate 0.02 and IValue 30, Rate becomes 0.01, and a spot moves about every 0.01
            // s.
            Rate = mySlider.TeXiao(Rate);
            // mySlider must be assigned whenever CanSprite can become true.
            if (timer > Rate)
            {
                ChangeSpite();
                timer = 0;
            }
        }
    }

    IEnumerator Settrue()
    {
        yield return new WaitForSeconds(6);
        CanSprite = true;
    }

    private void ChangeSpite()
    {
        myModel.ChangeSpite();
    }

    private void BtnMainAdd()
    {
        m_4Btn[0].onClick.AddListener(() =>
        {
            YanShiUI.SetActive(true);
            SetActive(true);         
            LookObjHelper_DianZiYanShe.SetBottomDo(false);
        });

        // Registered after the listener in BackDo, so it runs after CloseAllWindow and then hides
        // the demo UI and Obj1Add.
        m_Back.onClick.AddListener(() => 
        {
            YanShiUI.SetActive(false);
            SetActive(false);
        });

        //片按钮
        mbtn_yanshi1.onClick.AddListener(() => 
        {
            print("点击了btn1按钮");
        });

        mbtn_yanshi2.onClick.AddListener(() => 
        {
            print("点击了btn2按钮");
        });

        btn1.Play();
        btn2.Play();
        btn3.Play();

    }

    private void ParPlay()
    {
        ParParent.SetActive(true);
        btn1.Play();
        btn2.Play();
        btn3.Play();
    }

    /// <summary>
    /// A private helper that sets every object in Obj1Add to bl; it is separate from
    /// GameObject.SetActive.
    /// </summary>
    private void SetActive(bool bl)
    {
        if (Obj1Add.Length > 0)
        {
            for (int i = 0; i < Obj1Add.Length; i++)
            {
                Obj1Add[i].SetActive(bl);
            }
        }
    }
    #endregion
}
