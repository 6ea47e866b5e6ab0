/*
 * LoadAssetbundle stores a bundle path and scene name in static fields and loads LoadingScene.
 * There, Start shows the PC or Android panel and starts a coroutine that reads the bundle through
 * the cache, then loads the named scene with activation held back. Each frame, Update turns the
 * load progress into a percentage shown on both panels. Only when that percentage reaches 100 is
 * the scene allowed to activate. The bundle is kept in a static field so Clean can unload it
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;

public class LoadingAssetbundleScene : MonoBehaviour
{


    AsyncOperation m_Asy = null;//异步加载对象
    AssetBundleCreateRequest m_BundleTemp;//加载room物体所在的Bundle包的异步加载对象
    private int m_ShowProgress = 0;//显示的进度
    private bool m_Flag = false;
    private Text m_ProgressText;
    private Scrollbar m_ProgressScrollbar;

    private Text m_PcProgressText;
    private Scrollbar m_PcProgressScrollbar;


    private static string m_SceneName = string.Empty;
    private static string m_AssetbundlePath = string.Empty;
    private static WWW tempWWW = null;



    // Use this for initialization
    void Start()
    {
        WxlHelper.AutoUp();
        m_ProgressText = GameObject.Find("Canvas/BG/Android/ProgressText").GetComponent<Text>();
        m_ProgressScrollbar = GameObject.Find("Canvas/BG/Android/ProgerssBar").GetComponent<Scrollbar>();


        m_PcProgressText = GameObject.Find("Canvas/BG/PC/ProgressText").GetComponent<Text>();
        m_PcProgressScrollbar = GameObject.Find("Canvas/BG/PC/ProgerssBar").GetComponent<Scrollbar>();
        // After the lookups: GameObject.Find does not find the panel that ChangeTable hides.
        ChangeTable();

        m_ShowProgress = 0;
        m_Flag = false;
        m_BundleTemp = null;
        m_Asy = null;
        StartCoroutine(LoadAssetbundleScene(m_AssetbundlePath, m_SceneName));
        // The coroutine pauses at its first yield before it stores a new bundle, so this clears
        // only the reference left from a previous load.
        tempWWW = null;
    }

    // Update is called once per frame
    void Update()
    {
        Progress();
        ShowProgress();
    }

    private void ChangeTable()
    {
        GameObject pc = GameObject.Find("Canvas/BG/PC");

        GameObject android = GameObject.Find("Canvas/BG/Android");


        if (ArPcApkCtrl.State.Equals(3))
        {
            pc.SetActive(true);
            android.SetActive(false);
        }
        else
        {
            pc.SetActive(false);
            android.SetActive(true);
        }

    }

    /// <summary>
    /// 进度条
    /// </summary>
    private void Progress()
    {
        //5+85
        if (m_Asy != null)
        {
            if (!m_Flag)
            {
                // Load progress maps to the range 5 to 90, so progress 0.5 gives 5 + 42 = 47; 0.88
                // is the switch point because a load with activation held stops near 0.9.
                m_ShowProgress = 5 + (int)(m_Asy.progress * 85);
                if (m_Asy.progress >= 0.88f)
                    m_Flag = true;
            }
        }

        if (m_Flag)
        {
            // After the switch, the percentage climbs by one per frame, so from 81 it takes about
            // 19 frames to reach 100; m_Flag is only set once m_Asy exists.
            m_ShowProgress++;
            if (m_ShowProgress >= 100)
            {
                m_ShowProgress = 100;
                //可以进入场景
                m_Asy.allowSceneActivation = true;
            }
        }
    }

    /// <summary>
    /// 显示进度
    /// </summary>
    private void ShowProgress()
    {
        m_ProgressText.text = m_ShowProgress + "%";
        m_ProgressScrollbar.size = m_ShowProgress / 100f;

        m_PcProgressText.text = "正在加载：" + m_ShowProgress + "%";
        m_PcProgressScrollbar.size = m_ShowProgress / 100f;
    }


    /// <summary>
    /// 加载个有预约场景
    /// </summary>
    /// <param name="_Path"></param>
    /// <param name="_Name"></param>
    public static void LoadAssetbundle(string _Path, string _Name)
    {
        m_SceneName = _Name;
        m_AssetbundlePath = _Path;
        Application.LoadLevel("LoadingScene");
    }

    /// <summary>
    /// 加载Assetbuld场景
    /// </summary>
    /// <param name="m_Path">路径</param>
    /// <param name="n_Name">场景名</param>
    /// <returns></returns>
    private IEnumerator LoadAssetbundleScene(string m_Path, string n_Name)
    {
        WxlDebug.Debu.Log(string.Format("进入场景使用的场景名：{0}，地址{1}", n_Name, m_Path));

        while (!Caching.ready)
            yield return null;

        if (!File.Exists(m_Path))
        {
            WxlDebug.Debu.Log("文件不存在");
        }
        else
        {
            WxlDebug.Debu.Log("文件存在");
        }

        // The version number lets the cache reuse a stored bundle only while AssetbundleVorson is
        // unchanged.
        WWW www = WWW.LoadFromCacheOrDownload(m_Path, ArPcApkCtrl.AssetbundleVorson);
        yield return www;
        WxlDebug.Debu.Log("错误：");
        // On error the coroutine stops, so m_Asy stays null and the progress bar never gets past
        // 0, and tempWWW stays null, so Clean has no bundle to unload.
        if (!string.IsNullOrEmpty(www.error))
        {
            WxlDebug.Debu.Log(www.error);
            yield break;
        }
        tempWWW = www;
        WxlDebug.Debu.Log("无");

        WxlDebug.Debu.Log("加载完成");
        m_Asy = SceneManager.LoadSceneAsync(n_Name);
        m_Asy.allowSceneActivation = false;
        yield return m_Asy;
        WxlDebug.Debu.Log("进入场景成功");
        // Unload(false) frees the bundle's data but keeps assets already loaded from it.
        www.assetBundle.Unload(false);
        www.Dispose();
    }


    /// <summary>
    /// 卸载数据
    /// </summary>
    public static void Clean()
    {
        if(tempWWW != null)
        {
            // Unload(true) also destroys every asset loaded from the bundle.
            tempWWW.assetBundle.Unload(true);
        }
    }

}
