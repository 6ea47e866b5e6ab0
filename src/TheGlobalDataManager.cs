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
    public static string jisuanjimp4url_09 = string.Empty;
    public static string jisuanjimp4url_10 = string.Empty;
}
