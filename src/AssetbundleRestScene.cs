/*
 * Bcak keeps the next scene name in a static field, which survives the scene change, and then
 * loads AssetbundleRestScene. There, Awake releases unused assets and the last loaded bundle
 * before Start loads the stored scene asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetbundleRestScene : MonoBehaviour
{
    private static string m_SceneName = string.Empty;
    private AsyncOperation m_Async;

    private void Awake()
    {
        Clean();
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadSceneAsy(m_SceneName));
    }

    public static void Bcak(string nextSceneName)
    {
        m_SceneName = nextSceneName;
        Application.LoadLevel("AssetbundleRestScene");
    }

    private IEnumerator LoadSceneAsy(string strSceneName)
    {
        m_Async = Application.LoadLevelAsync(strSceneName);
        yield return m_Async;
    }

    /// <summary>
    /// 清理
    /// </summary>
    private void Clean()
    {
        Object[] objs = Resources.FindObjectsOfTypeAll(typeof(Material));
        if (objs != null)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i] = null;
            }
        }

        objs = Resources.FindObjectsOfTypeAll(typeof(Texture));
        if (objs != null)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i] = null;
            }
        }

        Resources.UnloadUnusedAssets();
        // Collecting, waiting for finalizers and collecting again lets objects freed by finalizers
        // go in the second pass; LoadingAssetbundleScene.Clean then unloads the stored bundle
        // together with the assets loaded from it.
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        System.GC.Collect();
        LoadingAssetbundleScene.Clean();
    }
}
