/*
 * Downloads one file at a time on a background thread and reports its progress to the main thread.
 * DownLoad records the URL, file name, folders and suffixes, creates the folders, and skips the
 * work when the final file already exists. Otherwise a XuChuanDownLoad runs on a new thread.
 * Update copies its progress into testProgress until the downloader reports it has stopped.
 */
using UnityEngine;


using System.IO;


using System.Threading;
using System.Net;

public class XuChuanHelper : MonoBehaviour
{

    #region 链接文件保存路径等
    //下载的URL链接
    private string m_DownLoadURL;

    //下载后保存的文件路径
    private string m_FileName;

    //临时文件的存储路径
    private string m_Temppath;

    //下载后真实保存的路径
    private string m_RealPath;

    //临时后缀名
    private string m_Tempsuffix;

    //真实后缀名
    private string m_Realsuffix;
    #endregion


    #region 变量

    /// <summary>
    /// 下载线程
    /// </summary>
    private Thread m_Thread;

    /// <summary>
    /// 下载控路
    /// </summary>
    private XuChuanDownLoad DW;

    /// <summary>
    /// 当前文件是否正在下载
    /// </summary>
    public bool m_IsLaoding = false;
    #endregion


    /// <summary>
    /// 加载进度
    /// </summary>
    public float testProgress { get; private set; }

    /// <summary>
    ///程序入口 
    /// </summary>
    private void Awake()
    {
        // Raises the .NET per-host connection limit so concurrent HTTP requests are not queued
        // behind its small default.
        System.Net.ServicePointManager.DefaultConnectionLimit = 512;
    }

    /// <summary>
    /// 刷新
    /// </summary>
    void Update()
    {
        UpdateGetProgress();
    }

    #region 刷新一直获取进度
    /// <summary>
    /// 刷新一直获取进度
    /// </summary>
    private void UpdateGetProgress()
    {
        // Polling stops once the final file exists, leaving m_IsLaoding as it is.
        if (m_IsLaoding && !File.Exists(m_RealPath + "/" + m_FileName + "." + m_Realsuffix))
        {
            // A zero progress is ignored, so testProgress keeps its last value instead of dropping
            // back.
            if (DW.progress == 0)
            {
                return;
            }

            this.testProgress = DW.progress;

            // m_IsLaoding is cleared once the downloader reports it is no longer running.
            if (!DW.GetIsDowning())
            {
                m_IsLaoding = false;
            }
        }
    }
    #endregion




    #region 初始化进入下载地址判断

    /// <summary>
    /// 进入下载文件
    /// </summary>
    /// <param name="URL"></param>
    /// <param name="FileName"></param>
    /// <param name="Temppath"></param>
    /// <param name="Realpath"></param>
    /// <param name="Tempsuffix"></param>
    /// <param name="Filesuffix"></param>
    public void DownLoad(string URL, string FileName, string Temppath, string Realpath, string Tempsuffix, string Filesuffix)
    {

        m_DownLoadURL = URL;

        m_FileName = FileName;

        m_Temppath = Temppath;

        m_RealPath = Realpath;

        m_Tempsuffix = Tempsuffix;

        m_Realsuffix = Filesuffix;

        CheckFolder(Temppath);

        CheckFolder(Realpath);

        CheckFile(FileName, URL);

    }

    /// <summary>
    /// 检测文件夹是否存在
    /// </summary>
    /// <param name="path">PATH.</param>
    private void CheckFolder(string path)
    {
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    public void CheckFile(string fileName, string url)
    {
        // Uses m_RealPath and m_Realsuffix from the last DownLoad call, so DownLoad must run
        // first; e.g. Realpath a, name b and suffix zip give a/b.zip.
        if (File.Exists(m_RealPath + "/" + fileName + "." + m_Realsuffix))
        {
            Debug.Log("文件存在，不用下载 ");
        }
        else
        {
            Debug.Log(string.Format("开始下载，内容数据为：{0}--{1}", m_DownLoadURL, m_FileName));
            DownFile(fileName, url);
            m_IsLaoding = true;
        }
    }





    #region 下载任务
    //创建下载线程
    private void DownFile(string fileName, string url)
    {
        //一个路径的问题
        string url2 = URLAddHanders(url);
        //三方一个创建下载线程

        DW = new XuChuanDownLoad(url2, fileName, m_Temppath, m_RealPath, m_Tempsuffix, m_Realsuffix);

        // Each call replaces DW and m_Thread, so this helper tracks only the latest download.
        m_Thread = new System.Threading.Thread(DW.Down);

        // A background thread does not keep the process alive on quit.
        m_Thread.IsBackground = true;

        m_Thread.Start();

    }


    private string URLAddHanders(string m_Url)
    {
        // Returns the URL unchanged.
        return m_Url;
    }
    #endregion


    #region 关闭操作
    public void Close()
    {
        // Needs a download to have been started, since DW is only created in DownFile.
        DW.Close();
    }

    //如果在加载中退出程序，不影响新项目启动
    public void OnApplicationQuit()
    {
        // Stops the downloader on quit only while a download is marked active.
        if (m_IsLaoding)
        {
            DW.Close();
        }
    }
    #endregion
    #endregion
}
