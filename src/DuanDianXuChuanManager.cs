/*
 * Downloads one file on a background thread through XuChuanDownLoad and can then load it as a
 * scene asset bundle through ProgressManager, exposing one 0–100 progress value and a hint text
 * for the UI to poll. TheStart or OnlyDown reset the fields and run the DownLoad coroutine. That
 * coroutine stores the paths, creates the folders, and lets CheckFile either reuse an existing
 * file or start the thread. Each frame, Update drives m_State: during a download DW.progress maps
 * to 5–80. CanLoadScene then moves Down on to bundle loading (80–100), or moves OnlyDown to a
 * per-frame climb to 100.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Threading;
using WXLLibs;
/// <summary>
/// 鲁棒下载管理器
/// </summary>
public class DuanDianXuChuanManager : MonoBehaviour
{
    private string m_DownLoadURL;
    private string m_FileName;
    private string m_Temppath;
    private string m_RealPath;
    private string m_Tempsuffix;//临时值的原始值
    private string m_Realsuffix;//正式值的原始值
    private Thread m_Thread;
    private XuChuanDownLoad DW;
    private float m_PassTime;//显示失败的处理
    private int m_ShowProgress;
    private string m_Tishi = string.Empty;// tishi 清空
    public State m_State;
    private static DuanDianXuChuanManager m_Instance;
    /// <summary>
    /// TheEampty is the idle state: no branch of UpdateGetProgress acts on it, so Init stops all
    /// per-frame work.
    /// </summary>
    public enum State
    {
        TheEampty = 0,
        Down = 1,
        LoadSceneStart = 2,
        LoadScene = 3,
        OnlyLoadScene = 5,
        OnlyDown = 6,
        OnlyDownJia = 7,
    }
  
    public static DuanDianXuChuanManager Instance
    {
        get
        {
            if (m_Instance == null)
            {

                GameObject GameManager = GameObject.Find("GameManager");
                if (GameManager == null)
                {
                    GameManager = new GameObject("GameManager");
                    DontDestroyOnLoad(GameManager);
                }
                GameObject Instance = GameObject.Find("DuanDianXuChuanManager");
                if (Instance == null)
                {
                    Instance = new GameObject("DuanDianXuChuanManager");
                }
                Instance.transform.parent = GameManager.transform;
                m_Instance = Instance.GetComponent<DuanDianXuChuanManager>();
                if (m_Instance == null)
                {
                    m_Instance = Instance.AddComponent<DuanDianXuChuanManager>();
                }

                DontDestroyOnLoad(GameManager);
            }
            return m_Instance;
        }
    }
    private void Awake()
    {
        //  解决Unity中WWW一次只能下载5个资源的问题
        System.Net.ServicePointManager.DefaultConnectionLimit = 512;
        Init();
    }
    void Update()
    {
       
        UpdateGetProgress();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Called on Awake, at each start and by Close, so a new request starts without the
        // previous hint, timer or progress.
        m_State = State.TheEampty;
        m_PassTime = 0;
        m_Tishi = string.Empty;
        m_ShowProgress = 0;
    }

    /// <summary>
    /// 具体函数
    /// </summary>
    public void TheStart(string URL, string FileName, string Temppath, string Realpath, string Tempsuffix, string Filesuffix)
    {
        Init();
        StartCoroutine(DownLoad(URL, FileName, Temppath, Realpath, Tempsuffix, Filesuffix));
    }

    /// <summary>
    /// 只是下载，不加载
    /// </summary>
    /// <param name="URL"></param>
    /// <param name="FileName"></param>
    /// <param name="Temppath"></param>
    /// <param name="Realpath"></param>
    /// <param name="Tempsuffix"></param>
    /// <param name="Filesuffix"></param>
    public void OnlyDown(string URL, string FileName, string Temppath, string Realpath, string Tempsuffix, string Filesuffix)
    {
        Init();
        // Set after Init because CheckFile reads it to choose between the download-only path and
        // the download-then-load path.
        m_State = State.OnlyDown;
        StartCoroutine(DownLoad(URL, FileName, Temppath, Realpath, Tempsuffix, Filesuffix));
    }
    /// <summary>
    /// 关掉
    /// </summary>
    public void Close()
    {
        if (DW != null)
        {
            // Stops the running download object; Init then drops to TheEampty, so Update stops
            // polling it.
            DW.Close();
        }
        Init();
    }

    void UpdateGetProgress()
    {
        if (m_State == State.OnlyDown)
        {
            Down();
        }
        if (m_State == State.OnlyDownJia)
        {
            // Climbs one point per frame and is capped at 100; for example, starting from 80 it
            // reaches 100 after 20 frames.
            m_ShowProgress++;
            if (m_ShowProgress >= 100)
            {
                m_ShowProgress = 100;
            }
        }
        if (m_State == State.Down)
        {
            Down();
        }
        if (m_State == State.LoadSceneStart)
        {
            // The checks are separate ifs, so after this branch starts the bundle load and
            // switches to LoadScene, the LoadScene branch below also runs in the same frame.
            ProgressManager.Instance.LaodSceneAsyAssetbundle(m_RealPath + "/" + m_FileName + "." + m_Realsuffix, m_FileName);
            m_State = State.LoadScene;
        }
        if (m_State == State.LoadScene)
        {
            m_Tishi = ProgressManager.Instance.GetTiShi();
            // Bundle loading fills the last fifth of the bar: a ProgressManager value of 50 gives
            // 80 + 10 = 90.
            m_ShowProgress = 80 + (int)(ProgressManager.Instance.GetShowProgress() * 0.2f);
        }
        if (m_State == State.OnlyLoadScene)
        {
            m_Tishi = ProgressManager.Instance.GetTiShi();
            m_ShowProgress = ProgressManager.Instance.GetShowProgress();
        }
    }
    void Down()
    {
        if (DW != null)
        {
            // Maps the thread's progress to 5–80; for example, 0.5 gives 5 + 37 = 42, since 37.5
            // is cut to 37 by the int cast.
            m_ShowProgress = 5 + (int)(DW.progress * 75);
        }
        m_PassTime += Time.deltaTime;
        // m_PassTime grows on each Down call and resets only in Init. So after 20 seconds of
        // downloading with progress still at exactly 5, the network-lost hint replaces the
        // downloading hint, and any later progress switches it back.
        if (m_PassTime >= 20 && m_ShowProgress == 5)
        {
            m_Tishi = "对不起，您的网络走丢了，重新加载试试看！";
        }
        else
        {
            m_Tishi = "正在下载资源，本过程仅需一次！";
        }
    }
    public void CanLoadScene()
    {
        // Only Down and OnlyDown advance; in any other state the call only logs. A second call
        // after the first switch therefore has no further effect.
        if (m_State == State.Down)
        {
            m_State = State.LoadSceneStart;
        }
        else if (m_State == State.OnlyDown)
        {
            m_State = State.OnlyDownJia;
        }
        else
        {
            Debuger.Log("当前不是任何状态");
        }

    }

    /// <summary>
    /// 得到下载进度
    /// </summary>
    /// <returns></returns>
    public int GetShowProgress()
    {
        return m_ShowProgress;
    }

    /// <summary>
    /// 得到提示
    /// </summary>
    /// <returns></returns>
    public string GetTiShi()
    {
        return m_Tishi;
    }
    IEnumerator DownLoad(string URL, string FileName, string Temppath, string Realpath, string Tempsuffix, string Filesuffix)
    {
        for (int i = 0; i < 5; i++)
        {
            // Yielding a plain int waits one frame in a Unity coroutine, so this loop takes five
            // frames and raises progress from 0 to 5 before any path work starts.
            yield return 30;
            m_ShowProgress++;
        }
        //保存基础属性
        m_DownLoadURL = URL;
        m_FileName = FileName;
        m_Temppath = Temppath;
        m_RealPath = Realpath;
        m_Tempsuffix = Tempsuffix;
        m_Realsuffix = Filesuffix;

        // The fields are stored first because CheckFile and DownFile read the paths and suffixes
        // from those fields, not from parameters.
        CheckFolder(Temppath);
        CheckFolder(Realpath);
        CheckFile(m_FileName, URL);
    }
    /// <summary>
    /// 如果文件夹不存在，创建文件夹
    /// </summary>
    /// <param name="path"></param>
    private void CheckFolder(string path)
    {
        if (!Directory.Exists(path))
        {
            // CreateDirectory also creates any missing parent folders.
            Directory.CreateDirectory(path);
        }
    }

    /// <summary>
    /// 检测本地文件，添加tips
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="url"></param>
    public void CheckFile(string fileName, string url)
    {
        // For example, RealPath "/data", name "scene1" and suffix "ab" give "/data/scene1.ab"; the
        // same path is handed to ProgressManager for loading.
        string filePath = m_RealPath + "/" + fileName + "." + m_Realsuffix;
        //如果本地有下载好的文件，直接使用
        if (File.Exists(filePath))
        {
            Debug.Log("文件存在，不用下载 ");
            // In only-download mode an existing file counts as a finished download.
            if (m_State == State.OnlyDown)
            {
                Debuger.Log("只下载资源，资源存在，什么也不做");
                m_State = State.OnlyDownJia;
            }
            else
            {
                ProgressManager.Instance.LaodSceneAsyAssetbundle(m_RealPath + "/" + m_FileName + "." + m_Realsuffix, m_FileName);//开启切换进度
                // In OnlyLoadScene, Update copies ProgressManager's progress and hint directly
                // each frame, without the 80–100 mapping used after a download.
                m_State = State.OnlyLoadScene;
            }
        }
        else
        {
            //提示当前是从网络上进行下载
            Debuger.Log(string.Format("开始下载，内容数据为：{0}--{1}", m_DownLoadURL, m_FileName));
            if (m_State == State.OnlyDown)
            {
                Debuger.Log("只下载资源");
                DownFile(fileName, url);
            }
            else
            {
                // Set before the thread starts, so a quick download's CanLoadScene finds it; Update then reads DW.progress each frame.
                m_State = State.Down;
                DownFile(fileName, url);
            }
        }
    }
    private void DownFile(string fileName, string url)
    {
        //解决GET带中文参数处理出错的问题
        string finalUrl = URLAddHanders(url);
        //创建子线程进行下载
        DW = new XuChuanDownLoad(finalUrl, fileName, m_Temppath, m_RealPath, m_Tempsuffix, m_Realsuffix);
        m_Thread = new Thread(DW.Down);
        // A background thread does not keep the process alive at exit.
        m_Thread.IsBackground = true;
        m_Thread.Start();
    }
    /// <summary>
    /// 为了解决服务端的取值问题，安全高级问题（暂时取消处理）
    /// </summary>
    /// <param name="m_Url"></param>
    /// <returns></returns>
    private string URLAddHanders(string m_Url)
    {
        // Returns the URL unchanged.
        string finalUrl = m_Url;
        return finalUrl;
    }
}
