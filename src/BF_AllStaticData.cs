using UnityEngine;

//功能：存储所有需要静态保存的类

/// <summary>
/// 存储所有需要静态保存的类
/// </summary>
public class BF_AllStaticData{
    /// <summary>
    /// Static fields keep their values across scene loads for the whole run and are shared by every
    /// caller. This one starts as null, unlike the string fields below that start empty.
    /// </summary>
    public static string downNameInIOS;

    /// <summary>
    /// 书架的的版本名称
    /// </summary>
    public static string m_BookShelfVersionName="BookShelf1.5";

    /// <summary>
    ///书架年级破解版
    /// </summary>
    public static string m_BookShelfBombVersionName = string.Empty;

    /// <summary>
    /// This flag is a string, not a bool, and is empty until assigned.
    /// </summary>
    public static string isAllowUpDataBookVerson = string.Empty;

    /// <summary>
    /// 存储下一个预设的序号
    /// </summary>
    public static int m_NextPanelNumber = 0;

    /// <summary>
    /// 记录设备类型 是ios 还是安卓
    /// </summary>
    public static bool IsTableIOS = true ;

    /// <summary>
    /// 记录下载下来的包的名称
    /// </summary>
    public static string  downName = string.Empty;
    /// <summary>
    /// 记录下载下来的配置包的名称
    /// </summary>
    public static string downDataName = string.Empty;
    /// <summary>
    /// 记录将要进入的场景名称
    /// </summary>
    public static string enterSceneName = string.Empty;

    /// <summary>
    /// 记录登陆时的唯一ID
    /// </summary>
    public static string bmobId = string.Empty;

    #region 456162下载数据功能需要的场景名称
    //主场景
    public static string BY4162_MainScene = "BY4162MainScene";
    //虚拟学习
    public static string BY4162_XuNiXueXi_MainScene = "BY4162_XuNiXueXi_MainScene";
    //拓展阅读
    public static string BY4162_TuoZhanYueDu_MainScene = "BY4162_TuoZhanYueDu_MainScene";
    //智能习题
    public static string BY4162_ZhiNengXiTi_MainScene = "BY4162_ZhiNengXiTi_MainScene";
    //知识框图
    public static string BY4162_ZhiShiKuangTu_MainScene = "BY4162_ZhiShiKuangTu_MainScene";
    //科学聚焦
    public static string BY4162_KeXueJuJiang_MainScene  = "BY4162_KeXueJuJiang_MainScene";
    #endregion
    #region 456163下载数据功能需要的场景名称
    /// <summary>
    /// The main scene names have no underscore before MainScene, unlike the other scene names. Each
    /// name must match the scene name exactly for loading by name.
    /// </summary>
    public static string BY4163_MainScene = "BY4163MainScene";
    //虚拟学习
    public static string BY4163_XuNiXueXi_MainScene = "BY4163_XuNiXueXi_MainScene";
    //拓展阅读
    public static string BY4163_TuoZhanYueDu_MainScene = "BY4163_TuoZhanYueDu_MainScene";
    //智能习题
    public static string BY4163_ZhiNengXiTi_MainScene = "BY4163_ZhiNengXiTi_MainScene";
    //知识框图
    public static string BY4163_ZhiShiKuangTu_MainScene = "BY4163_ZhiShiKuangTu_MainScene";
    //科学聚焦
    public static string BY4163_KeXueJuJiang_MainScene = "BY4163_KeXueJuJiang_MainScene";
    //暂存场景名称
    public static string BY4163_TemporarySceneName = string.Empty;

    /// <summary>
    /// This is never cleared here, so it must be reset by assignment before reuse within the same
    /// run.
    /// </summary>
    public static bool BY4163_DownSuccessLoading = false;
    #endregion
    /// <summary>
    /// AppView升级成功
    /// </summary>
    public static bool LuaUpDataSuccess = false;

    /// <summary>
    /// AppView文件存在
    /// </summary>
    public static bool LuaUpDataFile = false;
    /// <summary>
    /// 记录进入主场景名称
    /// </summary>
    public static string m_MainScene = "MainScene";

    /// <summary>
    /// 是否是下载将要打开的书
    /// </summary>
    public static string downBookName = string.Empty;

    /// <summary>
    /// 教材封面是否打开
    /// </summary>
    public static bool bookFaceIsActive = false;

    /// <summary>
    /// 记录ab包名
    /// </summary>
    public static string m_AssetBudnleName = string.Empty;

    /// <summary>
    /// 记录ab包名 全部大写
    /// </summary>
    public static string m_AssetBudnleSceneName = m_AssetBudnleName.ToUpper()+"MainScene";

    /// <summary>
    /// 记录书架消息
    /// </summary>
    public static string m_BookShelf_ForwardScene = string.Empty;

    /// <summary>
    /// 记录AppView发给APP的消息
    /// </summary>
	public static string m_AppViewLastMessage = string.Empty;

    /// <summary>
    /// 获取路径
    /// </summary>
    public static string DataPath 
    {
        // The trailing slash lets callers append a file name directly. The path is read afresh on
        // each access.
        get{ return Application.persistentDataPath + "/";}
    }
}
