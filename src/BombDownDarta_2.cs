/*
 * Starts the download of the asset bundle for the chosen scene, shows a loading panel with live
 * progress, and hides it again. DownAssetBundle copies the current selection from GlobalData into
 * fields. If the bundle file is not on disk yet, it first asks for a URL; the callback sets the
 * static CanDownAss flag, and the next Update uses that flag once to start the download. If the
 * file is already there, the download path is called straight away. That path compares app and
 * asset versions, then either hands the job to DuanDianXuChuanManager or shows a hint and closes
 * the panel.
 */
using UnityEngine;
using System.IO;
using EasyARSample;
using UnityEngine.UI;

public class BombDownDarta_2 : MonoBehaviour
{
    public Text downLoadProgressNumber;
    

    public AudioSource myAudio;
    /// <summary>
    /// 用于加载场景
    /// </summary>
    private AsyncOperation async;
    /// <summary>
    /// 下载资源名，URL应该
    /// </summary>
    private string downName = string.Empty;
    /// <summary>
    /// 加载的文件名字
    /// </summary>
    private string downDataName = string.Empty;
    /// <summary>
    /// 加载的场景名字
    /// </summary>
    private string enterSceneName = string.Empty;
    /// <summary>
    /// 下载的路径
    /// </summary>
    private string m_FilePath = string.Empty;

    public GameObject hintTextNoWifi;

    private void Update()
    {
        // Progress and hint text are polled from the manager every frame rather than pushed, so
        // the panel follows whatever the download reports; a percent sign is appended to the
        // number.
        downLoadProgressNumber.text = DuanDianXuChuanManager.Instance.GetShowProgress() + "%";
        hintTextNoWifi.gameObject.GetComponent<Text>().text = DuanDianXuChuanManager.Instance.GetTiShi();

        // The flag is static so SetCanDownAss can be called from a callback without a reference to
        // this object; clearing it right after the call starts the download only once per request.
        if (CanDownAss)
        {
            LoadAssetBundleForLocation();
            CanDownAss = false;
        }
    }

    public static void SetCanDownAss(bool n_Is)
    {
        CanDownAss = n_Is;
    }


    private static bool CanDownAss = false;

    /// <summary>
    /// 开始下载资源
    /// </summary>
    public void DownAssetBundle()
    {
        // InitData must run first because LoadAssetbundle checks m_FilePath, which is built from
        // the data name copied here.
        InitData();
        //匹配服务上面对应的资源，获取他的URL

        if (!CanDownAss)
        {
            // When a start is already pending, the file check and URL request are skipped, since
            // the next Update will begin the download anyway.
            LoadAssetbundle();
        }
        ShowDownUI();
    }

    /// <summary>
    /// 显示加载UI
    /// </summary>
    private void ShowDownUI()
    {
        gameObject.SetActive(true);
        gameObject.GetComponent<Animator>().Play("LoadingUI");
    }




    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitData()
    {
        downName = GlobalData.m_DownName;
        downDataName = GlobalData.m_DownDataName;
        enterSceneName = JosnHelper.UsePicNameGetSceneName(GlobalData.m_SceneName);
        // The existence of this path decides whether a URL must be fetched first or the download
        // can start at once.
        m_FilePath = GlobalPathHelper.GetAssetbundlePath(downDataName, true);

    }

