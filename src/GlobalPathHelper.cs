/*
 * Central place for the paths the app reads and writes, almost all under
 * Application.persistentDataPath. Some members return fixed folders. Others build a file path from
 * a name and create the parent folder first, so the returned path is ready for writing. The static
 * fields are set when the class is first used. m_ParentPath is a plain static that can be
 * reassigned, which moves every path GetMusicPath builds afterwards.
 */
using UnityEngine;

public class GlobalPathHelper
{
    /// <summary>
    /// 默认图片的地址
    /// </summary>
    /// <returns></returns>
    public static readonly string PathEs = ChangeTerrace.Path("AAA", "bbb");
    /// <summary>
    /// The jar:file URL with "!/assets/" addresses files packed inside an Android APK, which plain
    /// file paths cannot reach.
    /// </summary>
    public static readonly string PathURL = "jar:file://" + Application.dataPath + "!/assets/";
    public static string m_ParentPath = Application.persistentDataPath;
    public static string m_ARPicturePath = Application.persistentDataPath;

    /// <summary>
    /// 图片地址的文件夹
    /// </summary>
    /// <returns></returns>
    public static string PicturePath()
    {
        string url = string.Empty;
        url = Application.persistentDataPath + "/DataFile/Picture/";
        return url;
    }

    /// <summary>
    /// Assetbundle地址的文件夹
    /// </summary>
    /// <returns></returns>
    public static string AssetbundlePath()
    {
        string url = string.Empty;
        url = Application.persistentDataPath + "/DataFile/Assetbundle/";
        return url;
    }

    private static string assetbundle = ".assetbundle";

    /// <summary>
    /// The file sits directly under persistentDataPath, not in the AssetbundlePath folder: "ui"
    /// with true gives persistentDataPath + "/ui.assetbundle".
    /// </summary>
    public static string GetAssetbundlePath(string FileName, bool needassetbundle)
    {
        string url = string.Empty;
        url = Application.persistentDataPath + "/" + FileName ;
        if (needassetbundle)
        {
            return url + assetbundle;
        }
        else
        {
            return url;
        }
    }
    /// <summary>
    /// 用于切换章节的背景
    /// </summary>
    /// <param name="m_PicName"></param>
    /// <returns></returns>
    public static string AssFengMianPath(string m_PicName)
    {
        string m_FilePath = Application.persistentDataPath + "/FengMianPic";
        // The folder is created before the path is returned, so a caller can save the PNG without
        // checking. GetAssFengMianFilePath gives the same folder without creating it.
        CheckFolder(m_FilePath);
        m_FilePath = Application.persistentDataPath + "/FengMianPic" + "/" + m_PicName + ".png";
        return m_FilePath;
    }

    public static string GetAssFengMianFilePath()
    {
        string m_FilePath = Application.persistentDataPath + "/FengMianPic";
        return m_FilePath;
    }

    /// <summary>
    /// 牙齿配搭的背景
    /// </summary>
    /// <param name="m_PicName"></param>
    /// <returns></returns>
    public static string BookListFenmainPic(string m_PicName)
    {
        string m_FilePath = Application.persistentDataPath + "/BookListPic";
        CheckFolder(m_FilePath);
        m_FilePath = Application.persistentDataPath + "/BookListPic" + "/" + m_PicName + ".png";
        return m_FilePath;
    }

    public static string GetBooklistFilePath()
    {
        string m_FilePath = Application.persistentDataPath + "/BookListPic";
        return m_FilePath;
    }

    //检测文件夹的加载 再加载之前检测是否存在 如果不存在创建这个文件夹
    public static void CheckFolder(string path)
    {
        if (!System.IO.Directory.Exists(path))
        {
            System.IO.Directory.CreateDirectory(path);
        }
    }
    /// <summary>
    /// 得到音乐的地址
    /// </summary>
    /// <returns></returns>
    public static string GetMusicPath(string m_WenJianJia, string m_Name, string m_HouZhui)
    {
        //创建文件夹
        string m_FilePath = string.Empty;
        // Returns an empty string when the name or the suffix is null. The suffix is given without
        // a dot: "music", "song" and "mp3" give m_ParentPath + "/music/song.mp3".
        if (m_Name != null && m_HouZhui != null)
        {
            m_FilePath = m_ParentPath + "/" + m_WenJianJia;
            FileHelper.CheckFolder(m_FilePath);
            m_FilePath = m_FilePath + "/" + m_Name + "." + m_HouZhui;
        }
        return m_FilePath;
    }

    /// <summary>
    /// 将http转为https
    /// </summary>
    /// <param name="m_Path"></param>
    /// <returns></returns>
    public static string GetHttps(string m_Path)
    {
        string m_Temp = string.Empty;
        m_Temp = StringHelper.GetStringByDe(m_Path, false, 4);
        // The result is "https" followed by whatever StringHelper.GetStringByDe returns for the
        // path. The value is also logged.
        m_Temp = "h" +"t"+ "t" + "p" + "s" + m_Temp;
        Debug.Log(m_Temp);
        return m_Temp;
    }

    public static string GetFileName(string path)
    {
        // Only '/' separates folders, and the name stops at the first dot. "a/b/song.v2.mp3" gives
        // "song", while GetPathDataName would give "song.v2".
        string[] m_Temp_01 = path.Split('/');
        string m_Temp_02 = m_Temp_01[m_Temp_01.Length - 1];
        string[] m_Temp_03 = m_Temp_02.Split('.');
        return m_Temp_03[0];
    }
}
