/*
 * Downloads the .mp4 files named in m_AssName into persistentDataPath one after another, plays the
 * first one as an intro, and drives progress bars and buttons as files arrive. A chain of
 * InitAssName, PlayBombMove and PlayMove walks the names: an existing file is skipped, and a
 * missing one is handed to BmobHelper. Update starts the download once BmobHelper flags that name,
 * and a successful download calls InitAssName again. m_Mount counts the names taken so far and
 * selects which progress bar a download feeds. Update also runs timers that close the intro panel
 * after piantoulong seconds and show a no-network panel when no request appears.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using cn.bmob.api;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo.Demos;
using System;
using RenderHeads.Media.AVProVideo;
/// <summary>
/// 下载Ass脚本的脚本----电脑组装AssFile
/// </summary>
public class AssDiNaoZuZhuang_MelvoTixDownAss : MonoBehaviour
{
    #region
    /// <summary>
    /// 课程名称
    /// </summary>
    public string[] m_AssName;
    /// <summary>
    /// 标记是否下载下一个动画
    /// </summary>
    bool m_IsDownNext = false;
    /// <summary>
    /// 计数器
    /// </summary>
    public int m_Mount = 0;
    /// <summary>
    /// Shows the progress of the second file's download; when it is nearly full it enables button.
    /// </summary>
    public Image zhuangji;
    /// <summary>
    /// Shows combined progress over the later files; when it is nearly full it enables active.
    /// </summary>
    public Image otherVideos;
    public Text mypiantoutext;
    private string extensions = ".mp4";
    /// <summary>
    /// Seconds that passed before the intro became available; checktime adds this to piantoulong to
    /// decide when Panel closes.
    /// </summary>
    float clocktime = 0;
    /// <summary>
    /// 片头时间
    /// </summary>
    public float piantoulong = 24;
    public Text piantoushijian;
    /// <summary>
    /// Becomes true once the intro file exists locally or the second file starts downloading. It
    /// freezes clocktime and hides cover.
    /// </summary>
    bool piantou;
    /// <summary>
    /// 下载中的保护面板
    /// </summary>
    public GameObject cover;
    public GameObject hintWindow;

    /// <summary>
    /// 产品名称
    /// </summary>
    string m_Name = "";
    /// <summary>
    /// 设置下载的进度
    /// </summary>
    public Image downLoadProgressImg;
    /// <summary>
    /// 设置下载进度的数字
    /// </summary>
    public Text downLoadProgressNumber;
    /// <summary>
    /// 加载Ass数据
    /// </summary>
    public Text load_AssText;

    /// <summary>
    /// 下载课程的按钮
    /// </summary>
    UnityEngine.UI.Button courseBtn;
    /// <summary>
    /// 下载地址
    /// </summary>
    public BmobUnity myBmobUnity;
    /// <summary>
    /// 记录当前的Asset是否存在在本地
    /// </summary>
    string filePath;
    /// <summary>
    /// 记录要下载的Ass文件是否已经存在在本地
    /// </summary>
    bool isExitAsset;
    /// <summary>
    /// 测试，全部删除
    /// </summary>
    public bool candelete;
    public GameObject NOwifi;
    public UnityEngine.UI.Button NowifiButton;
    #endregion
    /// <summary>
    /// Path and FileInfo of the last named file; if CheckFile finds it, the data counts as present.
    /// </summary>
    string filePath2;
    FileInfo info2;
    /// <summary>
    /// Seconds since start, which stop growing just past piantoulong + clocktime + 2.
    /// </summary>
    float clock = 0;
    public GameObject backbutton;
    public GameObject huodongtiao;
    bool m_IsHavaData = false;
    /// <summary>
    /// Used by NoWifiShow: seconds since start, and seconds with no active request after the first
    /// 7.
    /// </summary>
    float m_NoWifiTime = 0;
    float m_NoWifiTime2 = 0;
    public GameObject MainCam;
    /// <summary>
    /// 初始化下载的Ass名字
    /// </summary>
    IEnumerator InitAssName()
    {
        yield return new WaitForSeconds(0.1f);

        // After this step m_Mount points one past m_Name: while file k downloads, m_Mount is k+1,
        // so 1 means the intro and 2 means the second file.
        // After the last name has been fetched the chain stops and m_Mount goes back to 0;
        // otherwise PlayBombMove moves on to the next name.
        if (m_Mount == m_AssName.Length)
        {
            // Clearing the flag here as well keeps UpDataAssName from starting another pass once
            // every name is used.
            m_IsDownNextStart = false;
            m_Mount = 0;
        }
        else
        {
            // Example with names {A, B, C}: the first three calls set m_Name to A, B and C and
            // m_Mount to 1, 2 and 3. The fourth call sees 3 == Length and ends the chain.
            m_Name = m_AssName[m_Mount];
            m_Mount++;
            PlayBombMove();
        }
    }
    /// <summary>
    /// 开始更新ass名字
    /// </summary>
    void UpDataAssName()
    {

        // Starts the first step of the chain only when no BmobHelper download is pending. Clearing
        // the flag right after keeps later frames from starting a second chain; further steps come
        // from PlayMove and DownLoad.
        if (AssDiNaoZuZhuang_MelvoTixDownAss.m_IsDownNextStart && !BmobHelper.IsDownload)
        {

            StartCoroutine(InitAssName());
            AssDiNaoZuZhuang_MelvoTixDownAss.m_IsDownNextStart = false;
        }
    }
    /// <summary>
    /// Being static, the flag is shared by every instance and is not set back to true when a new
    /// instance starts, so later instances in the same run find it false.
    /// </summary>
    public static bool m_IsDownNextStart = true;

    void Start()
    {
        // Local files are named by the trimmed name plus .mp4 under persistentDataPath; filePath2
        // is the path for the last name.
        filePath2 = Application.persistentDataPath + "/" + m_AssName[m_AssName.Length - 1].Trim().ToString() + extensions;
        info2 = new FileInfo(filePath2);
        if (NowifiButton != null)
        {
            NowifiButton.onClick.AddListener(() =>
            {
                Application.Quit();
            });
        }
        // Deletion runs before CheckFile, so the buttons and flags reflect the emptied folder.
        if (candelete)
        {
            delete();
        }
        CheckFile();
        Init();
    }
    /// <summary>
    /// 为了能显示完整的片头时间，将清理数据的方法上提
    /// </summary>
    void CheckFile()
    {
        // Three checks, each unlocking its own state: an existing intro sets piantou and zeroes
        // clocktime, the second file enables button, and the last file enables active and marks
        // data as present. This needs at least two names.
        string filePath = Application.persistentDataPath + "/" + m_AssName[0].Trim().ToString() + extensions;
        FileInfo info = new FileInfo(filePath);
        if (info.Exists)
        {
            clocktime = 0;
            piantou = true;

        }
        string filePath1 = Application.persistentDataPath + "/" + m_AssName[1].Trim().ToString() + extensions;
        FileInfo info1 = new FileInfo(filePath1);
        if (info1.Exists)
        {
            button.interactable = true;

        }
        if (info2.Exists)
        {

            active.interactable = true;
            m_IsHavaData = true;
        }
    }

    /// <summary>
    /// 删除文件
    /// </summary>
    void delete()
    {
        for (int i = 0; i < m_AssName.Length; i++)
        {
            filePath = Application.persistentDataPath + "/" + m_AssName[i].Trim().ToString() + extensions;
            FileInfo info = new FileInfo(filePath);
            if (info.Exists)
            {
                info.Delete();
            }
        }

    }
    /// <summary>
    /// 初始化下载属性
    /// </summary>
    void Init()
    {
        PthInit();
    }
    public void PlayBombMove()
    {
        // Builds the local path for the current name; PlayMove then either skips the name or
        // requests a download.
        filePath = Application.persistentDataPath + "/" + m_Name.Trim().ToString() + extensions;
        Debug.Log("我的地址是：" + filePath);
        text2.text = "我的地址是：" + filePath;
        PlayMove();
    }
    void PthInit()
    {

        FileInfo info = new FileInfo(Application.persistentDataPath + "/" + m_AssName[0].Trim() + extensions);
        if (info.Exists)
        {
            playPianTou(Application.persistentDataPath + "/" + m_AssName[0].Trim() + extensions);
        }
        // wwwNumSURE.Length becomes the divisor for combined progress in DownLoadProgress; with
        // four names it is 2. Fewer than two names would give a negative array size.
        wwwNum = new float[m_AssName.Length - 2];
        wwwNumSURE = new float[m_AssName.Length - 2];
        downLoadProgressNumber.gameObject.SetActive(false);
    }

    /// <summary>
    /// While piantou is false, clocktime and clock grow by the same deltaTime, so clock never
    /// passes piantoulong + clocktime. Once piantou turns true at T seconds, the 2-second window
    /// opens at T + piantoulong (T + 24 by default).
    /// </summary>
    void checktime()
    {
        if (piantou == false)
        {
            clocktime += Time.deltaTime;
            if (!!piantoushijian)
            {
                piantoushijian.text = clocktime.ToString();
            }


        }
        else if (cover.activeInHierarchy)
        {
            cover.SetActive(false);
        }

        if (clock < piantoulong + clocktime + 2)
        {
            clock += Time.deltaTime;
        }
        // During that window each frame closes the intro Panel and brings back the back button and
        // huodongtiao that playPianTou hid.
        if (clock > piantoulong + clocktime && clock < piantoulong + clocktime + 2)
        {

            Panel.SetActive(false);
            backbutton.SetActive(true);
            huodongtiao.SetActive(true);
        }
    }

    void NoWifiShow()
    {
        m_NoWifiTime += Time.deltaTime;
        // Nothing is judged during the first 7 seconds.
        if (m_NoWifiTime >= 7)
        {
            if (www == null)
            {
                m_NoWifiTime2 += Time.deltaTime;
                // The panel appears only after more than one further second with no request, and
                // only while active is still disabled.
                if (m_NoWifiTime2 > 1)
                {
                    if (!active.interactable)
                    {
                        NOwifi.gameObject.SetActive(true);
                        MainCam.gameObject.SetActive(false);
                    }

                }
            }
            else
            {
                // Any active request resets the one-second grace period and brings the main camera
                // back in place of the no-network panel.
                m_NoWifiTime2 = 0;
                NOwifi.gameObject.SetActive(false);
                MainCam.gameObject.SetActive(true);
            }
        }
    }

    void Update()
    {
        // Each frame runs, in order: the network check, the intro timer, the chain start, the
        // progress UI, and then the download trigger.
        NoWifiShow();

        checktime();
        UpDataAssName();
        DownLoadProgress();
        //监测
        if (BmobHelper.IsDownload && m_Name != null)
        {
            if (BmobHelper.DownCourse != null)
            {
                if (BmobHelper.DownCourse.Equals(m_Name.Trim()))
                {
                    // A download starts only when BmobHelper reports one pending for exactly this
                    // trimmed name. Clearing IsDownload right after keeps the next frame from
                    // starting a second coroutine.
                    StartCoroutine(LoadAssetBundleForLocation());
                    BmobHelper.IsDownload = false;
                }
            }
        }
    }

    /// <summary>
    /// 判断这个文件是否存在
    /// </summary>
    bool ChargeFileExit(string filePath)
    {
        if (SystemCtrl.m_Debug)
        {
            Debug.Log("ChargeFileExit-->>：" + filePath);
        }
        // An existing file hides the progress number and image; a missing file shows the image
        // completely filled.
        FileInfo Info = new FileInfo(filePath);
        if (Info.Exists)
        {
            downLoadProgressNumber.gameObject.SetActive(false);
            if (downLoadProgressImg != null)
            {
                downLoadProgressImg.gameObject.SetActive(false);
            }
            return true;
        }
        else
        {
            if (downLoadProgressImg != null)
            {
                downLoadProgressImg.gameObject.SetActive(true);
                downLoadProgressImg.fillAmount = 1;
            }
            return false;
        }
    }

    /// <summary>
    /// 下载进度
    /// </summary>
    void DownLoadProgress()
    {
        if (www != null)
        {
            // The hint window appears only early in the first (intro) download, while progress is
            // between 1% and 10%.
            if (www.progress > 0.01 && www.progress < 0.1&&m_Mount==1)
            {
                hintWindow.gameObject.SetActive(true);
            }
            if (downLoadProgressNumber != null)
            {
                // The percentage is truncated: progress 0.567 shows 56%.
                downLoadProgressNumber.text = m_Name + "正在下载资源，请稍等:" + ((int)(www.progress * 100)).ToString() + "%";
                // Combined progress adds the current fraction to the files already taken and
                // divides by Length - 2. Example: with five names, m_Mount 3 at half way gives
                // (0.5 + 2) / 3 ≈ 0.83.
                otherVideos.fillAmount = (www.progress + m_Mount - 1) / wwwNumSURE.Length;
            }

            if (m_Mount == 1 )
            {
                if (downLoadProgressNumber != null)
                {
                    if (!mypiantoutext.gameObject.activeInHierarchy)
                    {
                        mypiantoutext.gameObject.SetActive(true);
                    }

                    mypiantoutext.text = "正在下载资源，请稍等:" + ((int)(www.progress * 100)).ToString() + "%";
                }
            }
            if (m_Mount == 2)
            {
                if (downLoadProgressNumber != null)
                {
                    // If the second file is downloading, the intro is already saved, so piantou is
                    // set to stop clocktime.
                    piantou = true;
                    zhuangji.fillAmount = www.progress;
                }
            }


            // Once otherVideos passes 0.99, active is enabled; once zhuangji does, button is
            // enabled. Each bar is then hidden.
            if (otherVideos.fillAmount > 0.99f)
            {
                active.interactable = true;
                if (otherVideos.gameObject.activeInHierarchy)
                {
                    otherVideos.gameObject.SetActive(false);
                }
            }

            if (zhuangji.fillAmount > 0.99f)
            {
                button.interactable = true;
                if (zhuangji.gameObject.activeInHierarchy)
                {
                    zhuangji.gameObject.SetActive(false);
                }
            }
            // A request that is nearly complete clears IsDownload here as well as in DownLoad.
            if (www.progress > 0.99f)
            {
                if (downLoadProgressNumber != null)
                {
                    downLoadProgressNumber.gameObject.SetActive(false);
                }
                BmobHelper.IsDownload = false;
            }



    
        }
    }


    float[] wwwNum;
    float[] wwwNumSURE;
    public Text text2;
    public Button active;
    public Button button;
    WWW www;


    /// <summary>
    /// 下载
    /// </summary>
    IEnumerator DownLoad()
    {
        // Fetches from whatever URL BmobHelper currently holds. The whole body is kept in memory
        // and then written to filePath, replacing any existing file.
        using (www = new WWW(BmobHelper.URL))
        {

            yield return www;
            if (www.error == null)
            {
                byte[] tempBytes = www.bytes;

                FileInfo info = new FileInfo(filePath);
                Stream sw = info.Create();
                sw.Write(tempBytes, 0, tempBytes.Length);
                Debug.Log("下载Move1成功");
                sw.Close();
                sw.Dispose();
                www.Dispose();
                www = null;
                BmobHelper.IsDownload = false;
                if (hintWindow != null)
                {
                    hintWindow.gameObject.SetActive(false);
                }

                // Only a successful download moves the chain on to the next name; the error branch
                // just releases the request.
                StartCoroutine(InitAssName());
                if (m_Mount == 1)
                {
                    // The intro (m_Mount 1) starts playing as soon as it is saved.
                    playPianTou(filePath);
                    piantouplay = true;
                    Debug.Log("piantouplay" + piantouplay);
                }



            }
            else
            {
                www.Dispose();
                www = null;
                BmobHelper.IsDownload = false;
            }

        }
    }
    public bool piantouplay;

    /// <summary>
    /// 播运动
    /// </summary>
    public void PlayMove()
    {
        // An existing file needs no download, so the chain moves straight to the next name.
        // Otherwise the name is handed to BmobHelper and Update waits for the matching flag.
        FileInfo info = new FileInfo(filePath);
        if (info.Exists)
        {
            StartCoroutine(InitAssName());
            Debug.Log("播放的影片的位置的是：" + filePath);
        }
        else
        {
            Debug.Log("下载");
            if (hintWindow != null)
            {
                Debug.Log("当前的选择是：" + m_Name);
            }
            HintMakeSure();
        }
    }
    public GameObject Panel;

    void playPianTou(string filePaths)
    {
        FileInfo info = new FileInfo(filePaths);
        if (info.Exists)
        {
            print("片头播放成功");
            if (Panel != null)
            {
                // Turning Panel off and on again re-runs its components' OnDisable/OnEnable before
                // the VCR child opens the file. The back button and huodongtiao stay hidden until
                // checktime's window shows them.
                Panel.gameObject.SetActive(false);
                Panel.gameObject.SetActive(true);
                backbutton.SetActive(false);
                huodongtiao.SetActive(false);
                Panel.gameObject.transform.FindChild("VCR").GetComponent<VCR>().OnOpenVideoFile(filePaths);

            }
        }
    }
    /// <summary>
    /// 弹框选择确认
    /// </summary>
    public void HintMakeSure()
    {
        // Update compares DownCourse with the trimmed m_Name to decide when to download.
        BmobHelper.DownCourse = m_Name.ToString();
        BmobHelper.Instance.SetURL(myBmobUnity);

    }

    /// <summary>
    /// 加载Asset资源
    /// </summary>
    IEnumerator LoadAssetBundleForLocation()
    {
        FileInfo info = new FileInfo(filePath);

        // Downloads only when the file is still missing; this coroutine finishes when DownLoad
        // does.
        if (!info.Exists)
        {
            yield return StartCoroutine(DownLoad());
        }

    }

}
