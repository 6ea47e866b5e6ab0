/*
 * Drives the startup scene: it runs shared setup, shows a status text, and waits for a message
 * from the host app to mark the data as ready. It then loads the AR scene chosen by the scene
 * state. Half a second after starting, it also acts on a static send state set by other code. That
 * state either tells the host app to leave Unity or forwards a scanned name to Android. Most state
 * is static, so setters called before this scene starts are seen by Start, and OnDestroy clears
 * part of it for the next run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using WXLLibs;

public class ARScanInitScene : MonoBehaviour
{
    #region 变量
    /// <summary>
    /// Guards InitSystem; OnDestroy sets it back to false, so each new instance of this scene runs
    /// the setup again.
    /// </summary>
    static bool m_bInit = false;

    //资源是否加载完毕
    static bool m_bLoadEnd = false;

    /// <summary>
    /// Set true by the message handler once host data is parsed and consumed by IsEnterScne, so one
    /// request causes one scene load.
    /// </summary>
    static bool m_IsEnterScne = false;


    private float m_PassTime = 0;

    #region UI相关
    public Text m_ShowText;

    /// <summary>
    /// Text queued by OutShowText or Kong for the next ShowText; empty means the default entering
    /// text is shown.
    /// </summary>
    private static string m_Text = string.Empty;

    private static string m_ObjName = string.Empty;
    #endregion

    #region 数据相关
    public GameObject TestObj;
    public GameObject m_TestData;

    /// <summary>
    /// 退出选择
    /// </summary>
    public static int m_SendState = 0;

    #endregion
    #endregion

    #region 第一部分： 系统函数
    void Awake()
    {
        Debuger.Log("进入ARScanInitScene场景成功");
        Debuger.Log("路径为=" + PathManager.m_JsonCreatPath);
    }

    // Use this for initialization
    void Start()
    {

        Test();

        ShowText();

        // Clears any earlier request, so only a message received after this point triggers the
        // scene load.
        SetCanEnterScene(false);

        StartCoroutine(InitAndLoad());

        // Runs after 0.5 s. State 1 asks the host to leave Unity; 2 forwards the stored scanned
        // name, or leaves if there is none; any other value sends nothing. The state is reset to 0
        // afterwards, so it acts once.
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, ()=> {
                switch (m_SendState)
                {
                    //退出
                    case 1:
                        SendAndGetMessage.AnAndIosSendMessage("OutUnity");
                        break;

                  //信息发送
                    case 2:

                    if (m_ObjName!=string.Empty)
                    {
                        // Resolves to the private SendMessage below, which hides
                        // Component.SendMessage, so the name goes to the Android bridge whatever
                        // the platform.
                        SendMessage(m_ObjName);
                        Debuger.Log(string.Format("退出并且发送信息成功：{0}", m_ObjName));
                        m_ObjName = string.Empty;
                    }
                    else
                    {
                        SendAndGetMessage.AnAndIosSendMessage("OutUnity");}
                        break;
                }

                m_SendState = 0;
        }));

        NetManager.Instance.Resh();
    }

    // Update is called once per frame
    void Update()
    {
        IsEnterScne();

        TestManager.Instance.InputKey(() => { TestManager.Instance.InitUserData(); });
    }
    #endregion

    #region 第二部分： 自定义成员函数
    /// <summary>
    /// 设置图片的数据
    /// </summary>
    /// <param name="_ObjName"></param>
    public static void SetObjName(string _ObjName)
    {
        // Stored statically so the next Start of this scene can forward it when the send state is
        // 2; A and B are used only in the log line.
        m_ObjName = _ObjName;
        Debuger.Log(string.Format("读取图片信息成功：{0}", _ObjName));

        float A = textTimerMangeger.time3;

        float B = Time.realtimeSinceStartup;


        Debuger.Log("扫描消耗的总时间是====" + textTimerMangeger.time3 +"--"+A+"--"+B);
    }

    /// <summary>
    /// 发送图片数据
    /// </summary>
    /// <param name="_ObjName"></param>
    private void SendMessage(string _ObjName)
    {
        SendAndGetMessage.AndroidSendMessage(_ObjName);
    }

    /// <summary>
    /// 退出的状态选择
    /// </summary>
    /// <param name="_State"></param>
    public static void SetSendState(int _State)
    {
        m_SendState = _State;
        Debuger.Log(string.Format("设置退出状态成功：{0}", _State));
    }

    #region 进入场景设置
    /// <summary>
    /// 设置数据是否可以读取
    /// </summary>
    /// <param name="n_Is"></param>
    public static void SetCanEnterScene(bool n_Is)
    {
        m_IsEnterScne = n_Is;
    }

    /// <summary>
    /// 判断数据是否准备完毕
    /// </summary>
    /// <returns></returns>
    public static bool GetCanEnterScene()
    {
        return m_IsEnterScne;
    }
    #endregion

    #region 测试加载数据
    /// <summary>
    /// 加载测数据
    /// </summary>
    private void Test()
    {
        TestManager.Instance.Init();

        if (SystemCtrl.GetDebug())
        {
            TestObj.gameObject.SetActive(true);
            // The Victory button reloads test user data, the same action Update binds to a key
            // through InputKey.
            TestObj.transform.Find("Victory").GetComponent<Button>().onClick.AddListener(() => { TestManager.Instance.InitUserData(); });

            StartCoroutine(AddUi());
        }
        else
        {
            TestObj.gameObject.SetActive(false);
        }
    }

    IEnumerator AddUi()
    {
        // Only fills the test list when its parent is active; each file name in persistentDataPath
        // is added in turn, waiting for one AddUI coroutine before starting the next.
        if (m_TestData.transform.parent.gameObject.activeSelf)
        {
            var m_AllUIName = FileHelper.CheakFileAllNameOnly(Application.persistentDataPath);
            foreach (var m_Name in m_AllUIName)
            {
                yield return StartCoroutine(WXLHelper.AddUI("Demo", m_TestData.gameObject.GetComponent<Image>(), m_Name));
            }
        }
    }
    #endregion
    #endregion

    #region 第三部分： 协程
    IEnumerator InitAndLoad()
    {
        InitSystem();

        ProgressManager.Instance.Init();

        DuanDianXuChuanManager.Instance.Init();

        // Not cleared in OnDestroy, so once any instance finishes loading it stays true for later
        // instances.
        m_bLoadEnd = true;

        yield return null;
    }

    public void InitSystem()
    {
        // The manager setup and log file under persistentDataPath are set up once per instance
        // lifetime.
        if (!m_bInit)
        {
            m_bInit = true;
            SystemManager.SystemInit();

            Debuger.EnableLog(true, true, Application.persistentDataPath + "/WXLDebug.txt");

            //安卓和IOS交互类初始化
            SendAndGetMessage.Instance.Init();

            AutoManager.Instance.Init();

            //过场动画
            GuoChangDongHuaManager.Instance.Init();

        }
    }
    #endregion

    #region 进入场景
    /// <summary>
    /// 第二个场景读取
    /// </summary>
    private void IsEnterScne()
    {
        // The timer keeps growing while waiting, so if the ready flag arrives after 0.5 s the load
        // fires on the next frame; it is only reset when a load happens.
        m_PassTime += Time.deltaTime;

      


        if (m_bLoadEnd && m_IsEnterScne && m_PassTime >= 0.5f)
        {
            m_PassTime = 0;

            // Cleared before loading so later frames do not request the load again.
            m_IsEnterScne = false;
            if (EnumDefine.GetSceneState() == EnumDefine.SceneState.MainScene)
            {
                ResetScene.LoadLevel("ARScanMainScene", true);
            }
            else if (EnumDefine.GetSceneState() == EnumDefine.SceneState.OnlyLoadARScene)
            {
                ResetScene.LoadLevel("OnlyLoadAR", true);
            }
            else
            {
                        // For any other state the request is still consumed, so nothing loads
                        // until the flag is set again.
                        Debuger.Log("你的场景状态不在范围内");
            }

        }
    }
    #endregion

    #region 展示文本相关
    /// <summary>
    /// 展示界面的文本
    /// </summary>
    public void ShowText()
    {
        if (m_ShowText != null)
        {
            // Shows the queued text once, then clears it, so the next ShowText falls back to the
            // default unless OutShowText or Kong is called again.
            if (m_Text != string.Empty)
            {
                m_ShowText.text = m_Text;
            }
            else
            {
                m_ShowText.text = "正在进入...";
            }
            m_Text = string.Empty;
        }

    }

    /// <summary>
    /// 退出第1个场景的时候显示文本
    /// </summary>
    public static void OutShowText()
    {
        m_Text = "正在退出...";
    }

    public static void Kong()
    {
        m_Text = "请稍等...";
    }
    #endregion

    #region OnDestroy
    void OnDestroy()
    {
        // Resets the init and entry flags so a later instance starts fresh; m_SendState, m_Text
        // and m_ObjName keep their values.
        m_PassTime = 0;
        m_bInit = false;
        m_IsEnterScne = false;

        TestObj = null;
        m_TestData = null;
    }
    #endregion
}
