/*
 * Static file-system helpers that check whether a file exists and branch on it or create it, count
 * or list the files directly inside a folder, reduce a path to its name or extension, and create a
 * folder on demand. Each method stands alone and keeps no state. The listing methods take their
 * entries from Directory.GetFiles, so each entry keeps the folder prefix unless GetPathDataName
 * strips it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
public class FileHelper : MonoBehaviour{
    /// <summary>
    /// 检测文件夹和文件
    /// </summary>
    /// <param name="m_Path"></param>
    /// <param name="m_HaveDo"></param>
    /// <param name="m_NotHaveDo"></param>
    public static void ChackFileExist(string m_Path,Action m_HaveDo,Action m_NotHaveDo)
    {
        //如果文件不存在
        if (!File.Exists(m_Path))
        {
            // Exactly one of the two actions runs. Neither may be null, or the call throws when
            // that branch is reached.
            m_NotHaveDo();
        }
        else
        {
            m_HaveDo();
        }
    }

    /// <summary>
    /// 检测文件存在不存在
    /// </summary>
    public static void ChackFileExist(string m_Path)
    {
        if (!File.Exists(m_Path))
        {
            // Close releases the handle that File.Create returns, so the new empty file can be
            // opened again at once. The parent folder must already exist.
            File.Create(m_Path).Close();
        }
    }
    /// <summary>
    /// 检测文件夹下所有文件的数目
    /// </summary>
    /// <param name="m_Path"></param>
    /// <returns></returns>
    public static int CheakFileCount(string m_Path)
    {
        DirectoryInfo TheFolder = new DirectoryInfo(m_Path);
        // Counts only the files directly in the folder, not subfolders or their contents.
        int count = TheFolder.GetFiles().Length;

        Debug.Log(string.Format("检测文件夹{0}下文件的数量为：{1}", m_Path, count));
        return count;
    }
    /// <summary>
    /// 检测文件夹下的文件的名字
    /// </summary>
    /// <param name="m_Path"></param>
    /// <returns></returns>
    public static List<string> CheakFileAllName(string m_Path)
    {
        List<string> files_path = new List<string>();
        string[] files = Directory.GetFiles(m_Path);
        foreach (var VARIABLE in files)
        {

            files_path.Add(VARIABLE );
        }
        return files_path;
    }
    /// <summary>
    /// 检测文件夹下的文件的名字
    /// </summary>
    /// <param name="m_Path"></param>
    /// <returns></returns>
    public static List<string> CheakFileAllNameOnly(string m_Path)
    {
        List<string> files_path = new List<string>();
        string[] files = Directory.GetFiles(m_Path);
        foreach (var VARIABLE in files)
        {
          
            // Keeps only the name without its last extension: "Data/a.b.txt" gives "a.b".
            files_path.Add( GetPathDataName(VARIABLE));
            Debug.Log("得到的名字是:_"+GetPathDataName(VARIABLE));
        }
        return files_path;

    }
    /// <summary>
    ///  得到文件的名字不要后缀
    /// </summary>
    /// <param name="m_Path"></param>
    /// <returns></returns>
    public static string GetPathDataName(string m_Path)
    {
        return Path.GetFileNameWithoutExtension(m_Path);
    }

    public static string GetHouZhui(string m_Name)
    {
        // The extension keeps its dot: "song.mp3" gives ".mp3", and a name with no extension gives
        // an empty string.
        return Path.GetExtension(m_Name);
    }
    //检测文件夹的加载 再加载之前检测是否存在 如果不存在创建这个文件夹
    public static void CheckFolder(string path)
    {
        if (!System.IO.Directory.Exists(path))
        {
            System.IO.Directory.CreateDirectory(path);
        }
    }

}
