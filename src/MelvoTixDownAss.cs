/*
 * Walks through the names in m_AssName one at a time and makes sure each has a matching .mp4 file
 * under Application.persistentDataPath, downloading any that is missing. Update polls a static
 * flag to start the chain. InitAssName then picks the next name, and PlayMove either skips a file
 * that exists or asks BmobHelper for a URL. When BmobHelper.IsDownload is raised for that name,
 * Update starts the download. Each finished or failed download calls InitAssName again, so names
 * are handled strictly in order.
 */
using cn.bmob.api;
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class MelvoTixDownAss : MonoBehaviour
{
    public string[] m_AssName;

    private string extensions = ".mp4";

    /// <summary>
    /// Static, so it is shared by all instances; the code here only clears it, so Update starts the
    /// chain at most once unless other code sets it again.
    /// </summary>
    public static bool m_IsDownNextStart = true;
    private bool m_IsDownNext;
    /// <summary>
    /// Index of the next name to visit in m_AssName.
    /// </summary>
    private int m_Mount;
    public GameObject hintWindow;

    private string m_Name;


    public Image downLoadProgressImg;

    public Text downLoadProgressNumber;
    public BmobUnity myBmobUnity;
    private Button courseBtn;

    private string filePath;
    private bool isExitAsset;
    public GameObject Panel;
    private WWW www;

    private System.Collections.IEnumerator InitAssName()
    {
        yield return new WaitForSeconds(0.1f);

        // With three names, the fourth call sees m_Mount == 3, so the chain stops and the index is
        // rewound to 0.
        if (m_Mount == m_AssName.Length)
        {
            m_IsDownNextStart = false;
            m_Mount = 0;
        }
        else
        {
            m_Name = m_AssName[m_Mount];
            m_Mount++;
            PlayBombMove();
        }
    }

    private void UpDataAssName()
    {
        if (m_IsDownNextStart && !BmobHelper.IsDownload)
        {
            StartCoroutine(InitAssName());
            // Cleared right after starting so later frames do not launch a second chain.
            m_IsDownNextStart = false;
        }
    }


    private void Start()
    {
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        PthInit();
    }

    public void PlayBombMove()
    {
        // A name such as " intro " becomes <persistentDataPath>/intro.mp4, since it is trimmed
        // before the extension is added.
        filePath = Application.persistentDataPath + "/" + m_Name.Trim().ToString() + extensions;
        Debug.Log("我的地址是：" + filePath);
        PlayMove();
    }

    private void PthInit()
    {
        downLoadProgressNumber.gameObject.SetActive(false);
    }

    private void Update()
    {
        UpDataAssName();
        DownLoadProgress();
        // The name check stops an instance from reacting to another instance's request, and
        // clearing IsDownload means each request starts only one download.
        if (BmobHelper.IsDownload && BmobHelper.DownCourse.Equals(m_Name.Trim()))
        {
            StartCoroutine(LoadAssetBundleForLocation());
            BmobHelper.IsDownload = false;
        }
    }

    /// <summary>
    /// 检测文件是否存在
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    private bool ChargeFileExit(string filePath)
    {
        if (SystemCtrl.GetDebug())
        {
            Debug.Log("ChargeFileExit-->>：" + filePath);
        }

        var tempInfo = new FileInfo(filePath);
        if (tempInfo.Exists)
        {
            downLoadProgressNumber.gameObject.SetActive(false);
            if (downLoadProgressImg != null)
            {
                downLoadProgressImg.gameObject.SetActive(false);
            }
            return true;
        }
        if (downLoadProgressImg != null)
        {
            downLoadProgressImg.gameObject.SetActive(true);
            downLoadProgressImg.fillAmount = 1;
        }
        return false;
     }

    /// <summary>
    /// 进度条更新
    /// </summary>
    private void DownLoadProgress()
    {
        if (www != null)
        
        {

            // The text is made visible only once progress falls between 1% and 10%, then rewritten
            // every frame; progress 0.437 shows 43% because the int cast truncates.
            if (www.progress > 0.01f && www.progress <0.1f)
            {
                downLoadProgressNumber.gameObject.SetActive(true);
            }

            if (downLoadProgressNumber != null)
            {
                downLoadProgressNumber.text = m_Name + "正在下载资源，请稍等:" + ((int)(www.progress * 100)).ToString() + "%";
            }
            if (www.progress > 0.99f)
            {
                if (downLoadProgressNumber != null)
                {
                    downLoadProgressNumber.gameObject.SetActive(false);
                }
                Debug.Log("进度条下载完成");
                BmobHelper.IsDownload = false;
            }
        }

    }

    private System.Collections.IEnumerator DownLoad()
    {
        using (www = new WWW(BmobHelper.URL))
        {
            yield return www;
            if (www.error == null)
            {
                byte[] tempBytes = www.bytes;

                // FileInfo.Create creates the file or overwrites an existing one at that path.
                FileInfo info = new FileInfo(filePath);
                Stream sw = info.Create();
                sw.Write(tempBytes, 0, tempBytes.Length);
                Debug.Log("下载Move1成功");
                //增加关闭流
                sw.Close();
                sw.Dispose();
                www.Dispose();
                www = null;
                BmobHelper.IsDownload = false;

                if (hintWindow != null)
                {
                    hintWindow.gameObject.SetActive(false);
                }

                // Moves on to the next name.
                StartCoroutine(InitAssName());
            }

            else
            {
                Debug.Log(www.error);
                www.Dispose();
                www = null;
                BmobHelper.IsDownload = false;

                if (hintWindow != null)
                {
                    hintWindow.gameObject.SetActive(false);
                }

                // A failed download still moves on, so one bad name does not halt the rest;
                // nothing retries it.
                StartCoroutine(InitAssName());
            }
        }
    }

    /// <summary>
    /// 按键的点击
    /// </summary>
    public void PlayMove()
    {
        var info = new FileInfo(filePath);
        // An existing file needs no request, so the next name is taken at once.
        if (info.Exists)
        {
            StartCoroutine(InitAssName());
        }
        else
        {
            Debug.Log("下载");
            if (hintWindow != null)
            {
                Debug.Log("当前的选择是：" + m_Name);
                hintWindow.gameObject.SetActive(true);

            }
            HintMakeSure();
        }

    }

    public void HintMakeSure()
    {
        // Update compares DownCourse with this instance's name to know the URL it asked for is
        // ready.
        BmobHelper.DownCourse = m_Name.ToString();
        BmobHelper.Instance.SetURL(myBmobUnity);
    }

    private System.Collections.IEnumerator LoadAssetBundleForLocation()
    {
        var info = new FileInfo(filePath);
        // Downloads only if the file is still missing when the request arrives.
        if (!info.Exists)
        {
            yield return StartCoroutine(DownLoad());
        }
    }
}
