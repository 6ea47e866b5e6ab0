/*
 * Loads a scene asynchronously, either directly or from an asset bundle file, while exposing a 0
 * to 100 progress value and a hint string for a loading screen to poll. Each load call resets
 * state, picks a State mode and starts a coroutine; Update then maps the operation's progress onto
 * the display range every frame. The scene is held back from activating until the displayed value
 * has climbed one step per frame to 100. Reached through a lazily created singleton parented under
 * a persistent GameManager object.
 */
using System.Collections;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ProgressManager : MonoBehaviour
{
    enum State
    {
        LoadSceneAsy = 1,
        LoadSceneAssetbundle = 2
    }

    int m_ShowProgress;
    /// <summary>
    /// Set once the scene load reaches its ready point; from then on the display only climbs by one
    /// per frame toward 100.
    /// </summary>
    bool m_Flag;
    string m_ShowTiShi = string.Empty;
    AsyncOperation m_Asy;
    /// <summary>
    /// Kept after loading so the bundle can be unloaded later through DestroyAssetbundle or
    /// DestroyAsstBundleAll.
    /// </summary>
    AssetBundleCreateRequest m_BundleTemp;
    State m_State = State.LoadSceneAsy;
    static ProgressManager m_Instance;

    public static ProgressManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject go = GameObject.Find("GameManager");
                if (go == null)
                {
                    go = new GameObject("GameManager");
                    DontDestroyOnLoad(go);
                }
                GameObject temp = GameObject.Find("ProgressManager");
                if (temp == null)
                {
                    temp = new GameObject("ProgressManager");
                }
                temp.transform.parent = go.transform;
                m_Instance = temp.GetComponent<ProgressManager>();
                if (m_Instance == null)
                {
                    m_Instance = temp.AddComponent<ProgressManager>();
                }
                DontDestroyOnLoad(go);
            }
            return m_Instance;
        }
    }

    void Start()
    {
        Init();
    }

    void Update()
    {
        if (m_State == State.LoadSceneAsy)
        {
            Progress();
        }
        else if (m_State == State.LoadSceneAssetbundle)
        {
            AssetbundleProgress();
        }
    }

    /// <summary>
    /// Called before every load so that a flag or a finished operation left by the previous load
    /// does not skip the scene-progress phase.
    /// </summary>
    public void Init()
    {
        m_ShowTiShi = string.Empty;
        m_ShowProgress = 0;
        m_Flag = false;
        m_Asy = null;
    }

    public void Close()
    {
        Init();
    }

    public string GetTiShi()
    {
        return m_ShowTiShi;
    }

    public int GetShowProgress()
    {
        return m_ShowProgress;
    }

    public void DestroyAssetbundle()
    {
        if (m_BundleTemp != null)
        {
            // Unload(false) frees the bundle but keeps assets already loaded from it;
            // DestroyAsstBundleAll passes true to destroy those too.
            m_BundleTemp.assetBundle.Unload(false);
        }
    }

    public void DestroyAsstBundleAll()
    {
        if (m_BundleTemp != null)
        {
            m_BundleTemp.assetBundle.Unload(true);
        }
    }

    public void LoadSceneAsy(string n_SceneName)
    {
        Init();
        m_State = State.LoadSceneAsy;
        StartCoroutine(LoadScene(n_SceneName));
    }

    IEnumerator LoadScene(string n_Name)
    {
        // Five frames add 1 each, taking the display to 5, the base that Progress adds scene
        // progress onto.
        for (int i = 0; i < 5; i++)
        {
            yield return null;
            m_ShowProgress += 1;
        }
        m_Asy = Application.LoadLevelAsync(n_Name);
        m_Asy.allowSceneActivation = false;
        yield return m_Asy;
    }

    void Progress()
    {
        if (m_Asy != null && m_Flag == false)
        {
            m_ShowTiShi = "正在加载资源，请稍等！";
            // With activation held back, Unity stops progress at 0.9, so this range tops out at 5
            // + 72 = 77; progress 0.5 shows 45.
            m_ShowProgress = 5 + (int)(m_Asy.progress * 80);
            if (m_Asy.progress >= 0.9f)
            {
                m_Flag = true;
            }
        }

        // From the ready point the value rises by 1 per frame, so from about 77 roughly 23 frames
        // pass before activation is allowed at 100.
        if (m_Flag == true)
        {
            m_ShowProgress += 1;
            if (m_ShowProgress >= 100)
            {
                m_ShowProgress = 100;
                m_Asy.allowSceneActivation = true;
            }
        }
    }

    public void LaodSceneAsyAssetbundle(string n_Path, string n_SceneName)
    {
        Init();
        m_State = State.LoadSceneAssetbundle;
        StartCoroutine(LoadSceneAssetbundle(n_Path, n_SceneName));
    }

    IEnumerator LoadSceneAssetbundle(string m_Path, string n_Name)
    {
        WXLLibs.Debuger.Log(string.Format("进入场景使用的场景名：{0}，地址{1}", n_Name, m_Path));
        FileInfo info = new FileInfo(m_Path);
        // If the file does not exist, nothing is loaded and the progress stays at 0 with an empty
        // hint.
        if (info.Exists)
        {
            for (int i = 0; i < 5; i++)
            {
                yield return null;
                m_ShowProgress += 1;
            }
            m_BundleTemp = AssetBundle.LoadFromFileAsync(m_Path);
            yield return m_BundleTemp;
            m_Asy = SceneManager.LoadSceneAsync(n_Name);
            m_Asy.allowSceneActivation = false;
            yield return m_Asy;
        }
    }

    void AssetbundleProgress()
    {
        // Bundle loading fills 5 to 55; the scene load that follows fills 55 to 85, reaching 55 +
        // 27 = 82 at the 0.9 stop before the per-frame climb.
        if (m_BundleTemp != null && m_BundleTemp.isDone == false)
        {
            m_ShowTiShi = "正在解压资源，请稍等！";
            m_ShowProgress = 5 + (int)(m_BundleTemp.progress * 50);
        }

        if (m_Asy != null && m_Flag == false)
        {
            m_ShowTiShi = "正在加载资源，请稍等！";
            m_ShowProgress = 55 + (int)(m_Asy.progress * 30);
            if (m_Asy.progress >= 0.9f)
            {
                m_Flag = true;
            }
        }

        if (m_Flag == true)
        {
            m_ShowProgress += 1;
            if (m_ShowProgress >= 100)
            {
                m_ShowProgress = 100;
                m_Asy.allowSceneActivation = true;
            }
        }
    }
}
