/*
 * Static fields holding what the host app passes in, plus version strings; every string starts
 * empty and m_PicNames stays null until assigned.
 */
using System.Collections.Generic;

/// <summary>
/// 宿主APP传来的数据以及版本号
/// </summary>
public static class TheGlobalDataManager
{
    public static string root = string.Empty;
    public static string token = string.Empty;
    public static string uid = string.Empty;
    public static string matchPicName = string.Empty;
    public static string PicName = string.Empty;
    public static string sysModel = string.Empty;
    public static string m_AppVersion = string.Empty;
    public static string m_AssVersion = string.Empty;
    public static string m_SendAndGetMessageData = string.Empty;
    public static string jieShouShuJu = string.Empty;
    public static List<string> m_PicNames;
    /// <summary>
    /// 电脑组装的两个视频在内容服务器上的地址
    /// </summary>
    public static string jisuanjimp4url_09 { get { return SetUrlHplper.GetURL("video/MP4_JiSuanJiZuZhuang_9.mp4"); } }
    /// <summary>
    /// Like the property above, it is computed on every read by passing the relative path to
    /// SetUrlHplper.GetURL, and nothing is cached here.
    /// </summary>
    public static string jisuanjimp4url_10 { get { return SetUrlHplper.GetURL("video/MP4_JiSuanJiZuZhuang_10.mp4"); } }
}
