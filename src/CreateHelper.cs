/*
 * Creates scene objects: empty named objects, prefab instances from Resources, and audio clips
 * loaded from Resources. CreatSoundObj combines these. For each file in a folder whose extension
 * is not the excluded one, it makes one object with an AudioSource. The clip is loaded from
 * m_ResourcesPath by the name FileHelper.GetPathDataName gives.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateHelper : MonoBehaviour
{

    #region 创建声音物体

    public static void CreatSoundObj(string m_Path, string m_ResourcesPath, string m_HouZhui)
    {
        List<string> soundNameList = FileHelper.CheakFileAllName(m_Path);
        foreach (string item in soundNameList)
        {
            // The dot is added here, so m_HouZhui is given without one, for example "meta" to
            // match ".meta".
            if (FileHelper.GetHouZhui(item) != "." + m_HouZhui)
            {
                GameObject newSound = CreateHelper.GetObjByCreat(FileHelper.GetPathDataName(item));
                newSound.AddComponent<AudioSource>().clip = CreateHelper.GetAudioClip(m_ResourcesPath + "/" + FileHelper.GetPathDataName(item));
            }
        }
    }

    #endregion

    public static GameObject GetObjByCreat(string m_Name)
    {
        GameObject newObj = new GameObject(m_Name);
        return newObj;
    }

    public static GameObject GetObjByResources(string m_PathName)
    {
        GameObject obj = Instantiate(Resources.Load(m_PathName)) as GameObject;
        return obj;
    }

    public static AudioClip GetAudioClip(string m_PathName)
    {
        // The as cast yields null when nothing is found at the path or the asset is not an
        // AudioClip.
        AudioClip clip = Resources.Load(m_PathName) as AudioClip;
        return clip;
    }
}
