/*
 * Prepares scene entry from a recognized picture name. The name, cut at '#' by
 * StringHelper.GetFistString and trimmed, is stored in GlobalData as the download name, the
 * lowercased asset-bundle name and the scene name. The full name goes to TheGlobalDataManager. The
 * "mp4" prefix test then runs on the whole name, case-insensitively, to choose between the video
 * path and the asset-bundle download.
 */
using Junfine.Debuger;
using UnityEngine;
using LitJson;

public class EnterUnityHelper : MonoBehaviour
{
    public static void DataDo(string m_PicName)
    {
        string m_SceneNameIsChange = StringHelper.GetFistString(m_PicName, '#');
        GlobalData.m_DownName = GetDownName(m_SceneNameIsChange.Trim());
        GlobalData.m_DownDataName = GetAssetbundleName(m_SceneNameIsChange.Trim()).ToLower();
        GlobalData.m_SceneName = GetEnterSceneName(m_SceneNameIsChange.Trim());
        JosnHelper.GetImageTargetName(m_PicName);
        TheGlobalDataManager.PicName = m_PicName;
        Debuger.Log(string.Format("进入场景数据处理之后的数据为：{0}--{1}--{2}", GlobalData.m_DownName, GlobalData.m_DownDataName, GlobalData.m_SceneName));
        // Names starting with "mp4" take the video path; the rest flag an asset-bundle download.
        if (m_PicName.ToLower().StartsWith("mp4"))
        {
            ResetSceneButton.CloseToMoveNoSendOut();
        }
        else
        {
            ARScanMainScene.SetIsDownAssetbundle(true);
        }
    }
    public static string GetDownName(string m_PicName)
    {
        return m_PicName;
    }
    public static string GetAssetbundleName(string m_PicName)
    {
        string usePicnamTwo = string.Empty;
        // Both branches return the argument unchanged, whether or not GetFistString at '_' yields
        // "AssZhongCai".
        if ("AssZhongCai" == StringHelper.GetFistString(m_PicName, '_'))
        {
            return m_PicName;
        }
        else
        {
            usePicnamTwo = m_PicName;
        }
        return usePicnamTwo;
    }
    public static string GetEnterSceneName(string m_PicName)
    {
        string m_SceneOneName = string.Empty;
        // As in GetAssetbundleName, the name comes back unchanged on both branches.
        if ("AssZhongCai" == StringHelper.GetFistString(m_PicName, '_'))
        {
            return m_PicName;
        }
        else
        {
            m_SceneOneName = m_PicName;
        }
        return m_SceneOneName;
    }

    private void CameraDo()
    {

    }
}
