using System.Collections.Generic;
using System.IO;
using WXLLibs;
using UnityEngine;

public class JsonDataManager : MonoBehaviour 
{
    public static List<string> m_ImageTargetName = new List<string>();//用来解析文件用的
    /// <summary>
    /// 解析名称
    /// </summary>
    public void ReshImageTarget()
    {
        DirectoryInfo mImageTargetInfo = new DirectoryInfo(PathManager.m_PicturePath);
        FileInfo[] m_FileInfo = mImageTargetInfo.GetFiles();
        // The list is static: it holds the pictures of this call only.
        m_ImageTargetName.Clear();
        foreach (var item in m_FileInfo)
        {
            Debuger.Log(item.Name);
            // The name without its extension: "a.png" and "a.jpeg" both become "a".
            m_ImageTargetName.Add(Path.GetFileNameWithoutExtension(item.Name));
        }
    }
}