    /// <summary>
    /// 得到资源来现在登录资源
    /// </summary>
    private void LoadAssetBundleForLocation()
    {
        Debug.Log(string.Format("进入比较方法-app的版本号码是="+TheGlobalDataManager.m_AppVersion+ "-----资源的版本号码是=" + TheGlobalDataManager.m_AssVersion));
        // When the app version is lower than the asset version, a hint is shown instead and the
        // panel closes 2.5 seconds later.
        if (AppAndAssBiJiao(TheGlobalDataManager.m_AppVersion, TheGlobalDataManager.m_AssVersion))
        {
            // The temporary and final files both live in persistentDataPath under downDataName,
            // with the suffixes "temp" and "assetbundle"; the address comes from BmobHelper.URL.
            DuanDianXuChuanManager.Instance.TheStart(BmobHelper.URL, downDataName, Application.persistentDataPath, Application.persistentDataPath, "temp", "assetbundle");
        }
        else
        {
            ARScanMainScene.TiShiShowDo();
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2.5f, () =>
            {
                CloseWWW();
            }));
            
        }


    }

    /// <summary>
    /// 如果App大于资源的版本号码，那就可以继续下载
    /// </summary>
    /// <param name="_AppV"></param>
    /// <param name="_AssV"></param>
    /// <returns></returns>
    private bool AppAndAssBiJiao(string _AppV,string _AssV)
    {
        // An empty asset version with a non-empty app version allows the download, and an empty
        // app version always refuses it.
        if (_AppV !=string.Empty && _AssV !=string.Empty)
        {
            // The versions are compared segment by segment as integers. Missing or non-numeric
            // segments count as 0, so "1.2" equals "1.2.0" and "1.10" is newer than "1.9".
            int P_Compare = CompareVersion(_AppV, _AssV);
            Debug.Log(string.Format("进入比较方法2-app的版本号码是=" + _AppV + "-----资源的版本号码是=" + _AssV));
            // Equal versions also allow the download, e.g. "2.1" against "2.1" compares to 0,
            // which gives true.
            return P_Compare >= 0 ? true : false;

        }
        else if (_AppV != string.Empty && _AssV == string.Empty)
        {
            Debug.Log(string.Format("进入比较方法2-app的版本号码是=" + _AppV + "-----资源的版本号码是=" + _AssV));
            return true;
        }
        Debug.Log(string.Format("进入比较方法2-app的版本号码是=" + _AppV + "-----资源的版本号码是=" + _AssV));
        return false;
    }

    /// <summary>
    /// Returns the sign of the first differing segment, e.g. "3.0.1" against "3.0": count 3,
    /// segments 3=3 and 0=0, then 1 against the missing 0 returns 1.
    /// </summary>
    private static int CompareVersion(string _A, string _B)
    {
        string[] P_A = _A.Split('.');
        string[] P_B = _B.Split('.');
        int P_Count = Mathf.Max(P_A.Length, P_B.Length);
        for (int i = 0; i < P_Count; i++)
        {
            int P_VA = 0;
            int P_VB = 0;
            if (i < P_A.Length) int.TryParse(P_A[i].Trim(), out P_VA);
            if (i < P_B.Length) int.TryParse(P_B[i].Trim(), out P_VB);
            if (P_VA != P_VB) return P_VA.CompareTo(P_VB);
        }
        return 0;
    }

    /// <summary>
    /// 下载资源
    /// </summary>
    private void LoadAssetbundle()
    {
        FileInfo file = new FileInfo(m_FilePath);
        if (file.Exists==false)
        {
            // The start is deferred: the callback only marks the download as checked and raises
            // the flag, and Update performs the actual start.
            SetUrlHplper.Instance.GetSolteVelURL(()=>
            {
                BmobHelper.IsDownload = true;//验证下载
                SetCanDownAss(true);
            });
        }
        else
        {
            LoadAssetBundleForLocation();
        }
    }

    /// <summary>
    /// 关闭下载
    /// </summary>
    public void CloseWWW()
    {
        ResetSceneButton.ChangePatth(()=> 
        {
            DynamicImageTagetBehaviour.SetLoading(true);
            hintTextNoWifi.gameObject.GetComponent<Text>().text = string.Empty;
            // Clearing the flag here keeps Update from restarting a download after the panel is
            // closed.
            CanDownAss = false;
            BmobHelper.URL = string.Empty;
            DuanDianXuChuanManager.Instance.Close();

            gameObject.GetComponent<Animator>().Play("LoadingUI_2");

            // Deactivation waits one second so the closing animation can play first.
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1.0f, () =>
            {
                gameObject.SetActive(false);
            }));
        },()=> 
        {
            ResetSceneButton.CloseOnlyAss();
        }
        );
    }



    //切换场景的一些设置
    private void OnDestroy()
    {

        // Leaving the scene releases the loaded bundle and forgets the matched picture name.
        ProgressManager.Instance.DestroyAssetbundle();
        TheGlobalDataManager.matchPicName = string.Empty;
    }
}
