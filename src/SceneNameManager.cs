/// <summary>
/// Holds scene names as static strings so callers can refer to scenes through fields.
/// </summary>
public class SceneNameManager 
{
    //主场景
    public static string MainScene = "ARScanMainScene";
    public static string RestScene = "";
    public static string QScanScene = "ARScanQScanScene";
    //启动场景
    public static string InitScene = "";



}
