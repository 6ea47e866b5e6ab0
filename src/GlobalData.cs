/// <summary>
/// 全局数据：当前课程的下载名、场景名和宿主消息
/// </summary>
public static class GlobalData
{
    public static string m_DownName = string.Empty;
    public static string m_DownDataName = string.Empty;
    public static string m_SceneName = string.Empty;
    // The catalogue's course buttons load the AR scan scene, whose Update downloads the chosen course.
    public static string m_ARScanLoadScene = "ARScanMainScene";
    public static string m_BombStartName = string.Empty;
    public static string m_ResetSceneName = string.Empty;
    public static string m_UserData = string.Empty;
    public static string m_InitAfterSceneName = string.Empty;
}
