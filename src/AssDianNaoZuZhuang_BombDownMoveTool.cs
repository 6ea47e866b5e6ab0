/*
 * Plays a per-object MP4 from the persistent data folder, and starts a download with a progress
 * readout when the file is missing. The file name comes from the GameObject's name, so each object
 * maps to one video. PlayMove either opens the file in the Panel's VCR child, or shows the hint
 * window, sets m_Temp and asks DuanDianXuChuanManager to fetch the video through HintMakeSure.
 * DownLoadProgress then polls that manager every frame and calls PlayMove once more when it
 * reports 100. A second path, driven by the shared BmobHelper flags, downloads BmobHelper.URL
 * through WWW and writes the bytes to the same path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using cn.bmob.api;
public class AssDianNaoZuZhuang_BombDownMoveTool : MonoBehaviour
{
    public GameObject hintWindow;
    private string m_Name;
    public Image downLoadProgressImg;
    public Text downLoadProgressNumber;
    public BmobUnity myBmobUnity;
    private Button courseBtn;
    private string extensions = ".mp4";
    /// <summary>
    /// Built as persistentDataPath + "/" + trimmed object name + ".mp4", so an object named
    /// "MP4_JiSuanJiZuZhuang_9" maps to &lt;persistentDataPath&gt;/MP4_JiSuanJiZuZhuang_9.mp4.
    /// </summary>
    private string filePath;
    private bool isExitAsset;
    public GameObject Panel;
    public Text piantoutext;
    public Text bujiantext;
    /// <summary>
    /// Only set while DownLoad's request is in flight; DownLoadProgress treats null as no WWW
    /// download.
    /// </summary>
    private WWW www;
    /// <summary>
    /// Seconds added every frame since this component started; shown as the download time once www
    /// passes 99%.
    /// </summary>
    private float t;
    void Start()
    {
        Init();
    }
    void Init()
    {
        PthInit();
    }
    public void PlayBombMove()
    {
        m_Name = gameObject.name.ToString();
        // The path is rebuilt at call time so it matches the object's current name.
        filePath = Application.persistentDataPath + "/" + m_Name.Trim().ToString() + extensions;
        Debug.Log("我的地址是：" + filePath);
        PlayMove();
    }
    /// <summary>
    /// Set when PlayMove finds no file, so the video plays automatically once the manager reports
    /// 100%, then cleared so that happens once.
    /// </summary>
    bool m_Temp;
    void PthInit()
    {
        downLoadProgressNumber.gameObject.SetActive(false);
        m_Name = gameObject.name.ToString();
        courseBtn = GetComponent<Button>();
        filePath = Application.persistentDataPath + "/" + m_Name.Trim().ToString() + extensions;
        Debug.Log("我的地址是：" + filePath);
        if (courseBtn!=null)
        {
            // A click either plays the video or starts its download.
            courseBtn.onClick.AddListener(() => { PlayMove(); });
        }
    }
    void Update()
    {
        DownLoadProgress();
        // The flag is shared by every instance, so the name check lets only the matching object
        // start the WWW download. Clearing the flag stops the coroutine from starting again next
        // frame.
        if (BmobHelper.IsDownload && BmobHelper.DownCourse.Equals(gameObject.name.Trim()))
        {
            StartCoroutine(LoadAssetBundleForLocation());
            BmobHelper.IsDownload = false;
        }
    }
    bool ChargeFileExit(string filePath)
    {
        if (SystemCtrl.GetDebug()) Debug.Log("ChargeFileExit-->>：" + filePath);
        FileInfo t_FleInfor = new FileInfo(filePath);
        if (t_FleInfor.Exists)
        {
            downLoadProgressNumber.gameObject.SetActive(false);
            if (downLoadProgressImg != null)
                downLoadProgressImg.gameObject.SetActive(false);
            return true;
        }
        if (downLoadProgressImg != null)
        {
            downLoadProgressImg.gameObject.SetActive(true);
            downLoadProgressImg.fillAmount = 1f;
        }
        return false;
    }
    void DownLoadProgress()
    {
        //进度条视频下载
        downLoadProgressNumber.gameObject.SetActive(true);
        downLoadProgressNumber.text =
  DuanDianXuChuanManager.Instance.GetShowProgress() + "%";
        // Below 100 the number stays visible with the manager's percentage. At 100 or more it is
        // hidden again in the same frame.
        if (DuanDianXuChuanManager.Instance.GetShowProgress() >= 100)
        {
            if (downLoadProgressNumber != null)
            {
                downLoadProgressNumber.gameObject.SetActive(false);
            }
            if (hintWindow != null)
            {
                hintWindow.gameObject.SetActive(false);
            }
            if (m_Temp)
            {
                PlayMove();
                m_Temp = false;
            }
        }
        t += Time.deltaTime;
        if (www != null)
        {
            // WWW progress runs from 0 to 1; for example, 0.456 is shown as 45%.
            if (www.progress > 0.01f && www.progress < 0.1f)
            {
                downLoadProgressNumber.gameObject.SetActive(true);
            }
            if (downLoadProgressNumber != null)
            {
                downLoadProgressNumber.text = "正在下载资源，请稍等:" + ((int)(www.progress * 100)).ToString() + "%";
            }
            if (bujiantext != null)
            {
                bujiantext.text = "正在下载资源，请稍等:" + ((int)(www.progress * 100)).ToString() + "%";
            }
            if (www.progress > 0.99f)
            {
                if (downLoadProgressNumber != null)
                {
                    downLoadProgressNumber.gameObject.SetActive(false);
                    if (bujiantext != null)
                    {
                        bujiantext.text = gameObject.name + "的下载时间为:" + t.ToString();
                    }
                }
                Debug.Log("进度条下载完成");
                BmobHelper.IsDownload = false;
            }
        }
    }


    IEnumerator DownLoad()
    {

        using (www = new WWW(BmobHelper.URL))
        {
            yield return www;
            if (www.error == null)
            {
                byte[] tempBytes = www.bytes;
                FileInfo t_InFo = new FileInfo(filePath);
                // Create overwrites any existing file at filePath with the downloaded bytes.
                Stream sw = t_InFo.Create();
                sw.Write(tempBytes, 0, tempBytes.Length);
                Debug.Log("下载" + m_Name + "成功"); //释放资源 
                sw.Close();
                sw.Dispose();
                www.Dispose();
                www = null;
                BmobHelper.IsDownload = false;
                if (hintWindow != null)
                {
                    hintWindow.gameObject.SetActive(false);
                }
            }
            else
            {
                www.Dispose();
                www = null;
                // On error nothing is written, so the next PlayMove still finds no file.
                BmobHelper.IsDownload = false;
            } //释放资源
        }
    }
    public void PlayMove()
    {
        FileInfo t_InFo = new FileInfo(filePath);
        if (t_InFo.Exists)
        {
            if (Panel != null)
            {
                Panel.gameObject.SetActive(true);
                Panel.gameObject.transform.FindChild("VCR").GetComponent<RenderHeads.Media.AVProVideo.Demos.VCR>().OnOpenVideoFile(filePath);
            }

        }
        else
        {
            Debug.Log("下载");
            if (hintWindow != null)
            {
                Debug.Log("当前的选择是：" + m_Name);
                hintWindow.gameObject.SetActive(true);
            }
            m_Temp = true;

            HintMakeSure();
        }
    }
    public void HintMakeSure()
    {
        m_Name = gameObject.name.ToString();
        BmobHelper.DownCourse = m_Name.ToString();
        // Only these two exact names have a URL. Any other name only logs, while m_Temp stays set.
        if (m_Name == "MP4_JiSuanJiZuZhuang_9")
        {
            // The manager saves the video under the object name in persistentDataPath, and its
            // progress is read back through GetShowProgress.
            DuanDianXuChuanManager.Instance.OnlyDown(TheGlobalDataManager.jisuanjimp4url_09, m_Name,
                Application.persistentDataPath, Application.persistentDataPath, "temp", "mp4");
        }
        else if (m_Name == "MP4_JiSuanJiZuZhuang_10")
        {
            DuanDianXuChuanManager.Instance.OnlyDown(TheGlobalDataManager.jisuanjimp4url_10, m_Name,
              Application.persistentDataPath, Application.persistentDataPath, "temp", "mp4");
        }
        else
        {
            WXLLibs.Debuger.Log("没有可以下载的视频的名字");
        }

    }

    IEnumerator LoadAssetBundleForLocation()
    {
        FileInfo t_InFo = new FileInfo(filePath);
        // The download is skipped when the video is already on disk.
        if (!t_InFo.Exists)
        {
            yield return StartCoroutine(DownLoad());
        }
    }
}
