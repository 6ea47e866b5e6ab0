/*
 * Collects Unity helpers in one MonoBehaviour: most members are static and share static state,
 * while nested components (drag, camera rotation, gyro, shake, click streaks, collision relays, a
 * threaded resumable downloader) are attached to GameObjects through small Add and Use helpers.
 * Frame-polled helpers such as Test, DoOnceTestMN, BoxBtnDo, FingerDo and ButtonDo must be called
 * every frame, usually from an Update, because they read per-frame input or consume flags set
 * elsewhere. Several pairs depend on call order: InitStringBuilder before SetStringBuilder,
 * MD5Init before VerifyMD5Hash, TipInit before Tip, and FingerInit before FingerDo. Text files
 * default to persistentDataPath/name.txt when no path is given.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.IO;
using System.Text;
using System;
using System.Collections.Generic;
using RenvozaDebug;

	/// <summary>
	/// Instance attaches this class as a component under a GameManager object, but most members are
	/// static. The helpers and the static fields they share therefore act as one process-wide
	/// state, whichever object or scene calls them.
	/// </summary>
	public class RenvozaHelper : MonoBehaviour {
    #region 再看
    /// <summary>
    /// Sends the private data field, the loaded scene name, this component and the name of the
    /// running method to Debu.Log. GetCurrentMethod is evaluated inside Debus, so the reported name
    /// is Debus itself.
    /// </summary>
    public void Debus() 
    {
        Debu.Log("数据[", data, "]已经存在");
        Debu.Log(string.Format("\n[{0}] \n[{1}] \n[{2}]", Application.loadedLevelName, this, System.Reflection.MethodInfo.GetCurrentMethod().Name));
    }
    /// <summary>
    /// Backing field for Data. TheData below has its own compiler-generated field, so writing
    /// TheData never changes data or Data.
    /// </summary>
    private int data;
    public int Data //2种C#的方式  public int data{get;set;}也可以达到下面的功能
    {
        get 
        {
            return data;
        }
        set 
        {
            data = value;
        }
    }
    //也可以直接
    public int TheData { get; set; }//如果这样取名字，那么外界调用必须时xx.TheData,而不是以前的xx.data
    /// <summary>
    /// Filled lazily by Instance. Unity's overloaded null check also treats a destroyed component
    /// as null, so after the object is destroyed the next Instance call finds or builds a new one.
    /// </summary>
    private static RenvozaHelper m_Instance;//单例
    /// <summary>
    /// Index of the next step Tip will accept. TipInit resets it to 0, each accepted Tip raises it
    /// by one, and TipClose jumps it to tip.Count so that TipEnd hides every step.
    /// </summary>
    private static int tipIndex = 0;//提示执行顺序
    //加密
    private static string inputString = string.Empty;
    private static string hashString;
    /// <summary>
    /// Created by MD5Init and reused by VerifyMD5Hash, so MD5Init must run once before any
    /// verification. hashString keeps the upper-case hex digest of inputString that MD5Init
    /// computes.
    /// </summary>
    private static System.Security.Cryptography.MD5 md5Hash;
    //鼠标拖物体
    private static bool fingerDebug;
    /// <summary>
    /// FingerInit seeds x and y from an object's euler angles, but FingerDo overwrites both with
    /// the per-frame Mouse X and Mouse Y axis values before it uses them.
    /// </summary>
    private static float x;
    private static float y;
    /// <summary>
    /// Finger positions from the last two-finger move. isEnlarge compares them with the current
    /// positions to tell pinch-out from pinch-in. They start at zero and are only updated inside
    /// FingerDo.
    /// </summary>
    private static Vector2 oldPosition1 = new Vector2();
    private static Vector2 oldPosition2 = new Vector2();
    private float modelQuality;
    private static Dictionary<string, int> ahg;
    /// <summary>
    /// Multicast event filled by AddEvent and raised by EventDo. Because it is static, handlers
    /// added by any caller stay registered across scenes until they are removed.
    /// </summary>
    private static event Action eventActionDo;
    #endregion
    #region 序列化查看
	/// <summary>
	/// A public field: Unity serializes it and shows it in the Inspector.
	/// </summary>
	public int xuLieHua_a;
    /// <summary>
    /// Private and without an attribute, so Unity neither serializes nor shows it.
    /// </summary>
    private int xuLieHua_b;
    /// <summary>
    /// SerializeField makes the private field below serialized and visible in the Inspector.
    /// </summary>
    [SerializeField]
    private int xuLieHua_c;
    /// <summary>
    /// HideInInspector keeps the public field below serialized but hides it from the Inspector.
    /// </summary>
    [HideInInspector]
    public int xuLieHua_d;
    /// <summary>
    /// NonSerialized keeps the public field below out of both serialization and the Inspector.
    /// </summary>
    [NonSerialized]
	public int xuLieHua_e;
    
    [System.Serializable]//没有这句这个类不能序列化
    public class XuLieHua 
    {
        /// <summary>
        /// Serialized as part of xuLieHua because the class carries Serializable; the private bb is
        /// not.
        /// </summary>
        public int aa;
        private int bb;
    }
    /// <summary>
    /// Shown as a foldout in the Inspector only because XuLieHua is marked Serializable.
    /// </summary>
    public XuLieHua xuLieHua;
    #endregion

    #region 日志
    /// <summary>
    /// While this is true, each Log call also appends its line to the log file through WriteLog.
    /// </summary>
    private static bool isWriteLog = true;//log信息要写入文件
    /// <summary>
    /// One builder reused by every Log call. Log empties it first, so each returned string holds
    /// only that call's text.
    /// </summary>
    static StringBuilder theLog = new StringBuilder();
    //log前面的打印
    private static string baseName = "通过" + "RenvozaHelper";
   
    /// <summary>
    /// 删除log文件
    /// </summary>
    /// <param name="write"></param>
    public static void SetLog(bool write = true) 
    {
        // DeleteFile with a null path resolves to persistentDataPath/RenvozaHelperLog.txt, the
        // same file WriteLog appends to, so the next Log call starts a fresh file. A missing file
        // is only logged.
        DeleteFile("RenvozaHelperLog", null);
    }

    /// <summary>
    /// log信息，带有场景信息
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static string Log(params object[] data) 
    {
        // Empties the shared builder of the previous call's text before writing this line.
        theLog.Length = 0;
        // Example: Log("hit", 3) in a scene named Menu returns GetNowTime's text followed by "
        // Menu hit 3". The timestamp follows the device culture's date format.
        theLog.Append(GetNowTime() + " ");
        theLog.Append(Application.loadedLevelName);
        // Each argument is converted with its ToString and prefixed by a space; a null argument
        // adds only the space.
        for (int i = 0; i < data.Length; i++)
        {
            theLog.Append(" " + data[i]);
        }
        // Every Log call appends a line to RenvozaHelperLog.txt in persistentDataPath. The file
        // grows until SetLog deletes it.
        if (isWriteLog) 
        {
            WriteLog(theLog.ToString());
        }

        // The same text is returned so that callers can also print it, as CameraRoation.Start does
        // with Debug.Log.
        return theLog.ToString();
    }
    /// <summary>
    /// log信息，写入文件
    /// </summary>
    /// <param name="data"></param>
    private static void WriteLog(string data) 
    {
        // Calls WriteStringToTextOne without a path. That opens
        // persistentDataPath/RenvozaHelperLog.txt in append mode, writes one line and closes the
        // file on every call.
        WriteStringToTextOne("RenvozaHelperLog",data);
    }
    /// <summary>
    /// debug信息
    /// </summary>
    void DebugDo() 
    {
        // Prints an empty line and this object's name. It then passes the scene, this component
        // and the method name from stack frame 0, which is DebugDo itself, to Debu.Log.
        Debug.Log(string.Empty);
        Debug.Log(string.Format("{0}", this.name));
        Debu.Log(Application.loadedLevelName, this, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);        
    }
    #endregion

    #region 测试用（建议将代码打成预设，然后在预设里修改）
    /// <summary>
    /// 固定函数，空格往预设的class里面添加，在不影响其他地方的情况下可以方便的测试不同函数功能
    /// </summary>
    /// <param name="a"></param>
    /// <param name="s"></param>
    /// <param name="d"></param>
    /// <param name="f"></param>
    public static void Test(Action a, Action s = null, Action d = null, Action f = null) 
    {
        // Each key is checked on its own, so two keys pressed in the same frame run both actions.
        // GetKeyDown is true only in the frame a key goes down, so Test must be called every
        // frame, typically from an Update.
        if (a != null && Input.GetKeyDown(KeyCode.A)) 
        {
            Debug.Log(string.Format("{0}点击了A", baseName));
            a();
        }
        if (s != null && Input.GetKeyDown(KeyCode.S)) 
        {
            Debug.Log(string.Format("{0}点击了S", baseName));
            s();
        }
        if (d != null && Input.GetKeyDown(KeyCode.D)) 
        {
            Debug.Log(string.Format("{0}点击了D", baseName));
            d();
        }
        if (f != null && Input.GetKeyDown(KeyCode.F)) 
        {
            Debug.Log(string.Format("{0}点击了F", baseName));
            f();
        }
    }

    /// <summary>
    /// Shared buffer behind InitStringBuilder, SetStringBuilder and GetStringBuilder. Text from any
    /// caller keeps piling up across calls until InitStringBuilder empties it.
    /// </summary>
    static StringBuilder tempString = new StringBuilder();
    
    /// <summary>
    /// Seconds of scaled time that FangBaoUpdate must count before FangBaoDo accepts another
    /// action.
    /// </summary>
    static float m_FangBaoTime = 1f;
    /// <summary>
    /// 1秒内只执行一次的M,N
    /// </summary>
    /// <param name="a"></param>
    /// <param name="s"></param>
    public static void DoOnceTestMN(Action a, Action s = null) 
    {
        // FangBaoUpdate advances the shared gate's timer, so this method must run every frame. M
        // and N share that single gate. After M fires at time 0, a press of N at 0.5 seconds is
        // dropped, and either key works again once about 1 second of deltaTime has added up.
        FangBaoUpdate();
        if (a != null && Input.GetKeyDown(KeyCode.M)) 
        {
            // FangBaoDo runs the lambda only while the gate is open, and then closes the gate.
            FangBaoDo(() =>
            {
                Debug.Log(string.Format("{0}点击了M", baseName));
                a();
            });
        }
        if (s != null && Input.GetKeyDown(KeyCode.N)) 
        {
            FangBaoDo(()=> {
                Debug.Log(string.Format("{0}点击了N", baseName));
                s();
            });
        }
    }
    #endregion


    #region UnityEvent
    /// <summary>
    /// The Unity message methods below have empty bodies, so adding this component through Instance
    /// creates the GameObject and does nothing more.
    /// </summary>
    void Awake()
    {
    }
    void Start()
    {
    }
    void FixedUpdate ()
    {

    }
    void Update()
    {

    }
    void LateUpdate ()
    {

    }
    void OnEnable()
    {

    }
    void OnDisable()
    {

    }
    void OnDestroy () 
    {

    }
    #endregion

    #region deal using
    /// <summary>
    /// 表格数据转换
    /// </summary>
    public static void TableChange(Action androidDo = null, Action iosDo = null) 
    {
        // Runs androidDo when one is given; with null nothing happens.
        if (androidDo != null)
        {
            androidDo.Invoke();
        }
    }
    #endregion

    #region Other Tools
    /// <summary>
    /// 获取文件名不带路径
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetPathName(string path) 
    {
        // Only the last extension is stripped: "a/b/c.txt" gives "c" and "c.tar.gz" gives "c.tar".
        return System.IO.Path.GetFileNameWithoutExtension(path);
    }
    /// <summary>
    /// 检测文件是否存在，若不存在则创建该文件
    /// </summary>
    /// <param name="path">文件路径(包含文件名和后缀)</param>
    /// <param name="isCreat">当没有的时候是否创建</param>
    /// <param name="toDo">若存在执行方法</param>
    public static void ChackFileExist(string path, bool isCreat = true, Action toDo = null) //Text_Folder
    {
        if (File.Exists(path) == false)
        {
            Debug.Log(string.Format("文件{0}不存在，新建文件！", path));
            if (isCreat == true)
            {
                // File.Create returns an open FileStream. Closing it at once releases the handle
                // so that later writers can open the empty file.
                File.Create(path).Close();
            }
        }
        if (toDo != null)
        {
            toDo();
        }
    }

    /// <summary>
    /// 检测文件夹路径是否存在
    /// </summary>
    /// <param name="path">需要检查的路径</param>
    /// <param name="isCreat">是否需要创建文件夹</param>
    /// <param name="toDo">若存在执行方法</param>
    public static void CheckFolderExist(string path, bool isCreat = true, Action toDo = null) 
    {
        if (Directory.Exists(path) == false)
        {
            Debug.Log(string.Format("文件{0}路径不存在，新建路径！", path));
            if (isCreat == true)
            {
                //创建文件夹
                Directory.CreateDirectory(path);
            }
        }
        if (toDo != null)
        {
            toDo();
        }
    }
    /// <summary>
    /// 获取文件夹内文件数量
    /// </summary>
    /// <param name="n_Path">文件夹</param>
    /// <returns>返回文件数量</returns>
    public static int GetFolderChildCount(string n_Path)
    {
        // GetFiles lists only the files directly in this folder, so files in subfolders are not
        // counted. A folder that does not exist makes GetFiles throw DirectoryNotFoundException.
        DirectoryInfo Folder = new DirectoryInfo(n_Path);//将从此文件夹路径创建实例
        int Count = Folder.GetFiles().Length;//获取该文件夹的文件的数量
        Debug.Log(string.Format("检测文件夹{0}下文件的数量为：{1}", n_Path, Count));
        return Count;
    }

    /// <summary>
    /// 整体删除文件夹所有
    /// </summary>
    /// <param name="path">文件夹路径</param>
    public static void DeleteDirs(string path)
    {
        // deleteDirs does nothing for a missing folder, and the print below runs either way. Its
        // message therefore appears even when nothing was deleted.
        DirectoryInfo di = new DirectoryInfo(path);
        deleteDirs(di);
        di = null;
        MonoBehaviour.print("文件夹存在,删除");
    }
    //递归删除函数
    private static void deleteDirs(DirectoryInfo dirs)
    {
        // Stops the recursion, and turns a missing root into a no-op instead of an exception.
        if (dirs == null || dirs.Exists == false)
        {
            return;
        }

        // Subfolders are emptied and removed depth first, then this folder's own files, so the
        // folder is empty by the time Delete runs.
        DirectoryInfo[] sonList = dirs.GetDirectories();
        if (sonList != null)
        {
            for (int i = 0; i < sonList.Length; i++)
            {
                if (sonList[i] != null)
                {
                    deleteDirs(sonList[i]);
                }
            }
            sonList = null;
        }
        //获取所有文件
        FileInfo[] fileData = dirs.GetFiles();
        if (fileData != null)
        {
            for (int i = 0; i < fileData.Length; i++)
            {
                if (fileData[i] != null)
                {
                    Debug.Log("删除文件:" + fileData[i].FullName + "__over");
                    fileData[i].Delete();          
                    fileData[i] = null;
                }
            }
            fileData = null;
        }

        Debug.Log("删除文件夹:" + dirs.FullName + "__over");
        // DirectoryInfo.Delete without the recursive flag throws on a non-empty folder. That is
        // why all child folders and files are removed before this call.
        dirs.Delete();
    }
    /// <summary>
    /// 删除文件
    /// </summary>
    /// <param name="name"></param>
    public static void DeleteFile(string name, string path = null) 
    {
        string _Path;
        // An explicit path wins, and name is then ignored. Otherwise DeleteFile("save") targets
        // persistentDataPath/save.txt, the same rule the text-file helpers use.
        if (path != null)
        {
            _Path = path;
        }
        else
        {
            _Path = Application.persistentDataPath + "/" + name + ".txt";
        }

        if (File.Exists(_Path))
        {
            File.Delete(_Path);
        }
        else 
        {
            // A missing file is only logged, so deleting the same file twice does not throw.
            Debug.Log("文件" + _Path + "不存在无法删除");
        }
    }

    

    /// <summary>
    /// 等待一段时间后执行
    /// </summary>
    /// <param name="time"></param>
    /// <param name="toDo"></param>
    /// <returns></returns>
    public static IEnumerator WaitTimeDo(float time, Action toDo) 
    {
		yield return new WaitForSeconds(time);
        toDo();
	}
    #endregion

    #region 字符串工具
    /// <summary>
    /// 将一个字符串在特定对照下变成字符串数组
    /// </summary>
    /// <param name="data"></param>
    /// <param name="charData"></param>
    /// <returns></returns>
    public static string[] GetStringByChar(string data, char charData) 
    {
        // ToString on a string returns the same string. Split keeps empty entries, so "a,,b" split
        // by ',' gives three items: "a", an empty string and "b".
        string[] ObjData = data.ToString().Split(charData);
        return ObjData;
    }
    /// <summary>
    /// 得到特定删除字符串
    /// </summary>
    /// <param name="count">要删除的字符串总数</param>
    /// <param name="head">是否从头部删除，true则为删除头部的count个字符，false则为删除后面count个字符</param>
    /// <returns></returns>
    public static string StringDelete(string data, int count, bool head = false) 
    {
        // With head true, the first count characters go: ("abcdef", 2) gives "cdef". With head
        // false, the last count go: ("abcdef", 2) gives "abcd". A count larger than the length
        // throws ArgumentOutOfRangeException in both branches.
        if (head)
        {
            //删除断前端内容
            return data.Remove(0, count);
        }
        else
        {
            //删除后端内容
            return data.Substring(0, data.Length - count);
        }
    }
    /// <summary>
    /// 得到特定字符串
    /// </summary>
    /// <param name="count">要获取的字符串总数</param>
    /// <param name="head">是否从头部获取，true则为获取头部的count个字符，false则为获取后面count个字符</param>
    /// <returns></returns>
    public static string GetString(string data, int count, bool head = false) 
    {
        // With head true, the first count characters are kept: ("abcdef", 2) gives "ab". With head
        // false, everything but the last count is removed, so ("abcdef", 2) gives "ef".
        if (head)
        {
            return data.Substring(0,count);
        }
        else
        {
            return data.Remove(0, data.Length - count);
        }
    }
    #endregion

    #region String

    public static void InitStringBuilder() //使用之前先初始化
    {
        // Must be called before building a new string, because SetStringBuilder only appends to
        // whatever the shared builder already holds.
        tempString.Length = 0;
    }
    /// <summary>
    /// 拼接字符串
    /// </summary>
    /// <param name="data"></param>
    public static void SetStringBuilder(string data) 
    {
        tempString.Append(data);
    }
    /// <summary>
    /// 得到拼接之后字符串
    /// </summary>
    /// <returns></returns>
    public static string GetStringBuilder() 
    {
        // Reading does not empty the builder; the text stays until InitStringBuilder runs.
        return tempString.ToString();
    }

    /// <summary>
    /// //文本自己添加缩进
    /// </summary>
    /// <param name="data"></param>
    /// <param name="kongGe"></param>
    /// <returns></returns>
    public static string TextTab(string data, int kongGe) 
    {
        // Builds the indent from kongGe full-width spaces, one character each. TextTab("abc", 2)
        // returns two full-width spaces followed by "abc", and a kongGe of 0 or less returns data
        // unchanged.
        string m_Kong = "";
        for (int i = 0; i < kongGe; i++)
        {
            m_Kong = m_Kong + "　";
        }

        data = m_Kong + data;
        return data;
    }
    #endregion

    #region 视频
    /// <summary>
    /// 播放视频 包含路径不含格式名
    /// </summary>
    /// <param name="movieName"></param>
    /// <param name="playStyle"></param>
    public static void PlayMovie(string movieName, int playStyle = 4)
    {
        // Values 1 to 4 pick the CancelOnInput, Full, Hidden and Minimal control modes. Any other
        // value matches no case, and nothing plays. The background colour is black in every case.
        switch (playStyle)
        {
            case 1: 
                {
                    Handheld.PlayFullScreenMovie(movieName, Color.black, FullScreenMovieControlMode.CancelOnInput);
                    break;
                }
            case 2: 
                {
                    Handheld.PlayFullScreenMovie(movieName, Color.black, FullScreenMovieControlMode.Full);
                    break;
                }
            case 3: 
                {
                    Handheld.PlayFullScreenMovie(movieName, Color.black, FullScreenMovieControlMode.Hidden);
                    break;
                }
            case 4:
                {
                    Handheld.PlayFullScreenMovie(movieName, Color.black, FullScreenMovieControlMode.Minimal);     
                    break;
                }
        } 
    }
    #endregion

    #region 动画
    public static IEnumerator AddUI(string path, Image data, string name)
    {
        // The prefab is loaded from a Resources path, so it must sit under a Resources folder. The
        // as cast yields null if the loaded asset is not a GameObject.
        GameObject m_ThisObj = Instantiate(Resources.Load(path)) as GameObject;
        // Assigning transform.parent keeps the world scale, so the scale is reset to one
        // afterwards to match the parent's local space.
        m_ThisObj.gameObject.transform.parent = data.rectTransform;
        m_ThisObj.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        m_ThisObj.name = name;
        // All of the work happens before this yield, that is, in the frame the coroutine is
        // started.
        yield return null;
    }
    //播放fmod或动画（于2017年废除，矿场生物使用）
    public static void PlayAnimator(Animator ani, string name, string baseName = null)
    {
        // InitAnimator first moves the animator into baseName, or into the state named New State
        // when baseName is empty, and evaluates it once. Only then is the requested state played.
        if (!string.IsNullOrEmpty(baseName))
        {
            InitAnimator(ani, baseName);
        }
        else
        {
            InitAnimator(ani);
        }
        ani.Play(name);
    }
    /// <summary>
    /// 初始化animator用（于2017年废除，矿场生物使用）
    /// </summary>
    /// <param name="ani"></param>
    public static void InitAnimator(Animator ani, string name = null)//创建时会自动创建的默认动画，后面必须接时间
    {
        if (!string.IsNullOrEmpty(name))
        {
            ani.Play(name);//播放前默认动画
        }
        else
        {
            // New State is the name Unity gives a newly added Animator state. The controller must
            // contain a state with exactly that name.
            ani.Play("New State");
        }
        ani.Update(0);//必须有不然出来的效果不同 ,没有这句话之前，开始播放特效时会播放一次默认的Animation.State状态）
    }
    #endregion

    #region 字典
    /// <summary>
    /// 检测词典是否包含改关键字
    /// </summary>
    /// <param name="dic"></param>
    /// <param name="key"></param>
    public static void HaveKey(Dictionary<string, string> dic, string key, Action<string> toDo) 
    {
        if (dic.ContainsKey(key))
        {
            toDo(dic[key]);
        }
    }
    /// <summary>
    /// 由关键字得到内容(在使用前请确认是否有关键字)
    /// </summary>
    /// <param name="dic"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string GetValue(Dictionary<string, string> dic, string key) 
    {
        // The indexer throws KeyNotFoundException for a missing key; HaveKey or TryGet avoid that.
        return dic[key];
    }
    public static Tvalue TryGet<Tkey, Tvalue>(Dictionary<Tkey, Tvalue> dict, Tkey key)
    {
        Tvalue value;
        // TryGetValue leaves value at default(Tvalue) when the key is missing. A missing key and a
        // stored null or 0 therefore return the same result.
        dict.TryGetValue(key, out value);
        return value;
    }
    #endregion

    #region string---dictionary
    /// <summary>
    /// 存储string在Table中
    /// </summary>
    /// <param name="name"></param>
    /// <param name="data"></param>
    public static void SaveString(string name, string data) 
    {
        // Writes only when the key is absent; an existing value is kept, and the new one is
        // dropped with a log message. PlayerPrefs holds the value in memory until PlayerPrefs.Save
        // or a normal quit writes it out.
        if (!PlayerPrefs.HasKey(name))
        {
            PlayerPrefs.SetString(name, data);
        }
        else 
        {
            Debug.Log(string.Format("本地已经有名字{0}，无法保存", name));
        }
        
    }
    /// <summary>
    /// 得到string
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string  GetString(string name)
    {
        if (PlayerPrefs.GetString(name) != null)
        {
            return PlayerPrefs.GetString(name);
        }
        else 
        {
            Debug.Log(string.Format("本地没有有名字{0}，无法得到", name));
            return string.Empty;
        }
    }
    #endregion

    #region 检测碰撞区域
    /// <summary>
    /// 需要主动执行
    /// </summary>
    /// <param name="m_Do"></param>
    public static void BoxBtnDo(Action<GameObject> m_Do) 
    {
        // Must be called every frame. The mouse check requires zero touches because Unity can also
        // report a touch as mouse input, which would otherwise pick the same object twice.
        MousePick(m_Do);
        MobilePick(m_Do);
    }
    private static void MousePick(Action<GameObject> m_Do) 
    {
        if (Input.GetMouseButtonUp(0) && Input.touchCount == 0)
        {
            // Camera.main is the first enabled camera tagged MainCamera. Physics.Raycast hits only
            // 3D colliders and reports the nearest hit.
            Ray m_Ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit clickedInfo;
            if (Physics.Raycast(m_Ray, out clickedInfo))
            {
                m_Do(clickedInfo.transform.gameObject);
            }
        }
    }
    private static void MobilePick(Action<GameObject> m_Do)
    {
        // Only single-finger touches count; frames with two or more fingers pick nothing.
        if (Input.touchCount != 1)
        {
            return;
        }
        if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            RaycastHit hit; 
            Ray m_Ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            if (Physics.Raycast(m_Ray, out hit))
            {
                Debug.Log("我们点击的物体的名字：" + hit.transform.name);
                m_Do(hit.transform.gameObject);
            }
        }
    }
    /// <summary>
    /// Adds the drag component once. OnMouseDown only reaches the component when the object has a
    /// Collider.
    /// </summary>
    public static void AddMouseMove(GameObject obj) 
    {
        if (obj.GetComponent<MouseMoveObj>() == null) 
        {
            obj.AddComponent<MouseMoveObj>();
        }
    }
    /// <summary>
    /// Drags its object under the mouse while the left button is held, and keeps the object at its
    /// original distance from the camera.
    /// </summary>
    public class MouseMoveObj : MonoBehaviour 
    {
        Vector3 _vec3TargetScreenSpace;
        Vector3 _vec3TargetWorldSpace;
        Transform _trans;
        Vector3 _vec3MouseScreenSpace;
        Vector3 _vec3Offset;
        Camera mainCanera;
        private bool m_IsCanDo = true;
        void Awake()
        {
            _trans = transform;
            // Requires a Camera at this exact hierarchy path when the component is added.
            // GameObject.Find only finds active objects, and when nothing is found, Find returns
            // null and the GetComponent call throws.
            mainCanera = GameObject.Find("GameLoop/CameraManager/CameraFinger/Main Camera").GetComponent<Camera>();
        }
        
        /// <summary>
        /// Unity lets OnMouseDown be a coroutine, so the drag loop below runs across frames from a
        /// single press.
        /// </summary>
        IEnumerator OnMouseDown()
        {
            _vec3TargetScreenSpace = mainCanera.WorldToScreenPoint(_trans.position);//获得要往哪里传输的数据
            // The object's screen depth is reused as z. ScreenToWorldPoint then returns a point at
            // the object's distance, not on the near plane.
            _vec3MouseScreenSpace = new Vector3(
                Input.mousePosition.x,
                Input.mousePosition.y,
                _vec3TargetScreenSpace.z
            );
            // The offset keeps the grab point under the cursor. With the pivot at (0,0,5) and the
            // click mapping to (0.3,0,5), the offset is (-0.3,0,0). When the mouse later maps to
            // (1.3,0,5), the pivot moves to (1,0,5).
            _vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);//把鼠标(屏幕坐标)转换为世界坐标
            // Ends when the left button is released or SetIsCanDo(false) is called. Because of
            // WaitForFixedUpdate, the check runs after each physics step.
            while (Input.GetMouseButton(0) && m_IsCanDo)
            {
                _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
                _vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;
                _trans.position = _vec3TargetWorldSpace;
                yield return new WaitForFixedUpdate();
            }
        }
        public void SetIsCanDo(bool m_IsCanDo = true) 
        {
            this.m_IsCanDo = m_IsCanDo;
        }
        public bool GetIsCanDo() 
        {
            return m_IsCanDo;
        }
    }
    #endregion

    #region 防抱
    //此方法宜在随意界面（比如update中）
    static bool m_Flag = true;
    static float m_PassTime = 0f;
    /// <summary>
    /// m_Flag is one static gate for every caller. The first action runs and closes the gate, and
    /// only FangBaoUpdate reopens it. Without FangBaoUpdate running each frame, every later action
    /// is dropped.
    /// </summary>
    public static void FangBaoDo(Action _Do) 
    {
        if (m_Flag)
        {
            m_Flag = false;
            _Do();
        }
    }
    public static void FangBaoUpdate() 
    {
        if (m_Flag == false)
        {
            // Sums scaled deltaTime. At 30 frames per second and an m_FangBaoTime of 1, the gate
            // reopens after about 30 frames. With Time.timeScale at 0, it never reopens.
            m_PassTime = m_PassTime + Time.deltaTime;
            if (m_PassTime >= m_FangBaoTime)
            {
                // Reset to zero rather than reduced by m_FangBaoTime, so any time past the limit
                // is dropped.
                m_PassTime = 0f;
                m_Flag = true;
            }
        }
    }
    #endregion

    /// <summary>
    /// This lazily creates GameManager/RenvozaHelper and keeps both across scene loads. Accessing
    /// it from a non-main thread is not allowed by Unity.
    /// </summary>
    public static RenvozaHelper Instance
    {
        get
        {
            if (m_Instance == null)
            {
                // An existing GameManager, and an existing RenvozaHelper child directly under it,
                // are reused by name. Repeated calls after a scene load therefore return the same
                // component.
                GameObject m_ManagerObj = GameObject.Find("GameManager");
                if (m_ManagerObj == null)
                {
                    m_ManagerObj = new GameObject("GameManager");
                    DontDestroyOnLoad(m_ManagerObj);
                }
                Transform m_Child = m_ManagerObj.transform.Find("RenvozaHelper");
                GameObject m_GameObj = m_Child != null ? m_Child.gameObject : null;
                if (m_GameObj == null)
                {
                    m_GameObj = new GameObject("RenvozaHelper");
                    m_GameObj.transform.parent = m_ManagerObj.transform;
                }
                m_Instance = m_GameObj.GetComponent<RenvozaHelper>();
                if (m_Instance == null)
                {
                    m_Instance = m_GameObj.AddComponent<RenvozaHelper>();
                }

                // Repeated for the case where GameManager was found rather than created, since the
                // earlier call covers only a new object. DontDestroyOnLoad applies to root
                // objects, so GameManager must sit at the scene root.
                DontDestroyOnLoad(m_ManagerObj);
            }
            return m_Instance;
        }
    }

    public float ModelQuality
    {
        get
        {
            return modelQuality;
        }
        set
        {
            modelQuality = value;
        }
    }

    #region 获取数据
    /// <summary>
    /// 通过html得到当前网页的所有信息
    /// </summary>
    /// <param name="Url"></param>
    /// <param name="postDataStr"></param>
    /// <returns></returns>
    static System.Net.CookieContainer cookie = new System.Net.CookieContainer();
    /// <summary>
    /// Runs synchronously: the calling thread blocks until the whole response is read, so a call on
    /// the main thread stalls that frame. The body is encoded as gb2312, while the reply is decoded
    /// as UTF-8.
    /// </summary>
    public static string HttpPost(string Url, string postDataStr)
    {
        System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);
        request.Method = "POST";
        request.ContentType = "application/x-www-form-urlencoded";
        // The length is counted in gb2312 bytes, the same encoding the body below is written in.
        request.ContentLength = Encoding.GetEncoding("gb2312").GetByteCount(postDataStr);
        // The static container is shared by every HttpPost call. Cookies a server sets in one
        // response are sent again on later posts to that server.
        request.CookieContainer = cookie;
        Stream myRequestStream = request.GetRequestStream();
        StreamWriter myStreamWriter = new StreamWriter(myRequestStream, Encoding.GetEncoding("gb2312"));
        myStreamWriter.Write(postDataStr);//最后可以写成name=xx&&psd=dd格式
        // Closing the writer flushes the body and closes the request stream, which must happen
        // before GetResponse.
        myStreamWriter.Close();

        System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
        // Fills response.Cookies from the shared container for the URI the response came from.
        response.Cookies = cookie.GetCookies(response.ResponseUri);//设置Cookies
        Stream myResponseStream = response.GetResponseStream();
        StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
        string retString = myStreamReader.ReadToEnd();
        myStreamReader.Close();
        myResponseStream.Close();

        return retString;
    }

    public static string HttpGet(string Url, string postDataStr)
    {
        // A non-empty postDataStr is appended after a question mark, so ("base", "a=1") requests
        // base?a=1, and an empty string requests base alone. The string is used as given, without
        // URL encoding.
        System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url + (postDataStr == "" ? "" : "?") + postDataStr);
        request.Method = "GET";
        request.ContentType = "text/html;charset=UTF-8";
        System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
        Stream myResponseStream = response.GetResponseStream();
        StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
        string retString = myStreamReader.ReadToEnd();
        myStreamReader.Close();
        myResponseStream.Close();

        return retString;
    }

	//用WWWForm上传表单数据
	private IEnumerator Post(string baseUrl,string token,string uid, string matchPicName, string sysModel, Action<string> dataText) 
	{
		// A private instance coroutine, so it is started with StartCoroutine on this component.
		// WWWForm sends the four values as form fields. dataText runs only when the request has no
		// error; an error is only logged.
		WWWForm m_Form = new WWWForm();
        Debug.Log(string.Format("数据为：{0}--{1}--{2}--{3}", token,uid,matchPicName,sysModel));
        m_Form.AddField("token", token);
        m_Form.AddField("uid", uid);
		m_Form.AddField("matchPicName", matchPicName);
		m_Form.AddField("sysModel", sysModel);
		WWW m_GetData = new WWW(baseUrl, m_Form);
		yield return m_GetData;
        if (m_GetData.error != null)
        {
            Debug.Log(m_GetData.error);
        }
        else 
        {
            Debug.Log("得到下载信息为：" + m_GetData.text);
            // realtimeSinceStartup is unaffected by timeScale, so the logged value is wall-clock
            // seconds since launch.
            float time = Time.realtimeSinceStartup;
            Debug.Log("得到信息的时间是=" + time);
            dataText(m_GetData.text);
        }
	}
    #endregion

    #region 下载
    //验证https的方法
    private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
               System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
    {
        // Accepts a certificate only when there are no SSL policy errors. It is assigned to the
        // process-wide ServicePointManager callback, so it applies to every later HttpWebRequest
        // in the process, not only to this download.
        return errors == System.Net.Security.SslPolicyErrors.None;
    }
    public static IEnumerator DownLoad(string name, string url) 
    {
        Dictionary<string, string> m_Header = new Dictionary<string, string>();
        m_Header.Add("referer", "media.example");
        // When the first five characters StringHelper returns are not "https", the URL is replaced
        // by GlobalPathHelper.GetHttps's result before the scheme check below.
        if (StringHelper.GetStringByHead(url, false, 5) != "https")
        {
            url = GlobalPathHelper.GetHttps(url);
        }
        // The scheme is tested case-insensitively, after any rewrite above.
        if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
        }
        // An existing file at name skips the download entirely; its size and content are not
        // compared with the server copy.
        if (!File.Exists(name))
        {
            WWW www = new WWW(url, null, m_Header);
            // The using block disposes the request when the block ends, including after an error.
            using (www)
            {
                // Yielding a WWW waits until the request finishes, whether it succeeds or not.
                yield return www;
                if (www.error == null)
                {
                    byte[] tempBytes = www.bytes;//把获取到的内容给字节
                    //把相应文件写到硬盘中
                    FileInfo info = new FileInfo(name);
                    // FileInfo.Create creates or truncates the file. The whole downloaded byte
                    // array is then written in one call.
                    Stream sw = info.Create();
                    sw.Write(tempBytes, 0, tempBytes.Length);
                    sw.Close();
                    sw.Dispose();
                    www.Dispose();
                    www = null;

                    Debug.Log(string.Format("从新下载成功：{0}", name));
                }
                else
                {
                    Debug.Log(string.Format("地址出现错误：{0}，名字{1}，错误内容：{2}", url, name, www.error));
                    www.Dispose();
                    www = null;
                }
            }
        }
        else
        {
            Debug.Log(string.Format("已经下载：{0}", name));
        }
    }
    public static IEnumerator DownPic(string m_Name, string m_Url)
    {
        // DownloadFile is synchronous, so the whole download happens in the first step of the
        // coroutine and blocks that frame. An existing file at m_Name is overwritten. The using
        // block disposes the client once the call returns or throws.
        using (System.Net.WebClient web = new System.Net.WebClient())
        {
            web.DownloadFile(m_Url, m_Name);
        }
        yield return null;
    }

    //Json数据
    public static string JsonGet(string jsonData, string name)
    {
        // Example: for {"data":{"id":"abc"}} and name "id", the result is "abc". A missing key or
        // a null value gives an empty string. The JSON text is parsed again on every call.
        LitJson.JsonData data = LitJson.JsonMapper.ToObject(jsonData);
        LitJson.JsonData dataValue = data["data"];
        // This expects a top-level "data" object. The key is checked first, since indexing a
        // missing key on LitJson data may throw rather than return null.
        if (dataValue.ContainsKey(name) && dataValue[name] != null)
        {
            return (string)dataValue[name];
        }
        return string.Empty;
    }
    /// <summary>
    /// 检测网络是否运行，里面可以有三个函数，分别为wifi，流量，没有网络
    /// </summary>
    /// <param name="wifi"></param>
    /// <param name="liuLiang"></param>
    /// <param name="noWang"></param>
    public static void CheckNet(Action wifi = null, Action liuLiang = null, Action noWang = null)
    {
        // internetReachability reports only the kind of network available, not whether a server
        // can be reached. The wifi callback can therefore run on a local network without internet
        // access.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Debug.Log("使用wifi");
            if (wifi != null) {
                wifi();
            }
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Debug.Log("使用流量");
            if (liuLiang != null) {
                liuLiang();
            }
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("没有网络");
            if (noWang != null)
            {
                noWang();
            }
        }
        else 
        {
            Debug.Log("网络异常");
        }
    }
    #endregion

    #region 断点续传
    /// <summary>
    /// 断点续传下载
    /// </summary>
    public class DuanDianXuChuan : MonoBehaviour
    {
        /// <summary>
        /// Main-thread side of the resumable download. Down records the paths, CheckFile decides
        /// whether to download, and DownFile starts an XuChuanDownLoad on a background thread.
        /// Update then polls that worker for progress and completion.
        /// </summary>
        private string m_DownLoadURL;
        private string m_FileName;
        private string m_Temppath;
        private string m_RealPath;
        private string m_Tempsuffix;
        private string m_Realsuffix;
        private System.Threading.Thread m_Thread;
        /// <summary>
        /// The current worker. Each DownFile replaces it, and Update and UpdateGetProgress read its
        /// state from the main thread while the worker thread writes it.
        /// </summary>
        private XuChuanDownLoad DW;
        /// <summary>
        /// Progress shown to callers, as a fraction from 0 to 1; UpdateGetProgress only ever raises
        /// it.
        /// </summary>
        private float m_ShowProgress;
        private static DuanDianXuChuan m_Instance;
        /// <summary>
        /// Static, so every instance shares one completion callback. Update clears it before
        /// invoking it, so it runs at most once per assignment.
        /// </summary>
        public static event Action downToDo;//下载结束后执行

        public static DuanDianXuChuan Instance
        {
            get
            {
                // Unlike RenvozaHelper.Instance, this searches the whole scene for an object named
                // DuanDianXuChuan and moves that object under GameManager.
                if (m_Instance == null)
                {
                    GameObject m_ManagerObj = GameObject.Find("GameManager");
                    if (m_ManagerObj == null)
                    {
                        m_ManagerObj = new GameObject("GameManager");
                        DontDestroyOnLoad(m_ManagerObj);
                    }
                    GameObject m_GameObj = GameObject.Find("DuanDianXuChuan");
                    if (m_GameObj == null)
                    {
                        m_GameObj = new GameObject("DuanDianXuChuan");
                    }
                    m_GameObj.transform.parent = m_ManagerObj.transform;
                    m_Instance = m_GameObj.GetComponent<DuanDianXuChuan>();
                    if (m_Instance == null)
                    {
                        m_Instance = m_GameObj.AddComponent<DuanDianXuChuan>();
                    }
                    DontDestroyOnLoad(m_ManagerObj);
                }
                return m_Instance;
            }
        }
        void Awake()
        {
            // DefaultConnectionLimit caps concurrent connections per server for every
            // HttpWebRequest in the process. Raising it here affects all of them, not only these
            // downloads.
            System.Net.ServicePointManager.DefaultConnectionLimit = 512;
            // Awake runs inside AddComponent, so Instance returns a component whose Init has
            // already run, and a later Down can set downToDo.
            Init();
        }
        void Update()
        {
            UpdateGetProgress();
            // Polled every frame. Once downToDo has been cleared, this condition stays false even
            // though DW.isDone remains true, so the callback does not repeat.
            if (DW != null && DW.isDone && downToDo != null)
            {
                // The callback is copied and cleared before it is called. A callback that starts
                // another Down therefore keeps the new downToDo it sets, instead of having it
                // wiped afterwards.
                Action toDo = downToDo;
                downToDo = null;
                toDo();
            }
        }
        public void Init()
        {
            downToDo = null;
            m_ShowProgress = 0f;
        }
        /// <summary>
        /// 开始下载
        /// </summary>
        public void Down(string URL, string FileName, string Temppath, string Realpath, string Tempsuffix, string Filesuffix, Action toDo = null)
        {
            Init();
            if (toDo != null)
            {
                downToDo = toDo;
            }
            // Before its first yield, the coroutine only stores the paths and runs the folder and
            // file checks. The transfer itself runs on the background thread that DownFile starts.
            StartCoroutine(DownLoad(URL, FileName, Temppath, Realpath, Tempsuffix, Filesuffix));
        }
        /// <summary>
        /// 停止下载
        /// </summary>
        public void Close()
        {
            // Clears the callback and asks the worker to stop at its next chunk. Bytes already
            // written stay in the temp file, so a later Down with the same names resumes from
            // them.
            Init();
            if (DW != null)
            {
                DW.Close();
            }
        }
        private void UpdateGetProgress()
        {
            // Takes the worker's value only while it is transferring and only when it is not lower
            // than what is shown, so the display never moves back. Shown 0.4 with the worker at
            // 0.35 keeps 0.4.
            if (DW != null && DW.GetIsDowning() && DW.progress >= m_ShowProgress)
            {
                m_ShowProgress = DW.progress;
            }
        }
        public float GetShowProgress()
        {
            return m_ShowProgress;
        }
        IEnumerator DownLoad(string URL, string FileName, string Temppath, string Realpath, string Tempsuffix, string Filesuffix)
        {
            m_DownLoadURL = URL;
            m_FileName = FileName;
            m_Temppath = Temppath;
            m_RealPath = Realpath;
            m_Tempsuffix = Tempsuffix;
            m_Realsuffix = Filesuffix;
            // Both folders are created if missing before any file is opened, since FileStream does
            // not create folders.
            CheckFolder(Temppath);
            CheckFolder(Realpath);
            CheckFile(m_FileName, URL);
            yield return null;
        }
        private void CheckFolder(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        public void CheckFile(string fileName, string url)
        {
            // The finished file is looked up as Realpath/FileName.Filesuffix, so Realpath R, name
            // clip and suffix mp4 check R/clip.mp4. When that file exists, no worker is started.
            if (File.Exists(m_RealPath + "/" + fileName + "." + m_Realsuffix))
            {
                Debug.Log("文件存在，不用下载:" + m_RealPath + "/" + fileName + "." + m_Realsuffix);
            }
            else
            {
                Debug.Log(string.Format("开始下载，内容数据为：{0}--{1}", m_DownLoadURL, m_FileName));
                DownFile(fileName, url);
            }
        }
        private void DownFile(string fileName, string url)
        {
            string m_Url = URLAddHanders(url);
            DW = new XuChuanDownLoad(m_Url, fileName, m_Temppath, m_RealPath, m_Tempsuffix, m_Realsuffix);
            // IsBackground lets the process exit without waiting for the transfer to end.
            m_Thread = new System.Threading.Thread(DW.Down);
            m_Thread.IsBackground = true;
            m_Thread.Start();
        }
        private string URLAddHanders(string m_Url)
        {
            return m_Url;
        }

        /// <summary>
        /// 线程中执行的续传下载
        /// </summary>
        private class XuChuanDownLoad
        {
            /// <summary>
            /// Worker that runs on its own thread. It compares the temp file's size with the
            /// server's Content-Length, requests only the missing range, and appends it to the temp
            /// file. Once the file is complete, it renames the temp file to the real name.
            /// </summary>
            private string m_DownLoadURL;
            private string m_FileName;
            private string m_TempName;
            private string m_Temppath;
            private string m_RealPath;
            private string m_Tempsuffix;
            private string m_Realsuffix;
            private long DownloadByte;
            /// <summary>
            /// Set by Close from the main thread, and read by the worker between chunks.
            /// </summary>
            private bool isStop;
            private System.Threading.Thread thread;
            private bool m_IsDowning;
            private string requestReferer = "media.example";

            public XuChuanDownLoad(string URL, string FileName, string Temppath, string Realpath, string Tempsuffix, string Filesuffix)
            {
                m_DownLoadURL = URL;
                // Example: Temppath T, FileName clip and Tempsuffix tmp give T/clip.tmp, and
                // Realpath R with Filesuffix mp4 gives R/clip.mp4. The partial data lives in the
                // first file and the finished file in the second.
                m_TempName = Temppath + "/" + FileName + "." + Tempsuffix;
                m_FileName = Realpath + "/" + FileName + "." + Filesuffix;
                m_Temppath = Temppath;
                m_RealPath = Realpath;
                m_Tempsuffix = Tempsuffix;
                m_Realsuffix = Filesuffix;
            }
            /// <summary>
            /// Set by the worker once Down leaves its try block normally. A new worker is created
            /// for each download, so the flag starts false every time.
            /// </summary>
            public bool isDone { get; private set; }
            /// <summary>
            /// Fraction from 0 to 1 while data is transferred: 300 bytes of 1200 gives 0.25.
            /// </summary>
            public float progress { get; private set; }

            public void Down()
            {
                isStop = false;
                DownloadByte = 0;
                long startPos = 0;
                FileStream fs;
                if (File.Exists(m_TempName))
                {
                    // OpenWrite starts at position 0. Seeking startPos from the current position
                    // moves to the end, so new bytes are appended to what is already there.
                    fs = File.OpenWrite(m_TempName);
                    startPos = fs.Length;
                    fs.Seek(startPos, SeekOrigin.Current);//从已下载的位置继续
                }
                else
                {
                    // A new temp file starts empty, so the whole file is requested.
                    fs = new FileStream(m_TempName, FileMode.Create, FileAccess.Write);
                    startPos = 0;
                }
                // Bytes already on disk, compared below with the server's total to decide whether
                // anything is missing.
                long currentLength = fs.Length;
                Debug.Log(currentLength);
                try
                {
                    // GetLength rethrows on failure. The call sits inside the try block, so a
                    // failed HEAD is handled by the catch below, which closes fs.
                    long totalLength = GetLength(m_DownLoadURL);
                    // A HEAD response without Content-Length reports -1; this test is then false,
                    // and the else branch runs.
                    if (currentLength < totalLength)
                    {
                        System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(m_DownLoadURL);
                        request.Referer = requestReferer;
                        if (startPos > 0)
                        {
                            // AddRange asks for the bytes from startPos to the end. The int cast
                            // limits the offset to int.MaxValue.
                            request.AddRange((int)startPos);
                        }
                        System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                        // A server that ignores the range answers 200 with the whole file instead
                        // of 206. The temp file is then emptied and refilled from the start,
                        // rather than getting the start appended twice.
                        if (startPos > 0 && response.StatusCode != System.Net.HttpStatusCode.PartialContent)
                        {
                            fs.SetLength(0);
                            fs.Seek(0, SeekOrigin.Begin);
                            currentLength = 0;
                        }
                        Stream stream = response.GetResponseStream();
                        // Data is copied in 1 KB chunks, and progress is updated after each chunk.
                        byte[] buffer = new byte[1024];
                        int readSize = 0;
                        readSize = stream.Read(buffer, 0, buffer.Length);
                        while (readSize > 0)
                        {
                            // Close sets isStop, which ends the copy after the current chunk. The
                            // partial temp file is kept, currentLength stays below totalLength so
                            // no rename happens, and Close has already cleared downToDo.
                            if (isStop)
                            {
                                break;
                            }
                            fs.Write(buffer, 0, readSize);
                            currentLength += readSize;
                            progress = (float)currentLength / (float)totalLength;
                            readSize = stream.Read(buffer, 0, buffer.Length);
                            // Set only after the first chunk, so UpdateGetProgress ignores this
                            // worker until bytes have actually arrived.
                            m_IsDowning = true;
                        }
                        stream.Close();
                        stream.Dispose();
                    }
                    else
                    {
                        progress = 100f;
                        ChangeTempName();
                    }
                    // The temp file is closed before the rename check, so its handle is released.
                    fs.Close();
                    fs.Dispose();
                    // The temp file becomes the real file only once every byte is present.
                    if (currentLength >= totalLength)
                    {
                        ChangeTempName();
                    }
                    m_IsDowning = false;
                    // downToDo touches Unity objects, so Update runs it on the main thread.
                    isDone = true;
                }
                catch (Exception e)
                {
                    // On failure isDone stays false, so no callback runs. The temp file keeps the
                    // bytes written so far for the next attempt.
                    Debug.Log(e.ToString());
                    m_IsDowning = false;
                    fs.Close();
                    fs.Dispose();
                }
            }
            /// <summary>
            /// 下载完成后把临时文件改为正式文件
            /// </summary>
            private void ChangeTempName()
            {
                Debug.Log(string.Format("原本名字改变为：{0}", m_TempName));
                Debug.Log(string.Format("名字改变为：{0}", m_FileName));
                // The existence check makes a second call a no-op once the temp file has been
                // renamed.
                if (File.Exists(m_TempName))
                {
                    try
                    {
                        // File.Move throws if the real file already exists. The exception is
                        // rethrown and then logged by the catch in Down.
                        File.Move(m_TempName, m_FileName);
                        Debug.Log("改名成功");
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e.ToString());
                        throw;
                    }
                }
            }
            /// <summary>
            /// Unlike progress, this returns a percentage from 0 to 100: 250 bytes of 1000 on disk
            /// gives 25. It makes a synchronous HEAD request whenever the real file does not exist
            /// yet.
            /// </summary>
            public float GetCurrentProgress()
            {
                string fileName = m_FileName;
                string url = m_DownLoadURL;
                float currentProgress = 0f;
                if (File.Exists(fileName))
                {
                    Debug.Log("存在");
                    currentProgress = 100f;
                }
                else
                {
                    // OpenOrCreate creates an empty temp file if none exists, so calling this
                    // before a download leaves a zero-length temp file behind.
                    FileStream fs = new FileStream(m_TempName, FileMode.OpenOrCreate, FileAccess.Read);
                    long currentLength = fs.Length;
                    fs.Close();
                    long totalLength = GetLength(url);
                    Debug.Log(string.Format("得到的进度：当前的长度{0},总共的长度{1}", currentLength, totalLength));
                    currentProgress = (float)currentLength / (float)totalLength * 100f;
                }
                return currentProgress;
            }
            /// <summary>
            /// 得到服务器上文件的长度
            /// </summary>
            private long GetLength(string url)
            {
                Debug.Log(url);
                System.Net.HttpWebRequest request = null;
                // For https, the process-wide validation callback is set, and this request is
                // forced to HTTP/1.0.
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                    request = System.Net.WebRequest.Create(url) as System.Net.HttpWebRequest;
                    request.ProtocolVersion = System.Net.HttpVersion.Version10;
                }
                else
                {
                    request = System.Net.WebRequest.Create(url) as System.Net.HttpWebRequest;
                }
                try
                {
                    // HEAD returns headers only, so the file's Content-Length is read without
                    // downloading the file. Failures are logged and rethrown to the caller.
                    request.Method = "HEAD";
                    request.Referer = "media.example";
                    System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                    return response.ContentLength;
                }
                catch (Exception e)
                {
                    Debug.Log("错误" + e);
                    throw;
                }
            }
            private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                       System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
            {
                return errors == System.Net.Security.SslPolicyErrors.None;
            }
            /// <summary>
            /// Called from the main thread. The worker sees isStop at its next chunk, so the stop
            /// is not immediate.
            /// </summary>
            public void Close()
            {
                Debug.Log(string.Format("{0}下载关闭", ToString()));
                m_IsDowning = false;
                isStop = true;
            }
            public bool GetIsDowning()
            {
                return m_IsDowning;
            }
        }
    }
    #endregion

    #region 异步加载场景
    /// <summary>
    /// Drives a loading value from 0 to 100 in three phases. Eight ticks come before loading
    /// starts, the async load then fills 8 to 88, and one step per frame follows up to 100, at
    /// which point the scene may activate.
    /// </summary>
    private class AsyProgress : MonoBehaviour
    {
        private AsyncOperation asy;
        private bool flag;
        private int progress;
        public void Start()
        {
            asy = null;
            flag = false;
            progress = 0;
        }
        public int AsyGetProgress()
        {
            return progress;
        }
        public void Update()
        {
            if (asy != null && !flag)
            {
                // Maps load progress onto the range 8 to 88: 0.5 gives 48 and 0.9 gives 80. With
                // allowSceneActivation false, Unity holds progress at 0.9, so the 0.88 threshold
                // hands over to the per-frame phase.
                progress = 8 + (int)(asy.progress * 80f);
                if (asy.progress > 0.88f)
                {
                    flag = true;
                }
            }
            if (flag)
            {
                // One step per frame: starting from 80, the value reaches 100 after 20 frames.
                progress++;
                if (progress >= 100)
                {
                    progress = 100;
                    // Activation is allowed only once the shown value reaches 100, so the scene
                    // switches when the bar is full.
                    asy.allowSceneActivation = true;
                }
            }
        }
        IEnumerator AsyLoadScene(string sceneName)
        {
            for (int i = 0; i < 8; i++)
            {
                // An int yield is treated like yield return null and waits one frame. This loop
                // therefore takes eight frames in total, not 30 frames or seconds each.
                yield return 30;
                progress++;
            }
            asy = Application.LoadLevelAsync(sceneName);
            // Holding activation lets the load finish in the background while the progress value
            // keeps counting.
            asy.allowSceneActivation = false;
            yield return asy;
        }
    }
    #endregion

    #region 事件监听
    /// <summary>
    /// Deriving from EventTrigger makes Unity's EventSystem call these overrides. Each one forwards
    /// this GameObject to the matching delegate if one is set. The delegates are plain fields, so =
    /// replaces a handler and += adds one.
    /// </summary>
    public class EventTriggerListener : EventTrigger
    {
        public delegate void VoidDelegate(GameObject go);
        public VoidDelegate onClick;
        public VoidDelegate onDown;
        public VoidDelegate onEnter;
        public VoidDelegate onExit;
        public VoidDelegate onUp;
        public VoidDelegate onSelect;
        public VoidDelegate onUpdateSelect;

        /// <summary>
        /// Returns the existing listener or adds one, so calling Get twice never stacks two
        /// listeners on one object.
        /// </summary>
        public static EventTriggerListener Get(GameObject go)
        {
            EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
            if (listener == null)
            {
                listener = go.AddComponent<EventTriggerListener>();
            }
            return listener;
        }
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (onClick != null)
            {
                onClick(gameObject);
            }
        }
        public override void OnPointerDown(PointerEventData eventData)
        {
            if (onDown != null)
            {
                onDown(gameObject);
            }
        }
        public override void OnPointerUp(PointerEventData eventData)
        {
            if (onUp != null)
            {
                onUp(gameObject);
            }
        }
        public override void OnPointerEnter(PointerEventData eventData)
        {
            if (onEnter != null)
            {
                onEnter(gameObject);
            }
        }
        public override void OnPointerExit(PointerEventData eventData)
        {
            if (onExit != null)
            {
                onExit(gameObject);
            }
        }
        public override void OnSelect(BaseEventData eventData)
        {
            if (onSelect != null)
            {
                onSelect(gameObject);
            }
        }
        public override void OnUpdateSelected(BaseEventData eventData)
        {
            if (onUpdateSelect != null)
            {
                onUpdateSelect(gameObject);
            }
        }
    }
    /// <summary>
    /// Finds the children named Button and Image directly under this object and sends clicks on
    /// both to OnButtonClick, which only reacts to the button.
    /// </summary>
    public class BlackBg : MonoBehaviour
    {
        private Button button;
        private Image image;
        void Start()
        {
            button = transform.Find("Button").GetComponent<Button>();
            image = transform.Find("Image").GetComponent<Image>();
            EventTriggerListener.Get(button.gameObject).onClick = OnButtonClick;
            EventTriggerListener.Get(image.gameObject).onClick = OnButtonClick;
        }
        private void OnButtonClick(GameObject go)
        {
            // Clicks on the image also arrive here, but their GameObject differs from the
            // button's, so nothing happens for them.
            if (go == button.gameObject)
            {
                Debug.Log("DoSomeThings");
            }
        }
    }
    #endregion

    #region 视频状态
    /// <summary>
    /// BaseMovieState's methods are virtual and OverrideMovieState overrides them, so a call
    /// through a BaseMovieState reference runs the override. MovieState has the same names without
    /// virtual dispatch. All of the bodies are empty.
    /// </summary>
    public class BaseMovieState
    {
        public virtual void Init()
        {
        }
        public virtual void Open()
        {
        }
        public virtual void Pause()
        {
        }
        public virtual void Close()
        {
        }
    }
    public class OverrideMovieState : BaseMovieState
    {
        public override void Init()
        {
        }
        public override void Open()
        {
        }
        public override void Pause()
        {
        }
        public override void Close()
        {
        }
    }
    public class MovieState
    {
        public void Init()
        {
        }
        public void Open()
        {
        }
        public void Pause()
        {
        }
        public void Close()
        {
        }
    }
    #endregion

    #region 摄像机相关
    /// <summary>
    /// 摄像机使用动画震动[废除，改用动画]
    /// </summary>
    /// <param name="index">抖动的范围</param>
    /// <param name="obj">相机</param>
    public static void ZhenDong(GameObject obj, float index)//focase
    {
        // Shakes obj through iTween, only along Y, by index units for 1 second. A null obj does
        // nothing.
        if (obj != null)
        {
            iTween.ShakePosition(obj, new Vector3(0, index, 0), 1);
        }
    }
    #endregion

    #region 摄像机dowhat动画
    public static void DrawPath(Transform[] path)
    {
        if (path != null)
        {
            // iTween's DrawLine and DrawPath draw with Gizmos, so they show only when called from
            // OnDrawGizmos in the editor. They draw a straight yellow polyline and a red curved
            // path through the same points.
            iTween.DrawLine(path, Color.yellow);
            iTween.DrawPath(path, Color.red);
        }
     }
    /// <summary>
    /// One Hashtable reused by Path and MoveTo. Each clears it first because Hashtable.Add throws
    /// on a key that is already present.
    /// </summary>
    static Hashtable argsPath = new Hashtable();
    public static void Path(GameObject obj,Transform[] path, float speed, bool point = true, bool lookAt = false)//game layer
    {
        if (path != null)
        {
            argsPath.Clear();
            argsPath.Add("path", path);
            argsPath.Add("easeType", iTween.EaseType.linear);
            argsPath.Add("speed", speed);
            // movetopath true moves the object to the path's first point before following the
            // path; orienttopath turns the object to face along the path.
            argsPath.Add("movetopath", point);
            argsPath.Add("orienttopath", lookAt);
            iTween.MoveTo(obj, argsPath);
        }
        else 
        {
            Debug.Log("没有路径");
        }
    }

    public static void MoveTo(GameObject obj, float speed, Vector3 n_MoveTo, Action _EndDo = null, string n_Move = "none", string Color = "_SpecColor", bool useTime = false, float yanChi = 1f) //iTween.MoveTo(camera, path,speed,true,false)第一种状态
    {
        argsPath.Clear();
        // The event component is added once, and SetEndEvent replaces its end callback. A second
        // MoveTo on the same object before the first finishes therefore takes over the callback.
        ItweenEvent m_Itween = obj.GetComponent<ItweenEvent>();
        if (m_Itween == null) 
        {
            m_Itween = obj.AddComponent<ItweenEvent>();
        }
        m_Itween.SetEndEvent(_EndDo);

        argsPath.Add("easeType", iTween.EaseType.linear);
        // With useTime true, the value goes to iTween as a speed. Otherwise it is the duration in
        // seconds under the time key.
        if (useTime)
        {
            argsPath.Add("speed", speed);
        }
        else 
        {
            argsPath.Add("time", speed);
        }

        argsPath.Add("NamedValueColor", Color);//颜色
        // The move starts after yanChi seconds, 1 by default.
        argsPath.Add("delay", yanChi);
        if (n_Move == "none")
        {
            argsPath.Add("loopType", "none");
        }
        else
        {
            argsPath.Add("loopType", n_Move);
        }

        // iTween calls these by method name on the target object. ItweenEvent supplies
        // AnimationStart and AnimationEnd, so the callback given to SetEndEvent runs when the move
        // completes.
        argsPath.Add("onstart", "AnimationStart");
        argsPath.Add("onstartparams", 5f);
        argsPath.Add("onstarttarget", obj);//执行函数的目标
        //移动结束后的执行
        argsPath.Add("oncomplete", "AnimationEnd");
        argsPath.Add("oncompleteparams", "end");
        argsPath.Add("oncompletetarget", obj);
        //移动渐变执行的
        argsPath.Add("onupdate", "AnimationUpdate");
        argsPath.Add("onupdatetarget", obj);
        argsPath.Add("onupdateparams", true);
        //移动路径
        argsPath.Add("position", n_MoveTo);
        iTween.MoveTo(obj, argsPath);
    }
    /// <summary>
    /// 动画事件
    /// </summary>
    public class ItweenEvent : MonoBehaviour
    {
        private Action mStartTodo;
        private Action mEndTodo;
        private void AnimationStart() 
        {
            if (mStartTodo != null)
            {
                mStartTodo();
            }
        }
        private void AnimationEnd() //移动到特定路径之后转变状态
        {
            if (mEndTodo != null)
            {
                mEndTodo();
            }
        }
        public void SetEndEvent(Action _EndTodo)
        {
            mEndTodo = _EndTodo;
        }
    }
    /// <summary>
    /// 停止动画
    /// </summary>
    public static void ItweenStop() 
    {
        // iTween.Stop without arguments stops every running iTween in the scene, not only the ones
        // started here.
        iTween.Stop();
    }
    #endregion

    #region 初始化系统
    /// <summary>
    /// 得到基础路径
    /// </summary>
    /// <returns></returns>
    public static string BasePath = Application.persistentDataPath + "/";
    /// <summary>
    /// Returns persistentDataPath with a trailing slash, read once when the class is initialised.
    /// </summary>
    public static string GetBasePath() 
    {
        return BasePath;
    }

    /// <summary>
    /// 场景控制
    /// </summary>
    /// <param name="sceneName">场景名字</param>
    private void LoadSceneManager(string sceneName)
    {
        Application.LoadLevel(sceneName);
        Application.LoadLevelAsync(sceneName);
        Application.LoadLevelAdditive(sceneName);
        Application.LoadLevelAdditiveAsync(sceneName);
    }

    #endregion

    #region UI切换
    /// <summary>
    /// 选择选项卡带img同步MonoBehaviour使用
    /// </summary>
    /// <param name="allImage">所有选项卡UI</param>
    /// <param name="show">当前显示的UI</param>
    public static void ImageShow(Image[] allImage, Image show = null)
    {
        if (allImage != null)
        {
            for (int i = 0; i < allImage.Length; i++)
            {
                // Every image is set to white at 40% alpha, and then show is set to full opacity;
                // show need not be in the array. Any earlier colour tint is replaced by white in
                // both cases.
                allImage[i].color = new Color(1f, 1f, 1f, 0.4f);
            }
            if (show != null)
            {
                show.color = new Color(1f, 1f, 1f, 1f);
            }
        }
        else
        {
            Debug.Log("Image没有值");
        }
    }
    public static void ImageShowList(List<Image> allImage, Image show = null) 
    {
        if (allImage != null)
        {
            for (int i = 0; i < allImage.Count; i++)
            {
                allImage[i].color = new Color(1f, 1f, 1f, 0.4f);
            }
            if (show != null)
            {
                show.color = new Color(1f, 1f, 1f, 1f);
            }
        }
        else
        {
            Debug.Log("Image没有值");
        }
    }
    /// <summary>
    /// 选择选项卡带物体同步 MonoBehaviour使用
    /// </summary>
    public static void ObjectShow(GameObject[] allObject, GameObject show = null)
    {
        // All objects are deactivated first, so among them only show, if given, ends up active.
        for (int i = 0; i < allObject.Length; i++)
        {
            allObject[i].SetActive(false);
        }
        if (show != null)
        {
            show.SetActive(true);
        }
    }
    public static IEnumerator ObjectShan(GameObject obj, Action toDo = null, float time = 0.5f, int ciCount = 2) 
    {
        for (int i = 0; i < ciCount; i++)
        {
            yield return new WaitForSeconds(time);
            obj.SetActive(false);
            yield return new WaitForSeconds(time);
            obj.SetActive(true);
        }
        if (toDo != null) {
            toDo();
        }
    }
    public static void ObjectShow(List<GameObject> allObject, string show = null)
    {
        for (int i = 0; i < allObject.Count; i++)
        {
            allObject[i].SetActive(false);
        }
        if (show != null)
        {
            // Matching is by name, so every object carrying that name is activated. A name that
            // matches nothing leaves all of them inactive.
            foreach (GameObject obj in allObject) 
            {
                if(obj.name == show)
                {
                     obj.SetActive(true);
                }
            }
            
        }
    }

    #endregion

    #region UnityApi
    /// <summary>
    /// 得到基础变化
    /// </summary>
    /// <param name="obj">物体</param>
    /// <returns>基础对象的基础变换，可能生成的</returns>
    public static GameObject CopyObjPosition(GameObject obj)
    {
        // Creates an empty marker under the same parent with the same local position, rotation and
        // scale, named after the object: Door gives DoorPosition. BasePosition does the same.
        GameObject generalObj = new GameObject( obj.name+"Position");
        generalObj.transform.parent = obj.transform.parent;
        SameTransform(generalObj, obj);
        return generalObj;
    }
    /// <summary>
    /// 随机int
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static int Range(int a, int b) 
    {
        // The integer overload of Random.Range excludes the maximum: Range(0, 3) returns 0, 1 or
        // 2.
        return UnityEngine.Random.Range(a, b);
    }

    /// <summary>
    /// 每个姓氏平均出现多个字包含复姓
    /// </summary>
    /// <param name="chars">姓氏</param>
    /// <param name="Length">内容</param>
    /// <returns></returns>
    public string GetStrRandomSurname(string[] chars, int Length)
    {
        int maxIndex = chars.Length;//限制长度
        var nameBuilder = new StringBuilder(maxIndex);//获取字符 串内存
        for (int i = 0; i < Length; i++)
        {
            // Picks Length entries at random, with repeats allowed. With chars {"A", "BC"} and a
            // Length of 2, the result may be AA, ABC, BCA or BCBC. The builder capacity is only a
            // starting size.
            nameBuilder.Append(chars[UnityEngine.Random.Range(0, maxIndex)]);
        }
        return nameBuilder.ToString();
    }
    public static void Shake() 
    {
        Handheld.Vibrate();
    }

    /// <summary>
    /// 得到当前游戏持续时间
    /// </summary>
    /// <returns></returns>
    public static float GetRunTime() 
    {
        // realtimeSinceStartup keeps counting while the game is paused with a timeScale of 0.
        float reTime = Time.realtimeSinceStartup;
        Debug.Log(string.Format("Time:{0}", reTime)); ;
        return reTime;
    }

    /// <summary>
    /// 得到系统当前时间和日期，可以在data里添加数据
    /// </summary>
    /// <returns>当前时间和日期，可以在data里添加数据</returns>
    public static string GetNowTime(string data = null) 
    {
        // DateTime.Now gives local time, and ToString formats it with the current culture, so the
        // text differs between devices. data, when given, follows after one space.
        String strFormat = DateTime.Now.ToString();
        if (data != null)
        {
            strFormat = strFormat + " " + data;
        }
        return strFormat;
    }

    /// <summary>
    /// 初始化系统:电脑无效
    /// </summary>
    public static void InitSystem() 
    {
        QualitySettings.vSyncCount = 0;//垂直同步 0为关闭
        // targetFrameRate is only honoured while vSyncCount is 0, which is why vertical sync is
        // switched off first.
        Application.targetFrameRate = 30;//30帧
        Screen.sleepTimeout = SleepTimeout.NeverSleep;//移动端不休眠
        // Restores normal game speed in case it was paused or slowed earlier.
        Time.timeScale = 1;
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="audio"></param>
    public static void SoundPlay(AudioSource audio) 
    {
        audio.Play();
    }
    #endregion

    #region 有意义的数据处理
    /// <summary>
    /// 保留指定位数的小数
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static float GetFloatPoint(float data, int wei = 3)
    {
        // Scales by 10 to the power wei, rounds, and scales back: 3.14159 with a wei of 3 gives
        // 3141.59, which rounds to 3142, giving 3.142. Mathf.Round sends exact halves to the even
        // neighbour. yu is an int, so a wei above 9 overflows it.
        int yu = 1;
        for (int i = 0; i < wei; i++)
        {
            yu = yu * 10;
        }
        return Mathf.Round(data * yu) / yu;
    }
    /// <summary>
    /// 数学常用
    /// </summary>
    //.Abs取绝对值2.Pow两数的幂  3.平方根   4.四舍五入
    public static void GetMathf() 
    {
        // The results are computed and discarded: 10.52, 32, about 1.414, 10 and 10.
        Mathf.Abs(10.52f);//取绝对值
        Mathf.Pow(2, 5);//2的5次幂
        Mathf.Sqrt(2);//开平方
        Mathf.RoundToInt(10.2f);//四舍五入为整数
        Mathf.Round(10.2f);//四舍五入为float
    }
    /// <summary>
    /// 数组---冒泡算法从小到大排序
    /// </summary>
    /// <param name="listInt"></param>
    /// <returns></returns>
    public static int[] IntSort(int[] listInt)
    {
        // An in-place bubble sort that returns the same array it was given, so the caller's array
        // is reordered. In the first pass, [3,1,2] becomes [1,3,2] and then [1,2,3]. The second
        // pass swaps nothing, so the loop stops early. A null or empty array returns null.
        try
        {
            if (listInt != null && listInt.Length > 0)
            {
                for (int i = 0; i < listInt.Length - 1; i++)
                {
                    bool flag = false;//就否在执行的过程中被插队进行过交换操作
                    for (int j = 0; j < listInt.Length - i - 1; j++)
                    {
                        // The strict comparison never swaps equal values, so their order is kept.
                        if (listInt[j] > listInt[j + 1])
                        {
                            int itemp = listInt[j];
                            listInt[j] = listInt[j + 1];
                            listInt[j + 1] = itemp;
                            flag = true;//如果有更小的数据再前面，交换顺序
                        }
                    }
                    if (!flag) break;
                }
                for (int i = 0; i < listInt.Length; i++) 
                {
                    Debug.Log(listInt[i]);
                }
                return listInt;
            }
            else 
            {
                return null;
            }
        }
        catch (Exception)
        {
            return null;
        }
    }
    /// <summary>
    /// 根据Y值以及x值确定优先级进行排序，类似于舞台的初始站位
    /// </summary>
    /// <param name="listVector2"></param>
    /// <returns></returns>
    public Vector2[] Vector2Sort(Vector2[] listVector2)
    {
        // Sorts in place by y, then by x when the y values are equal: (2,1), (0,1), (1,0) ends as
        // (1,0), (0,1), (2,1). The same early exit as in IntSort applies, and a null or empty
        // array returns null.
        try
        {
            if (listVector2 != null && listVector2.Length > 0)
            {
                for (int i = 0; i < listVector2.Length - 1; i++)
                {
                    bool flag = false;//就否在执行的过程中被插队进行过交换操作
                    for (int j = 0; j < listVector2.Length - i - 1; j++)
                    {
                        if (listVector2[j].y > listVector2[j + 1].y)
                        {
                            Vector2 itemp = listVector2[j];
                            listVector2[j] = listVector2[j + 1];
                            listVector2[j + 1] = itemp;
                            flag = true;//如果有更小的数据再前面，交换顺序
                        }
                        else if (listVector2[j].y == listVector2[j + 1].y && listVector2[j].x > listVector2[j + 1].x) 
                        {
                            Vector2 itemp = listVector2[j];
                            listVector2[j] = listVector2[j + 1];
                            listVector2[j + 1] = itemp;
                            flag = true;//如果有更小的数据再前面，交换顺序
                        }
                    }
                    if (!flag) break;
                }
                for (int i = 0; i < listVector2.Length; i++)
                {
                    Debug.Log(listVector2[i]);
                }
                return listVector2;
            }
            else
            {
                return null;
            }
        }
        catch (Exception)
        {
            return null;
        }
    }

    
    /// <summary>
    /// 利用递归解决斐波那契公式
    /// </summary>
    /// <param name="i">次数序列</param>
    /// <returns></returns>
    //首先考虑最小的情况
    public static int GetDiGuiNum(int i) 
    {
        // Fibonacci, with 0 for an i of 0 or below and 1 for an i of 1 or 2, so 6 gives 8. Every
        // call makes two more, so an i of 30 takes about 1.66 million calls. Results for an i
        // above 46 exceed int.
        if (i <= 0)
        {
            return 0;
        }
        else if (i > 0 && i <= 2)
        {
            return 1;
        }
        return GetDiGuiNum(i - 1) + GetDiGuiNum(i - 2);
    }
    #endregion
    /// <summary>
    /// += adds the handler to the static event, so adding the same delegate twice makes it run
    /// twice per EventDo.
    /// </summary>
    public static void AddEvent(Action toDo) 
    {
        RenvozaHelper.eventActionDo += toDo;
    }
        public static void EventDo() 
    {
        // The event is null until AddEvent has run, so EventDo must come after at least one
        // AddEvent.
        eventActionDo();
    }

        /// <summary>
        /// 按体、面、线复制物体，复制完成后删除原物体
        /// </summary>
        /// <param name="baseObj"></param>
        /// <param name="jianju"></param>
        /// <param name="copyType"></param>
        /// <param name="bianChang">体积内容</param>
        public static void CopyObj(GameObject baseObj,  float jianju = 0.1f, int copyType = 1, int bianChang = 1) 
        {
            //3个参数 基础物体，体还是面还是线，指数,间距
            if (bianChang >= 2 && jianju > 0 && baseObj != null)
            {
                // Copies sit on a grid that starts at the base's local position and steps by
                // jianju. With bianChang 3, jianju 0.1 and copyType 2, there are 2 by 2 copies at
                // x and y offsets of 0 and 0.1, and the first sits exactly where the base was.
                float[] pos = new float[3] { baseObj.transform.localPosition.x, baseObj.transform.localPosition.y, baseObj.transform.localPosition.z };
                switch (copyType)
                {
                    // Type 1 fills a cube of (bianChang - 1) cubed copies, type 2 a square of
                    // (bianChang - 1) squared, and type 3 a row of bianChang - 1.
                    case 1:
                        for (int i = 0; i < bianChang - 1; i++)
                        {
                            //这样循环得到体的主要类型
                            for (int j = 0; j < bianChang - 1; j++)//竖向
                            {
                                for (int x = 0; x < bianChang - 1; x++)//横向
                                {
                                    GameObject obj = GameObject.Instantiate(baseObj) as GameObject;
                                    obj.transform.parent = baseObj.transform.parent;
                                    // Parent, scale and position are set after Instantiate, so
                                    // each copy sits in the base's local space with the same
                                    // scale.
                                    obj.transform.localScale = baseObj.transform.localScale;
                                    obj.transform.localPosition = new Vector3(pos[0] + x * jianju, pos[1] + j * jianju, pos[2] + i * jianju);
                                }
                            }
                        }
                        break;
                    case 2:
                        for (int j = 0; j < bianChang - 1; j++)//竖向
                        {
                            for (int x = 0; x < bianChang - 1; x++)//横向
                            {

                                GameObject obj = GameObject.Instantiate(baseObj) as GameObject;
                                obj.transform.parent = baseObj.transform.parent;
                                obj.transform.localScale = baseObj.transform.localScale;
                                obj.transform.localPosition = new Vector3(pos[0] + x * jianju, pos[1] + j * jianju, pos[2]);
                       
                            }
                        }
                        break;
                    case 3:
                        for (int x = 0; x < bianChang - 1; x++)//横向
                        {
                            GameObject obj = GameObject.Instantiate(baseObj) as GameObject;
                            obj.transform.parent = baseObj.transform.parent;
                            obj.transform.localScale = baseObj.transform.localScale;
                            obj.transform.localPosition = new Vector3(pos[0] + x * jianju, pos[1], pos[2]);
                        }
                        break;
                    default:
                        Debug.Log("类型只能为：1体 2面 3线");
                        break;
                }
                // Destroy takes effect at the end of the frame. The copies are separate objects,
                // so they stay.
                Destroy(baseObj);
            }
            else
            {
                Debug.Log("边长必须大于1，物体不能为空，间距必须大于0");
            }
        }
        /// <summary>
        /// 一个指示引导的物体按顺序执行
        /// </summary>
        static List<GameObject> tip = new List<GameObject>();
        /// <summary>
        /// Gate for FingerDoOnce. The first call runs its action and sets the gate; FingerInit, or
        /// the end of a one-finger touch in FingerDo, clears it again.
        /// </summary>
        static bool m_DoOnce = false;
        public static void TipInit(GameObject[] allTip) 
        {
            // The list is rebuilt from the array and the expected index set back to 0, so TipInit
            // starts a fresh sequence.
            tip.Clear();
            tipIndex = 0;
            for (int i = 0; i < allTip.Length; i++)
            {
                tip.Add(allTip[i]);
            }
        }
        public static void Tip(int index) 
        {

            // Only the expected step advances. After TipInit, Tip(0) shows step 0 and then waits
            // for 1, while a later Tip(2) only hides step 2 and logs. The shown step's Animator,
            // if there is one, plays the state named after the step's GameObject.
            if (index == tipIndex)
            {
                tipIndex++;
                for (int i = 0; i < tip.Count; i++)
                {
                    tip[i].SetActive(false);
                }
                // An index outside the list throws ArgumentOutOfRangeException.
                tip[index].SetActive(true);
                if (tip[index].GetComponent<Animator>() != null)
                {
                    tip[index].GetComponent<Animator>().Play(tip[index].name);
                }

            }
            else 
            {
                Debug.Log(index + "不是当前应该执行状态");
                tip[index].SetActive(false);
            }
        }
        public static void TipEnd() 
        {
            // Hides all steps, but only after every step has been shown or after TipClose.
            if (tipIndex >= tip.Count)
            {
                for (int i = 0; i < tip.Count; i++)
                {
                    tip[i].SetActive(false);
                }
            }
        }
        public static void TipClose() 
        {
            // Marks every step as done so that TipEnd hides them all at once.
            tipIndex = tip.Count;
            TipEnd();
        }

        #region 自动旋转
        /// <summary>
        /// 强制手机自动旋转为左边横屏
        /// </summary>
        public static void AutoLeft() 
        {
            // Setting a fixed orientation switches automatic screen rotation off until
            // Screen.orientation is set to AutoRotation.
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        /// <summary>
        /// 强制手机自动旋转为竖屏
        /// </summary>
        public static void AutoUp() 
        {
            Screen.orientation = ScreenOrientation.Portrait;
        }
        #endregion

        #region 加密
        public static void MD5Init() 
        {
            // Creates the shared hasher and stores the upper-case hex digest of inputString in
            // hashString. VerifyMD5Hash relies on the md5Hash created by this call.
            md5Hash = System.Security.Cryptography.MD5.Create();
            // 通过使用 GetMd5Hash 方法对输入字符串加密并打印该字符串。
            hashString = GetMD5Hash(md5Hash, inputString);
            hashString = hashString.ToUpper();
        }
        // Hash an input string and return the hash as
        // a 32 character hexadecimal string.
        static string GetMD5Hash(System.Security.Cryptography.MD5 md5Hash, string input)
        {
            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // x2 writes each of the 16 digest bytes as two lower-case hex digits, giving 32
                // characters; a byte of 10 becomes 0a.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        /// <summary>
        /// Verifies that a hash has matches the hash of an input string.
        /// </summary>
        /// <param name="input">The input string.</param>
        /// <param name="hash">Hash value to verifiy.</param>
        /// <returns></returns>
        public static bool VerifyMD5Hash(string input, string hash)
        {
            // Hash the input.
            string hashOfInput = GetMD5Hash(md5Hash, input);

            // Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            // OrdinalIgnoreCase makes the lower-case digest computed here match the upper-case
            // form that MD5Init stores.
            if (0 == comparer.Compare(hashOfInput, hash))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 工具
        /// <summary>
        /// 得到基础变化
        /// </summary>
        /// <param name="obj">物体</param>
        /// <returns>基础对象的基础变换，可能生成的</returns>
        public static GameObject BasePosition(GameObject obj)
        {
            // Same as CopyObjPosition: an empty object under the same parent with the same local
            // transform.
            GameObject generalObj = new GameObject(obj.name + "Position");
            generalObj.transform.parent = obj.transform.parent;
            SameTransform(generalObj, obj);
            return generalObj;
        }
        /// <summary>
        /// 归位
        /// </summary>
        /// <param name="a">要归位的物体</param>
        /// <param name="b">被归的物体</param>
        public static void GuiWei(GameObject a, GameObject b)
        {
            if (b != null)
            {
                // Reparenting first keeps a's world pose. SameTransform then overwrites the local
                // values, so a lands exactly on b.
                a.transform.parent = b.transform.parent;
                RenvozaHelper.SameTransform(a, b);
            }
        }
        /// <summary>
        /// 设置坐标
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        public static void SameTransform(GameObject a, GameObject b) 
        {
            if (b != null&&a!=null)
            {
                // Copies local values only, so a matches b in world space only when both share a
                // parent, as GuiWei arranges.
                a.transform.localPosition = b.transform.localPosition;
                a.transform.localRotation = b.transform.localRotation;
                a.transform.localScale = b.transform.localScale;
            }
        }
        public static void RecTransform(Image a, Image b)
        {
            // Size and anchored position are copied, but anchors and pivot are not, so the result
            // matches b only when those are already equal.
            a.rectTransform.sizeDelta = b.rectTransform.sizeDelta;
            a.rectTransform.anchoredPosition = b.rectTransform.anchoredPosition;
        }
        /// <summary>
        /// 连线
        /// </summary>
        /// <param name="_line">连线实体</param>
        /// <param name="_initPosition">初始位置</param>
        /// <param name="_newPosition">终点位置</param>
        /// <param name="_CuXi">绘线精细值</param>
        public static void DrawLine(LineRenderer _line, GameObject _initPosition, GameObject _newPosition,float _CuXi = 0.002f) 
        {
            // Uses the legacy LineRenderer setters: two points at the objects' world positions, a
            // colour running from black to red, and the same width at both ends. The points land
            // in world space while useWorldSpace is on, which is the LineRenderer default. They
            // are fixed at call time, so the method must be called again when either object moves.
            _line.SetVertexCount(2);
            _line.SetColors(Color.black,Color.red);
            _line.SetWidth(_CuXi, _CuXi);
            _line.SetPosition(0, _initPosition.transform.position);
            _line.SetPosition(1, _newPosition.transform.position);
        }
        /// <summary>
        /// 画实线函数
        /// </summary>
        public static void DrawLine() 
        {
        }
        /// <summary>
        /// 画虚线函数
        /// </summary>
        public static void DrawXuLine() 
        {
        }

        #endregion

        #region 抓取物体控制界面旋转缩放
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="obj"></param>
        public static void FingerInit(GameObject obj) 
        {
            // Starts the gesture state: keyboard debugging on, x and y seeded from the object's
            // rotation, and the FingerDoOnce gate open.
            fingerDebug = true;
            Vector3 eulerAngles = obj.transform.eulerAngles;
            x = eulerAngles.y;
            y = eulerAngles.x;//参数由面板的正负决定
            m_DoOnce = false;
        }
        /// <summary>
        /// 设置启动关闭调试
        /// </summary>
        /// <param name="isDo"></param>
        public static void FingerDebug(bool isDo)
        {
            fingerDebug = isDo;
        }
        /// <summary>
        /// 手势执行一次
        /// </summary>
        /// <param name="m_Do"></param>
        public static void FingerDoOnce(Action m_Do) 
        {
            // Runs m_Do once, then blocks until FingerInit or a touch ending in FingerDo clears
            // the gate.
            if (!m_DoOnce)
            {
                m_Do();
                m_DoOnce = true;
            }
        }
        /// <summary>
        /// 手势动作
        /// </summary>
        /// <param name="m_Left"></param>
        /// <param name="m_Right"></param>
        /// <param name="m_Up"></param>
        /// <param name="m_Down"></param>
        /// <param name="m_Max"></param>
        /// <param name="m_Mix"></param>
        /// <param name="m_End"></param>
        public static void FingerDo(Action m_Left = null, Action m_Right = null, Action m_Up = null, Action m_Down = null, Action m_Max = null, Action m_Mix = null, Action m_End = null) 
        {
            // Must be called every frame. A single moving finger is classified from the Mouse X
            // and Mouse Y axes. When that finger lifts, the FingerDoOnce gate is reset and m_End
            // is called.
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    x = Input.GetAxis("Mouse X");
                    y = Input.GetAxis("Mouse Y");
                    // SlideCharge returns null when neither axis dominates. That falls to the
                    // default case, which calls nothing.
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            if (m_Left != null) 
                            {
                                m_Left();
                            }
                            break;
                        case "right":
                            if (m_Right != null)
                            {
                                m_Right();
                            }
                            break;
                        case "up":
                            if (m_Up != null)
                            {
                                m_Up();
                            }
                            break;
                        case "down":
                            if (m_Down != null)
                            {
                                m_Down();
                            }
                            break;
                        default:
                            break;
                    }

                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    m_DoOnce = false;
                    if (m_End != null) 
                    {
                        m_End();
                    }
                }
            }
            // With two or more fingers, the distance between the first two is compared with last
            // frame's: a growing distance calls m_Max and a shrinking one calls m_Mix. The stored
            // positions start at zero and change only in frames where a finger moves, so the first
            // comparison uses whatever the previous move left.
            if (Input.touchCount > 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    Vector2 nowPosition1 = Input.GetTouch(0).position;//两个手指目前的Poition
                    Vector2 nowPosition2 = Input.GetTouch(1).position;
                    if (isEnlarge(oldPosition1, oldPosition2, nowPosition1, nowPosition2) == -1)
                    {
                        if (m_Mix != null)
                        {
                            m_Mix();
                        }
                    }
                    else if (isEnlarge(oldPosition1, oldPosition2, nowPosition1, nowPosition2) == 1)
                    {
                        if (m_Max != null)
                        {
                            m_Max();
                        }
                    }
                    oldPosition1 = nowPosition1;
                    oldPosition2 = nowPosition2;
                }
            }
            // Held keys fire every frame. The else-if chain lets only the first held key act, in
            // the order W, S, A, D, Q, E, Z. Q goes to m_Mix and E to m_Max.
            if (fingerDebug)
            {

                //判断按键位置
                //前:w 后：s 左：a 右：d
                //旋转：qe
                //结束:z
                if (Input.GetKey(KeyCode.W))
                {
                    if (m_Up != null)
                    {
                        m_Up();
                    }
                }
                else if (Input.GetKey(KeyCode.S))
                {
                    if (m_Down != null)
                    {
                        m_Down();
                    }
                }
                else if (Input.GetKey(KeyCode.A))
                {
                    if (m_Left != null)
                    {
                        m_Left();
                    }
                }
                else if (Input.GetKey(KeyCode.D))
                {
                    if (m_Right != null)
                    {
                        m_Right();
                    }
                }
                else if (Input.GetKey(KeyCode.Q))
                {
                    if (m_Mix != null)
                    {
                        m_Mix();
                    }
                }
                else if (Input.GetKey(KeyCode.E))
                {
                    if (m_Max != null)
                    {
                        m_Max();
                    }
                }
                else if (Input.GetKey(KeyCode.Z))
                {
                    if (m_End != null) 
                    {
                        m_End();
                    }
                }
            }
        }
        /// <summary>
        /// Returns 1 when the fingers moved apart, -1 when they moved closer, and 0 when the
        /// distance is unchanged: 100 pixels apart before and 120 now gives 1.
        /// </summary>
        private static int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
        {
            //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
            float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
            float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
            if (leng1 < leng2)
            {
                //放大手势//可以理解为当手指在向外滑动分开的过程中，leng1即上一次触屏的两点距离始终小于leng2也就是当前两点距离
                return 1;
            }
            else
            {
                if (leng1 > leng2)
                {
                    //缩小手势
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
        private static string SlideCharge(float x, float y) 
        {
            // The stronger axis decides: x -0.5 with y 0.2 gives left, and x 0.1 with y -0.3 gives
            // down. Equal magnitudes, including both zero, return null.
            if (Mathf.Abs(x) > Mathf.Abs(y))
            {
                if (x < 0)
                {
                    return "left";
                }
                else if (x > 0)
                {
                    return "right";
                }
            }
            else if (Mathf.Abs(x) < Mathf.Abs(y))
            {
                if (y < 0)
                {
                    return "down";
                }
                else if (y > 0)
                {
                    return "up";
                }
            }
            return null;
        }


        /// <summary>
        /// 变化值
        /// </summary>
        /// <param name="a">现在的值</param>
        /// <param name="b">想变到的值</param>
        /// <param name="toDo">每一次变化 执行的操作</param>
        /// <returns>小于b的值</returns>
        public static IEnumerator ValueChangeInit(float a, float b, Action<float> toDo, float sudu = 0.1f )
        {
            if (a > b)
            {
                while (true)
                {
                    yield return null;
                    a = a - sudu;
                    toDo(a);
                    if (a <= b)
                    {
                        toDo(a);
                        break;
                    }
                }
            }
            else if (a < b)
            {
                while (true)
                {
                    yield return null;
                    a = a + sudu;
                    toDo(a);
                    if (a >= b)
                    {
                        toDo(b);
                        break;
                    }
                }
            }

        }
        /// <summary>
        /// Once ValueChange has taken a step, it sets this to false. Nothing in this class sets it
        /// back, so later calls on the same instance do nothing.
        /// </summary>
        private bool isChangeValue = true;

        public void ValueChange(float a, float b, Action<float> toDo, float sudu = 0.1f)
        {
            if (isChangeValue)
            {
                if (a > b)
                {

                    a = a - sudu;
                    toDo(a);
                    isChangeValue = false;
                }
                if (a < b)
                {

                    a = a + sudu;
                    toDo(a);
                    isChangeValue = false;
                }
            }
        }
        #endregion

        #region 摄像机动态化
        /// <summary>
        /// 使用beginpoint时候，从开始点到结束点的动作
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="cmaera"></param>
        /// <param name="b"></param>
        /// <param name="fudu"></param>
        public static void CameraMove(MonoBehaviour obj, GameObject cmaera, Vector3 b, float fudu)
        {

            // Transform.Find returns null for a missing path, so the child camera at this path
            // must exist before CameraMove runs.
            Camera tempCamera = cmaera.transform.Find("CameraCtr(UPDown)/Main Camera").GetComponent<Camera>();

            if (tempCamera != null)
            {
                // Three coroutines run on obj in parallel, each stepping by fudu per frame. The
                // two rotation lambdas read the other axis fresh each time, so they do not undo
                // each other, and z is kept at 0. eulerAngles reads back in the range 0 to 360, so
                // a start of 350 heading for 10 steps down through 340 degrees.
                obj.StartCoroutine(RenvozaHelper.ValueChangeInit(cmaera.transform.eulerAngles.x, b.x, m =>
                {
                    cmaera.transform.eulerAngles = new Vector3(m, cmaera.transform.eulerAngles.y, 0);
                }, fudu));
                obj.StartCoroutine(RenvozaHelper.ValueChangeInit(cmaera.transform.eulerAngles.y, b.y, m =>
                {
                    cmaera.transform.eulerAngles = new Vector3(cmaera.transform.eulerAngles.x, m, 0);
                }, fudu));

                obj.StartCoroutine(RenvozaHelper.ValueChangeInit(tempCamera.fieldOfView, b.z, m =>
                {
                    tempCamera.fieldOfView = m;
                }, fudu));
            }



        }

        /// <summary>
        /// 给摄像机增加转动ui组件
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static CameraRoation AddCamera(GameObject obj)
        {
            // Adds the rotation component once and returns the one on the object.
            if (obj.GetComponent<CameraRoation>() == null)
            {
                obj.AddComponent<CameraRoation>();
            }
            return obj.GetComponent<CameraRoation>();
        }
        /// <summary>
        /// 摄像机转动类
        /// </summary>
        public class CameraRoation : MonoBehaviour
        {
            private GameObject m_LeftRight;
            private GameObject m_Camera;
            /// <summary>
            /// Static, so every CameraRoation shares the current pitch and yaw. The values one
            /// instance leaves are where the next move on any instance starts.
            /// </summary>
            public static float m_UpDownTemp;
            public static float m_LeftRightTemp = 0;
            /// <summary>
            /// Step applied per frame of input: degrees for rotation and field-of-view units for
            /// zoom.
            /// </summary>
            public float m_FuDu = 2;
            /// <summary>
            /// Limits are checked before stepping, so a value can pass them by one step: at a pitch
            /// of 80, with m_MaxUp 80 and m_FuDu 2, one more step gives 82.
            /// </summary>
            public float m_MaxUp = 80;
            public float m_MixDown = -10;
            public float m_MaxYuan = 50;
            public float m_Mixjin = 20;
            private float[] m_GuiWei = new float[3];
            void Awake()
            {
                m_LeftRight = this.gameObject;
                // GetComponentInChildren also searches this object itself, and it needs a Camera
                // here or below.
                m_Camera = this.GetComponentInChildren<Camera>().gameObject;
                // Resets the shared gesture state that FingerDo uses.
                RenvozaHelper.FingerInit(m_LeftRight);
            }
            void Start()
            {
                // Captures the starting pitch, yaw and field of view as the home pose that
                // ReshGuiWei restores.
                m_GuiWei[0] = this.transform.localEulerAngles.x;
                m_GuiWei[1] = this.transform.localEulerAngles.y;
                m_GuiWei[2] = m_Camera.GetComponent<Camera>().fieldOfView;
                Debug.Log(RenvozaHelper.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2])));
                ReshGuiWei();
            }
            void Update()
            {
                // SetCanDo and the collision and trigger helpers switch rotation on and off
                // through this flag.
                if (fingerCanDo) MyFingerDo();
            }
            void MyFingerDo()
            {
                // The six lambdas fill FingerDo's left, right, up, down, m_Max and m_Mix slots.
                // Left and right change yaw. Up lowers pitch toward m_MixDown and down raises it
                // toward m_MaxUp. m_Max narrows the field of view toward m_Mixjin, and m_Mix
                // widens it toward m_MaxYuan.
                RenvozaHelper.FingerDo(() =>
                {
                    m_LeftRightTemp -= m_FuDu;
                    m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
                }, () =>
                {
                    m_LeftRightTemp += m_FuDu;
                    m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
                }, () =>
                {
                    if (m_UpDownTemp >= m_MixDown)
                    {
                        m_UpDownTemp -= m_FuDu;
                    }
                    m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
                }, () =>
                {
                    if (m_UpDownTemp <= m_MaxUp)
                    {
                        m_UpDownTemp += m_FuDu;
                    }
                    m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
                }, () =>
                {
                    if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
                    {
                        m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
                    }
                }, () =>
                {
                    if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
                    {
                        m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
                    }
                });
            }
            /// <summary>
            /// 初始化摄像机调整好的状态
            /// </summary>
            public void ReshGuiWei()
            {
                // Writes the shared static angles, so other CameraRoation instances also continue
                // from this pose.
                m_UpDownTemp = m_GuiWei[0];
                m_LeftRightTemp = m_GuiWei[1];
                m_Camera.GetComponent<Camera>().fieldOfView = m_GuiWei[2];
                m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            }
            /// <summary>
            /// 改变摄像机状态
            /// </summary>
            /// <param name="a"></param>
            /// <param name="b"></param>
            /// <param name="c"></param>
            public void SetGuiWei(float a, float b, float c)
            {
                // Replaces the home pose and applies it at once.
                m_GuiWei[0] = a;
                m_GuiWei[1] = b;
                m_GuiWei[2] = c;
                Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
                ReshGuiWei();
            }
            private bool fingerCanDo = true;
            /// <summary>
            /// 控制摄像机是否可以旋转
            /// </summary>
            /// <param name="canDo"></param>
            public void SetCanDo(bool canDo = true)
            {
                fingerCanDo = canDo;
            }
        }
        #endregion

        #region 物体碰撞检测
        /// <summary>
        /// 添加碰撞检测脚本
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="enter"></param>
        /// <param name="exit"></param>
        /// <param name="stay"></param>
        public static void UseBoxCollider(GameObject obj, Action<Collision> enter = null, Action<Collision> exit = null, Action<Collision> stay = null)
        {
            // The relay is added once, while handlers accumulate with +=, so passing the same
            // handler on two calls runs it twice per event. Unity sends collision messages only
            // when a Rigidbody takes part.
            if (obj.GetComponent<TheBoxCollider>() == null)
            {
                obj.AddComponent<TheBoxCollider>();
            }
            if (enter != null)
            {
                obj.GetComponent<TheBoxCollider>().enter += enter;
            }
            if (exit != null)
            {
                obj.GetComponent<TheBoxCollider>().exit += exit;
            }
            if (stay != null)
            {
                obj.GetComponent<TheBoxCollider>().stay += stay;
            }
        }
        /// <summary>
        /// 控制摄像机当前物体碰撞检测是否可以旋转摄像机
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="camera"></param>
        public static void BoxColliderCameraCtrl(GameObject obj, GameObject camera)
        {
            if (obj.GetComponent<TheBoxCollider>() == null)
            {
                obj.AddComponent<TheBoxCollider>();
            }
            // Entering disables rotation, and every stay message re-enables it, so rotation is off
            // only until the next physics step that reports the contact.
            obj.GetComponent<TheBoxCollider>().enter += m => {
                if (camera.GetComponent<CameraRoation>() != null)
                {
                    camera.GetComponent<CameraRoation>().SetCanDo(false);
                }
            };
            obj.GetComponent<TheBoxCollider>().stay += m => {
                if (camera.GetComponent<CameraRoation>() != null)
                {
                    camera.GetComponent<CameraRoation>().SetCanDo(true);
                }
            };
        }
        /// <summary>
        /// 添加物理碰撞检测
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="enter"></param>
        /// <param name="exit"></param>
        /// <param name="stay"></param>
        public static void UseBoxTrigger(GameObject obj, Action<Collider> enter = null, Action<Collider> exit = null, Action<Collider> stay = null)
        {
            if (obj.GetComponent<TheBoxTrigger>() == null)
            {
                obj.AddComponent<TheBoxTrigger>();
            }
            if (enter != null)
            {
                obj.GetComponent<TheBoxTrigger>().enter += enter;
            }
            if (exit != null)
            {
                obj.GetComponent<TheBoxTrigger>().exit += exit;
            }
            if (stay != null)
            {
                obj.GetComponent<TheBoxTrigger>().stay += stay;
            }
        }
        /// <summary>
        /// 物理碰撞检测控制摄像机是否能运动
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="camera"></param>
        public static void BoxTriggerCameraCtrl(GameObject obj, GameObject camera)
        {
            if (obj.GetComponent<TheBoxTrigger>() == null)
            {
                obj.AddComponent<TheBoxTrigger>();
            }
            // Both enter and stay disable rotation, and nothing here turns it back on, so
            // SetCanDo(true) has to come from elsewhere.
            obj.GetComponent<TheBoxTrigger>().enter += m => {
                if (camera.GetComponent<CameraRoation>() != null)
                {
                    camera.GetComponent<CameraRoation>().SetCanDo(false);
                }
            };
            obj.GetComponent<TheBoxTrigger>().stay += m => {
                if (camera.GetComponent<CameraRoation>() != null)
                {
                    camera.GetComponent<CameraRoation>().SetCanDo(false);
                }
            };
        }

        /// <summary>
        /// 碰撞检测类
        /// </summary>
        class TheBoxCollider : MonoBehaviour
        {
            /// <summary>
            /// Relays Unity's collision messages to these events. The class is private to
            /// RenvozaHelper, so handlers are attached only through UseBoxCollider and
            /// BoxColliderCameraCtrl.
            /// </summary>
            public event Action<Collision> enter;
            public event Action<Collision> exit;
            public event Action<Collision> stay;
            void OnCollisionEnter(Collision collider)
            {
                if (enter != null)
                {
                    enter(collider);
                }
            }
            void OnCollisionExit(Collision collider)
            {
                if (exit != null)
                {
                    exit(collider);
                }
            }
            void OnCollisionStay(Collision collider)
            {
                if (stay != null)
                {
                    stay(collider);
                }
            }
        }
        /// <summary>
        /// 物体碰撞检测
        /// </summary>
        class TheBoxTrigger : MonoBehaviour
        {
            /// <summary>
            /// The same relay for trigger messages, which Unity sends only when one of the
            /// colliders is a trigger.
            /// </summary>
            public event Action<Collider> enter;
            public event Action<Collider> exit;
            public event Action<Collider> stay;
            void OnTriggerEnter(Collider collision)
            {
                if (enter != null)
                {
                    enter(collision);
                }
            }
            void OnTriggerExit(Collider collision)
            {
                if (exit != null)
                {
                    exit(collision);
                }
            }
            void OnTriggerStay(Collider collision)
            {
                if (stay != null)
                {
                    stay(collision);
                }
            }
        }
        class GetButtonName : MonoBehaviour
        {
            private Button btn;
            private void Start()
            {
                // Uses a Button on this object, or else the first one found among its children.
                btn = GetComponent<Button>();
                if (btn == null)
                {
                    btn = GetComponentInChildren<Button>();
                }
                if (btn != null)
                {
                    btn.onClick.AddListener(() => {
                        // Records this object, not the child that holds the Button, and raises the
                        // flag that ButtonDo consumes.
                        ButtonObj = this.gameObject;
                        isBtnDo = true;
                    });
                }
            }

        }
        #endregion

        #region 写入记事本
        public static void WriteStringToText(string name, string[] info, string path = null, int state = 1)
        {
            string _Path;
            if (path != null)
            {
                _Path = path;
            }
            else
            {
                _Path = Application.persistentDataPath + "/" + name + ".txt";
            }
            // State 1 rewrites the file with one line per entry, and state 2 appends the entries;
            // any other value writes nothing.
            switch (state)
            {
                case 1:
                    File.WriteAllLines(_Path, info);
                    break;
                case 2:
                    // The append constructor creates the file when it is missing. The writer's
                    // default encoding is UTF-8 without a byte order mark.
                    StreamWriter i_Writer = new StreamWriter(_Path, true);
                    for (int i = 0; i < info.Length; i++)
                    {
                        i_Writer.WriteLine(info[i]);
                    }
                    i_Writer.Close();
                    i_Writer.Dispose();
                    break;
            }
        }
        public static void WriteStringToTextOne(string name, string info, string path = null)
        {
            string _Path;
            if (path != null)
            {
                _Path = path;
            }
            else
            {
                _Path = Application.persistentDataPath + "/" + name + ".txt";
            }
            // Opens the file, appends one line and closes it on every call, creating the file if
            // needed.
            StreamWriter writer = new StreamWriter(_Path, true);
            writer.WriteLine(info);
            writer.Close();
            writer.Dispose();
        }
        public static string[] GetStringFromText(string name, string path = null)
        {
            string[] re;
            string _Path;
            if (path != null)
            {
                _Path = path;
            }
            else
            {
                _Path = Application.persistentDataPath + "/" + name + ".txt";
            }

            // Throws if the file does not exist. Line breaks are stripped from each entry.
            re = File.ReadAllLines(_Path);
            return re;
        }
        public static void SaveText(string name, string info, string path = null)
        {
            string _Path;
            if (path != null)
            {
                _Path = path;
            }
            else
            {
                _Path = Application.persistentDataPath + "/" + name + ".txt";
            }
            // FileMode.Create truncates an existing file, so the text replaces earlier content.
            // The UTF8Encoding used here writes no byte order mark.
            FileStream fs = new FileStream(_Path, FileMode.Create);
            byte[] bts = new UTF8Encoding().GetBytes(info);
            fs.Write(bts, 0, bts.Length);
            fs.Close();
        }
        public static string LoadText(string name, string path = null)
        {
            string _Path;
            if (path != null)
            {
                _Path = path;
            }
            else
            {
                _Path = Application.persistentDataPath + "/" + name + ".txt";
            }
            // FileMode.Open throws FileNotFoundException for a missing file. The whole file is
            // read into memory and decoded as UTF-8. A leading byte order mark is not stripped and
            // appears as the first character.
            FileStream fs = new FileStream(_Path, FileMode.Open);
            byte[] bts = new byte[fs.Length];
            fs.Read(bts, 0, bts.Length);
            fs.Close();
            string re = new UTF8Encoding().GetString(bts);
            return re;
        }
        #endregion

        #region 添加页面按钮逻辑
        /// <summary>
        /// Names registered by AddBtn for the current page; duplicates are rejected by name.
        /// </summary>
        static List<string> allButtonName = new List<string>();
        static bool isBtnDo = false;
        static GameObject ButtonObj = null;
        /// <summary>
        /// 页面切换的时候初始化
        /// </summary>
        public static void ButtonClean()
        {
            // Clears the registered names and any click not yet consumed, so a click from the old
            // page cannot reach the new one.
            allButtonName.Clear();
            isBtnDo = false;
            ButtonObj = null;
        }

        /// <summary>
        /// 添加按钮
        /// </summary>
        /// <param name="allBtn"></param>
        public static void AddBtn(List<GameObject> allBtn)
        {
            foreach (GameObject obj in allBtn)
            {
                // A second object with an already registered name gets no click hook, even if it
                // is a different button.
                if (allButtonName.Contains(obj.name))
                {
                    Debug.Log("有重名按钮" + obj.name);
                }
                else
                {
                    allButtonName.Add(obj.name);
                    if (obj.GetComponent<GetButtonName>() == null)
                    {
                        obj.gameObject.AddComponent<GetButtonName>();
                    }
                }
            }
        }
        /// <summary>
        /// 按钮执行
        /// </summary>
        /// <param name="toDo"></param>
        public static void ButtonDo(Action<GameObject> toDo)
        {
            // Hands over the latest clicked object once and then lowers the flag. When two buttons
            // are clicked before this runs, only the last one is delivered.
            if (isBtnDo && ButtonObj != null)
            {
                toDo(ButtonObj);
                isBtnDo = false;
            }
        }
        #endregion

        #region UI2D
        /// <summary>
        /// Cached Canvas for FindUIGameObject. A destroyed Canvas compares equal to null in Unity,
        /// so a scene change also triggers a new search, and ReleaseCanvas forces one.
        /// </summary>
        static GameObject m_CanvasObj = null;

        /// <summary>
        /// 释放Canvas，以用来做场景转换之后的查找
        /// </summary>
        public static void ReleaseCanvas()
        {
            m_CanvasObj = null;
        }

        /// <summary>
        /// 取得UIName的遊戲物件.
        /// </summary>
        /// <param name="UIName">物件名</param>
        /// <returns></returns>
        public static GameObject FindUIGameObject(string UIName)
        {
            if (m_CanvasObj == null)
            {
                // GameObject.Find only returns active objects, so an inactive Canvas is not found.
                m_CanvasObj = RenvozaHelper.FindGameObject("Canvas");
            }
            if (m_CanvasObj == null)
            {
                return null;
            }
            return RenvozaHelper.FindChildGameObject(m_CanvasObj, UIName);
        }
        /// <summary>
        /// 取得UIName的遊戲物件的Component(如果有兩個或以上的物件名稱相同則會回傳null)
        /// </summary>
        /// <typeparam name="T">Component的Type名</typeparam>
        /// <param name="Container">元件容器,</param>
        /// <param name="UIName">元件名稱,與Container同名的物件若有相同子物件，則也會取得錯誤的物件 </param>
        /// <returns></returns>
        public static T GetUIComponent<T>(GameObject Container, string UIName) where T : Component
        {
            // Returns null when the child is missing or has no T. With duplicate names, the first
            // match from FindChildGameObject is used.
            GameObject obj = RenvozaHelper.FindChildGameObject(Container, UIName);
            if (obj == null)
            {
                return null;
            }
            T re = obj.GetComponent<T>();
            if (re == null)
            {
                Debug.LogWarning("元件[" + UIName + "]不是[" + typeof(T) + "]");
                return null;
            }
            return re;
        }
        public static Button GetButton(string BtnName)
        {
            GameObject GO = GameObject.Find("Canvas");
            if (GO == null)
            {
                Debug.LogWarning("場景上沒有UI Canvas");
                return null;
            }
            // GetComponentsInChildren skips inactive objects and includes the Canvas itself. The
            // first name match is returned even if it has no Button; in that case the result is
            // null, with a warning.
            Transform[] childs = GO.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs)
            {
                if (child.name == BtnName)
                {
                    Button re = child.gameObject.GetComponent<Button>();
                    if (re == null)
                    {
                        Debug.LogWarning("UI原件[" + BtnName + "]不是Button");
                    }
                    return re;
                }
            }
            Debug.LogWarning("UI Canvas中沒有Button[" + BtnName + "]存在");
            return null;
        }

        /// <summary>
        /// 取得UIName的遊戲物件的Component(如果有兩個或以上的物件名稱相同則會回傳null)
        /// </summary>
        /// <typeparam name="T">Component的Type名</typeparam>
        /// <param name="UIName">元件名稱,與Container同名的物件若有相同子物件，則也會取得錯誤的物件 </param>
        /// <returns></returns>
        public static T GetUIComponent<T>(string UIName) where T : Component
        {
            GameObject GO = GameObject.Find("Canvas");
            if (GO == null)
            {
                Debug.LogWarning("場景上沒有UI Canvas");
                return null;
            }

            return GetUIComponent<T>(GO, UIName);
        }

        /// <summary>
        /// 父物體關連子物體,並設定子物體位置
        /// </summary>
        /// <param name="ParentObj">父物體</param>
        /// <param name="ChildObj">子物體</param>
        /// <param name="Pos">設定子物體位置值</param>
        public static void Attach(GameObject ParentObj, GameObject ChildObj, Vector3 Pos)
        {
            // Setting parent keeps the world pose, and then only the local position is replaced,
            // so rotation and scale keep their world values.
            ChildObj.transform.parent = ParentObj.transform;
            ChildObj.transform.localPosition = Pos;
        }

        /// <summary>
        /// 父物體關連子物體到其底下的Location物件
        /// </summary>
        /// <param name="ParentObj">父物體</param>
        /// <param name="ChildObj">子物體</param>
        /// <param name="Pos">設定子物體位置值</param>
        public static void AttachToRefPos(GameObject ParentObj, GameObject ChildObj, string RefPointName, Vector3 Pos)
        {
            bool bHit = false;
            // The search covers ParentObj itself and its active descendants. The first match is
            // used, and later matches only produce a warning.
            Transform[] allChilds = ParentObj.transform.GetComponentsInChildren<Transform>();
            Transform refPointTrans = null;
            foreach (Transform childTrans in allChilds)
            {
                if (childTrans.name == RefPointName)
                {
                    if (bHit)
                    {
                        Debug.LogWarning("物件[" + ParentObj.transform.name + "]內有兩個以上的參考點[" + RefPointName + "]");
                    }
                    else
                    {
                        bHit = true;
                        refPointTrans = childTrans;
                    }
                }
            }
            if (!bHit)
            {
                Debug.LogWarning("物件[" + ParentObj.transform.name + "]內沒有參考點[" + RefPointName + "]");
                // Without a reference point, the child is attached to ParentObj itself, and its
                // rotation and scale are left as they were.
                Attach(ParentObj, ChildObj, Pos);
                return;
            }
            ChildObj.transform.parent = refPointTrans;
            ChildObj.transform.localPosition = Pos;
            // At a reference point, the child takes that point's rotation and scale exactly.
            ChildObj.transform.localScale = Vector3.one;
            ChildObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }

        /// <summary>
        /// 取得場景上的遊戲物件
        /// </summary>
        /// <param name="GameObjectName">遊戲物件名稱</param>
        /// <returns></returns>
        public static GameObject FindGameObject(string GameObjectName)
        {
            // Finds active objects only; a miss logs a warning and returns null.
            GameObject re = GameObject.Find(GameObjectName);
            if (re == null)
            {
                Debug.LogWarning("景場中找不到GameObject[" + GameObjectName + "]物件");
                return null;
            }
            return re;
        }

        /// <summary>
        /// 取得Container底下名稱為gameobjectName的物件
        /// </summary>
        /// <param name="Container">存放好幾個原件的父物件</param>
        /// <param name="gameobjectName">原件名稱(如果有兩個或以上的物件名稱相同則會回傳第一個)</param>
        /// <returns></returns>
        public static GameObject FindChildGameObject(GameObject Container, string gameobjectName)
        {
            if (Container == null)
            {
                Debug.LogError("NGUICustomTools.GetChild : Container =null");
                return null;
            }

            Transform hitTrans = null;
            // The container itself counts if its name matches, and it is checked before its
            // children.
            if (Container.name == gameobjectName)
            {
                hitTrans = Container.transform;
            }
            else
            {
                Transform[] allChilds = Container.transform.GetComponentsInChildren<Transform>();
                foreach (Transform childTemp in allChilds)
                { 
                    if (childTemp.name == gameobjectName)
                    {
                        // The first active match in hierarchy order wins; later matches only
                        // produce a warning.
                        if (hitTrans == null)
                        {
                            hitTrans = childTemp;
                        }
                        else
                        {
                            Debug.LogWarning("Container[" + Container.name + "]下找出重覆的元件名稱[" + gameobjectName + "]");
                        }
                    }
                }
            }

            if (hitTrans == null)
            {
                Debug.LogError("元件[" + Container.name + "]找不到子元件[" + gameobjectName + "]");
                return null;
            }

            return hitTrans.gameObject;
        }
        #endregion

        #region 摄像机控制自然背景
            /// <summary>
            /// Requests camera permission on Start, then shows the first camera device full screen,
            /// drawn through OnGUI every frame.
            /// </summary>
            public class CameraBgShow1 : MonoBehaviour
            {
                private WebCamTexture camTexture = null;//摄像机
                void Start()
                {
                    StartCoroutine(CallCamera());
                }
                IEnumerator CallCamera()
                {
                    yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
                    if (Application.HasUserAuthorization(UserAuthorization.WebCam))
                    {
                        // Stops any texture from an earlier call before replacing it, so the
                        // device is released first.
                        if (camTexture != null)
                        {
                            camTexture.Stop();
                        }
                        WebCamDevice[] cameraDevices = WebCamTexture.devices;
                        // Requires at least one camera device; an empty list throws here.
                        string deviceName = cameraDevices[0].name;
                        Debug.Log(deviceName);
                        camTexture = new WebCamTexture(deviceName);
                        camTexture.Play();
                    }
                }
                void OnGUI()
                {
                        if (camTexture != null)
                        {
                            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), camTexture);
                        }
                }

            }
        /// <summary>
        /// Adds the component once and returns the one on the object.
        /// </summary>
        public static RenvozaHelper.CameraBgShow2 AddCameraBg2(GameObject obj) 
        {
            if (obj.GetComponent<RenvozaHelper.CameraBgShow2>() == null)
            {
                obj.AddComponent<RenvozaHelper.CameraBgShow2>();
            }
            return obj.GetComponent<RenvozaHelper.CameraBgShow2>();
        }
        public class CameraBgShow2 : MonoBehaviour
        {
            WebCamTexture camTexture = null;//摄像机
            UnityEngine.UI.CanvasScaler CanScaler;
            UnityEngine.UI.Image img;
            private bool isDo;
            void OnEnable() 
            {
                // Unity calls OnEnable before Start, and isDo is only set in Start, so the first
                // enable does nothing. Later re-enables fade the image in and restart the camera
                // after 0.1 seconds.
                if (isDo)
                {
                    //关
                    ImageFx();
                    //开
                    StartCoroutine(RenvozaHelper.WaitTimeDo(0.1f, () => 
                    {
                        StartCoroutine(CallCamera());    
                    }));
                }
            }
            void OnDisable() 
            {
                // Stops the camera only after Start has run.
                if (isDo)
                {
                    camTexture.Stop();//万一不起作用使用onenable的关闭方式
                }
            }
            void Start()
            {
                CanScaler = GetComponentInChildren<UnityEngine.UI.CanvasScaler>();
                // The reference resolution matches the screen, and the canvas draws at sorting
                // order -1, behind canvases left at 0. The image is as wide as the screen and 0.7
                // of that width tall, so a screen 1080 wide gives 1080 by 756.
                CanScaler.referenceResolution = new Vector2(Screen.width, Screen.height);
                CanScaler.GetComponent<Canvas>().sortingOrder = -1;
                img = GetComponentInChildren<UnityEngine.UI.Image>();
                img.rectTransform.sizeDelta = new Vector2(Screen.width, Screen.width * 0.7f);
                ImageRoation();
            
                isDo = true;
                ImageFx();
                StartCoroutine(CallCamera());
            }
            private void ImageFx() 
            {
                if (img != null)
                {
                    // Fades the image from black to full colour in steps of 0.02 per frame, which
                    // takes about 50 frames.
                    StartCoroutine(RenvozaHelper.ValueChangeInit(0, 1, m => {
                        img.color = new Color(m, m, m, 1);    
                    }, 0.02f));
                }
            }
            IEnumerator CallCamera()
            {
                yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
                if (Application.HasUserAuthorization(UserAuthorization.WebCam))
                {
                    if (camTexture != null)
                    {
                        camTexture.Stop();
                    }
                    WebCamDevice[] cameraDevices = WebCamTexture.devices;
                    string deviceName = cameraDevices[0].name;
                    // The width and height passed are requests; the device picks the closest mode
                    // it supports.
                    camTexture = new WebCamTexture(deviceName, Screen.height, Screen.width); //后两个参数为长宽
                    // The texture is set on the Image's CanvasRenderer directly rather than
                    // through a sprite.
                    img.canvasRenderer.SetTexture(camTexture);
                    camTexture.Play();//摄像机实时显示画面
                }
            }
            /// <summary>
            /// 摄像机背景图片的角度调整
            /// </summary>
            private void ImageRoation() 
            {
                
                RectTransform rec = img.GetComponent<RectTransform>();
                Debu.Log("当前摄像机背景显示方向：", rec.localRotation.eulerAngles);
                // Resets the background image's rotation to zero; the angle is passed to Debu.Log
                // before and after.
                rec.localEulerAngles = new Vector3(0, 0, 0);
                Debu.Log("更换之后摄像机背景显示方向：", rec.localRotation.eulerAngles);
            }
        }
        #endregion

        #region 陀螺仪
        public static RenvozaHelper.VrTuoLuoYi AddTuoLuoYi(GameObject tuoLuoYi) 
        {
            if (tuoLuoYi.GetComponent<RenvozaHelper.VrTuoLuoYi>() == null)
            {
                tuoLuoYi.AddComponent<RenvozaHelper.VrTuoLuoYi>();
            }
            return tuoLuoYi.GetComponent<RenvozaHelper.VrTuoLuoYi>();
        }
        /// <summary>
        /// Rotates its own GameObject from the device gyroscope. AttachGyro computes a calibration
        /// and a reference rotation from the current pose. Update then eases the object toward the
        /// gyro attitude, expressed relative to that reference.
        /// </summary>
        public class VrTuoLuoYi : BaseFingerHelper
        {
            /// <summary>
            /// Each frame covers 20% of the remaining angle, so after 10 frames about 89% of a
            /// sudden turn has been followed.
            /// </summary>
            private const float lowPassFilterFactor = 0.2f;

            private bool debug = false;
            protected GameObject m_Camera;
            /// <summary>
            /// While this is false, Update leaves the rotation alone. DetachGyro, SetTuoLuoYiCanDo
            /// and the debug button change it.
            /// </summary>
            private Boolean gyroEnabled = true;

            private readonly Quaternion baseIdentity = Quaternion.Euler(90, 0, 0);
            private readonly Quaternion landscapeRight = Quaternion.Euler(0, 0, 90);
            private readonly Quaternion landscapeLeft = Quaternion.Euler(0, 0, -90);
            private readonly Quaternion upsideDown = Quaternion.Euler(0, 0, 180);

            private Quaternion cameraBase = Quaternion.identity;
            private Quaternion calibration = Quaternion.identity;
            private Quaternion baseOrientation = Quaternion.Euler(90, 0, 0);
            private Quaternion baseOrientationRotationFix = Quaternion.identity;

            private Quaternion referanceRotation = Quaternion.identity;

            protected void Start()
            {
                m_Camera = this.gameObject;
                AttachGyro();
                Init();
            }

            protected void Update()
            {
                if (!gyroEnabled)
                {
                    return;
                }

                // cameraBase turns the result into the camera's starting heading, the reference
                // rotation removes the calibration pose, and Slerp smooths the change.
                m_Camera.transform.rotation = Quaternion.Slerp(
                    m_Camera.transform.rotation, cameraBase * (ConvertRotation(referanceRotation * Input.gyro.attitude) * GetRotFix()),/***************************面板上的x旋转方向使用该句子修改*********************/
                    lowPassFilterFactor);
            }
            private void Init()
            {
                // The gyroscope must be enabled for Input.gyro.attitude to report the device pose.
                Input.gyro.enabled = true;
            }

            protected void OnGUI()
            {
                // The debug panel shows the quaternions and buttons only after
                // SetTuoLuoYiDebug(true).
                if (!debug)
                {
                    return;
                }

                GUILayout.Label("Calibration: " + calibration);
                GUILayout.Label("Camera base: " + cameraBase);
                GUILayout.Label("input.gyro.attitude: " + Input.gyro.attitude);
                GUILayout.Label("transform.rotation: " + m_Camera.transform.rotation);

                if (GUILayout.Button("On/off gyro: " + Input.gyro.enabled, GUILayout.Height(100)))
                {
                    Input.gyro.enabled = !Input.gyro.enabled;
                }
                if (GUILayout.Button("On/off gyro controller: " + gyroEnabled, GUILayout.Height(100)))
                {
                    if (gyroEnabled)
                    {
                        DetachGyro();
                    }
                    else
                    {
                        AttachGyro();
                    }
                }
                if (GUILayout.Button("Update gyro calibration (Horizontal only)", GUILayout.Height(80)))
                {
                    UpdateCalibration(true);
                }
                if (GUILayout.Button("Update camera base rotation (Horizontal only)", GUILayout.Height(80)))
                {
                    UpdateCameraBaseRotation(true);
                }
                if (GUILayout.Button("Reset base orientation", GUILayout.Height(80)))
                {
                    ResetBaseOrientation();
                }
                if (GUILayout.Button("Reset camera rotation", GUILayout.Height(80)))
                {
                    m_Camera.transform.rotation = Quaternion.identity;
                }
            }

            /// <summary>
            /// Recomputes the whole chain in order: base orientation, calibration, camera base, and
            /// finally the reference rotation, which depends on the first two.
            /// </summary>
            private void AttachGyro()
            {
                gyroEnabled = true;
                ResetBaseOrientation();
                UpdateCalibration(true);
                UpdateCameraBaseRotation(true);
                RecalculateReferenceRotation();
            }

            private void DetachGyro()
            {
                gyroEnabled = false;
            }

            private void UpdateCalibration(bool onlyHorizontal)
            {
                if (onlyHorizontal)
                {
                    // The device's backward axis is projected onto the XY plane. When it points
                    // straight along z, the projection is zero, and calibration falls back to
                    // identity.
                    var fw = (Input.gyro.attitude) * (-Vector3.forward);
                    fw.z = 0;
                    if (fw == Vector3.zero)
                    {
                        calibration = Quaternion.identity;
                    }
                    else
                    {
                        calibration = (Quaternion.FromToRotation(
                            baseOrientationRotationFix * Vector3.up,
                            fw));
                    }
                }
                else
                {
                    calibration = Input.gyro.attitude;
                }
            }

            private void UpdateCameraBaseRotation(bool onlyHorizontal)
            {
                if (onlyHorizontal)
                {
                    // The camera's forward is flattened onto the ground plane, so only its heading
                    // counts. Looking straight up or down gives zero, and cameraBase falls back to
                    // identity.
                    var fw =  m_Camera.transform.forward;
                    fw.y = 0;
                    if (fw == Vector3.zero)
                    {
                        cameraBase = Quaternion.identity;
                    }
                    else
                    {
                        cameraBase = Quaternion.FromToRotation(Vector3.forward, fw);
                    }
                }
                else
                {
                    cameraBase = m_Camera.transform.rotation;
                }
            }

            private static Quaternion ConvertRotation(Quaternion q)
            {
                // Negating z and w converts the gyro quaternion between the device's right-handed
                // frame and Unity's left-handed one.
                return new Quaternion(q.x, q.y, -q.z, -q.w);
            }
            private Quaternion GetRotFix()
            {
                return Quaternion.identity;
            }
            private void ResetBaseOrientation()
            {
                // GetRotFix returns identity, so baseOrientation ends up as a 90 degree turn about
                // x.
                baseOrientationRotationFix = GetRotFix();
                baseOrientation = baseOrientationRotationFix * baseIdentity;
            }
            private void RecalculateReferenceRotation()
            {
                // Multiplying the attitude by this reference undoes the base orientation and the
                // calibration pose captured by AttachGyro.
                referanceRotation = Quaternion.Inverse(baseOrientation) * Quaternion.Inverse(calibration);
            }

            /// <summary>
            /// 重置偏转
            /// </summary>
            public void RestCamera()
            {
                // While the gyro is enabled, Update eases the rotation back toward the gyro target
                // over the next frames.
                m_Camera.transform.rotation = Quaternion.identity;
            }
            /// <summary>
            /// 启动陀螺仪
            /// </summary>
            /// <param name="canDo"></param>
            public void SetTuoLuoYiCanDo(bool canDo = true)
            {
                gyroEnabled = canDo;
            }
            /// <summary>
            /// 开启陀螺仪的debug
            /// </summary>
            /// <param name="canDo"></param>
            public void SetTuoLuoYiDebug(bool canDo = true)
            {
                debug = canDo;
            }
        }
        #endregion

        #region 摇一摇

            public static RenvozaHelper.YaoYiYaoFunction AddYaoYiYao(GameObject yao) 
            {
                if (yao.GetComponent<RenvozaHelper.YaoYiYaoFunction>() == null)
                {
                    yao.AddComponent<RenvozaHelper.YaoYiYaoFunction>();
                }
                return yao.GetComponent<RenvozaHelper.YaoYiYaoFunction>();
            }
            public class YaoYiYaoFunction : MonoBehaviour
            {
                //old_y是上一次的重力值,new_y是当前的重力值  
                private float old_y = 0;
                private float new_y = 0;
                private float max_y;
                private float min_y;
                private float d_y;
                private float distance = 1f;
                private bool canDo = true;
                public event Action toDo;//初始化事件处理器，用来设置监听
                void Update()//摇一摇
                {
                    if (canDo)
                    {
                        new_y = Input.acceleration.y;
                        d_y = new_y - old_y;
                        // old_y only updates while canDo is true. After re-enabling, the first
                        // difference is therefore taken against the last value seen before
                        // disabling.
                        old_y = new_y;
                        if (d_y > distance)
                        {
                            if (toDo != null)
                            {
                                // A shake spanning several frames can fire once for each frame
                                // whose rise exceeds the threshold.
                                toDo();
                            }
                        }
                    }
                }
                /// <summary>
                /// 控制是否可以启动摇一摇功能
                /// </summary>
                /// <param name="canDo"></param>
                public void SetCanDo(bool canDo = true)
                {
                    this.canDo = canDo;
                }
                /// <summary>
                /// 设置启动摇一摇的阀值
                /// </summary>
                /// <param name="value"></param>
                public void SetFaZhi(float value = 1f) 
                {
                    // A higher value needs a sharper rise. The difference is measured per frame,
                    // so the same motion gives smaller steps at higher frame rates.
                    distance = value;
                }

            }
            #endregion


        #region Progress
        /// <summary>
        /// 仅支持上升情况的进度
        /// </summary>
        public class Progress 
        {
            /// <summary>
            /// Keeps the highest value passed so far. Updates of 0.3 and then 0.2 both return 0.3,
            /// until ProgressClose resets it to 0.
            /// </summary>
            float progressCtrl = 0;
            public void ProgressClose() 
            {
                progressCtrl = 0;
            }
            public float ProgressUpdate(float proress) 
            {
                {
                    if (proress >= progressCtrl)
                    {
                        progressCtrl = proress;
                    }
                    return progressCtrl;
                }
            }
        }
        /// <summary>
        /// Returns the sum of the three integer arguments: (10, 0.5f, 20) gives 30.
        /// </summary>
        public static int ProgressUpdate(int a, float aa, int b = 0, float bb = 0, int c = 0, float cc = 0) 
        {
            return a + b + c;
        }
        #endregion

        #region 连击
        public class ClickItem : MonoBehaviour 
        {
            double t1;
            double t2;
            private int ciStart;
            private int dianJiCiShu = 2;//需要点击的次数
            private float jianGe = 0.2f;//需要点击的时间间距，如果大于该间距之后会自动刷新点击次数
            private bool m_IsCanDo = true;
            private Action toDo;
            void Update()
            {
                if (Input.GetMouseButtonDown(0) && m_IsCanDo)
                {
                    ////设置双击
                    t2 = Time.realtimeSinceStartup;
                    // With 3 clicks and 0.2 seconds, clicks at 5.0, 5.1 and 5.25 seconds leave
                    // gaps of 0.1 and 0.15, so the third click fires. A gap of 0.2 or more starts
                    // the count over. t1 starts at 0, so the first gap is measured from startup.
                    if (t2 - t1 < jianGe)//两个小于0.2秒
                    {
                        ciStart++;
                        // ciStart counts the gaps, not the clicks: the action fires once per streak,
                        // when it reaches dianJiCiShu clicks.
                        if (ciStart == dianJiCiShu - 1)//判定第二次相同点击
                        {
                            Debu.Log("点击屏幕" + dianJiCiShu + "次");
                            if (toDo != null)
                            {
                                toDo();
                            }
                        }
                    }
                    else
                    {
                        ciStart = 0;
                    }

                    t1 = t2;
                    ////设置双击结束
                }
            }
            /// <summary>
            /// 开启连击
            /// </summary>
            /// <param name="clickCount"></param>
            /// <param name="range"></param>
            public void Init(int clickCount = 2, float range = 0.2f) 
            {
                // clickCount must be 2 or more. ciStart is at least 1 by the time it is compared,
                // so a target of 0 is never met.
                dianJiCiShu = clickCount;
                jianGe = range;
            }
            public void SetAction(Action m_toDo) 
            {
                toDo = m_toDo;
            }
            /// <summary>
            /// The default argument is false, so SetCanDo() with no argument turns clicking off.
            /// </summary>
            public void SetCanDo(bool m_IsCanDo = false) 
            {
                this.m_IsCanDo = m_IsCanDo;
            }
        }
        #endregion

        #region Text
        /// <summary>
        /// Punctuation that may trail a full line instead of starting the next one.
        /// </summary>
        static string[] paiBanFu = new string[] { ",", ".", ";", ":", "?", "!", "，", "。", "；", "：", "？", "！", "“", "”" };
        /// <summary>
        /// 文本添加缩进缩进
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string PaiBanText(string data, int index) 
        {
            // Two placeholder characters count toward the first line. That line therefore holds
            // index - 2 characters of data, and the two full-width spaces added at the end take
            // the placeholders' place.
            string temp_Data = "xx" + data;
            bool corner = false;
            int count = 0;
            int m_Count = 0;
            StringBuilder tempData = new StringBuilder();
            tempData.Length = 0;
            char[] list = temp_Data.ToCharArray();
            // Breaks after every index characters, pulling one following punctuation mark onto the
            // line first. "abcdef" with an index of 4 becomes the indent, ab, a newline, cdef and
            // a final newline, because a newline is also added when the last line is exactly full.
            for (int i = 0; i < list.Length; i++)
            {
                // count runs ahead of i when punctuation is pulled in, so this check ends the loop
                // once all characters are used.
                if (count < list.Length)
                {
                    tempData.Append(list[count]);
                    m_Count++;
                    count++;
                    if (m_Count >= index)
                    {
                        if (count < list.Length)
                        {
                            for (int k = 0; k < paiBanFu.Length; k++)
                            {
                                if (list[count].ToString() == paiBanFu[k])
                                {
                                    tempData.Append(list[count]);
                                    count++;
                                    break;
                                }
                            }
                        }
                        tempData.Append("\n");
                        m_Count = 0;
                    }
                }
                else
                {
                    break;
                }
            }
            // Drops the two placeholders and puts two full-width spaces at the front as the
            // paragraph indent.
            tempData.Remove(0, 2);
            tempData.Insert(0, "　　");
            return tempData.ToString();
        }
        #endregion

        public static void Home(GameObject obj) 
        {
            // Escape is also what the Android back button reports. The check only logs, and it
            // must run every frame to catch the press.
            if (Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu)) 
            {
                Debu.Log("点击HOME按键");
            }
        }
    }
