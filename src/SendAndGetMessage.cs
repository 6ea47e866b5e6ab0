/*
 * Bridges Unity and the host mobile app. Outgoing strings go to the Android activity through
 * AndroidJavaObject or to a native iOS function. Incoming strings arrive on a persistent object
 * named SendAndGetMessage. An incoming message is JSON: EnterUnity copies the fields it needs into
 * global managers and sets the scene state from its root field. It then raises the ready flag that
 * ARScanInitScene polls to load the next scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Runtime.InteropServices;
using WXLLibs;

/// <summary>
/// 安卓传递数据类工具
/// </summary>
public class SendAndGetMessage : MonoBehaviour
{

    #region 发送接收数据相关
    //单例
    private static SendAndGetMessage m_Instance;

    //向IOS发送数据
    [DllImport("__Internal", EntryPoint = "SendMessageToIOS")]
    private static extern void SendMessageToIOS(string m_Message);

    //接收信息
    public static string m_GetMessage = string.Empty;
    #endregion

    #region 单例管理
    /// <summary>
    /// Lazy singleton: reuses or creates a GameObject with this name, adds the component if
    /// missing, and keeps it across scene loads so it stays reachable by name.
    /// </summary>
    public static SendAndGetMessage Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject go = GameObject.Find("SendAndGetMessage");
                if (go == null)
                {
                    go = new GameObject("SendAndGetMessage");
                }
                m_Instance = go.GetComponent<SendAndGetMessage>();
                if (m_Instance == null)
                {
                    m_Instance = go.AddComponent<SendAndGetMessage>();
                }

                DontDestroyOnLoad(m_Instance.gameObject);
            }
            return m_Instance;
        }
    }
    #endregion

    #region 初始化
    //初始化
    public void Init()
    {
    }

    #endregion

    #region 接收安卓数据
    /// <summary>
    /// 发送到Android数据
    /// </summary>
    /// <param name="m_MessageAndroid">发送的信息</param>
    public static void AndroidSendMessage(string m_MessageAndroid)
    {
        try
        {
            // Calls the AndroidCallBack method on the current Unity activity; any failure is
            // logged and rethrown, so callers also see it.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            // 获取Android 里面的 currentActivity 对象。
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            //发送数据
            jo.Call("AndroidCallBack", m_MessageAndroid);
        }
        catch (System.Exception m_SendException)
        {

            Debuger.Log("没有融合移动平台，无法发送信息:" + m_SendException);
            throw;
        }

    }

    //安卓传递数据
    public void AndroidGetMessage(string m_Message)
    {
        // Stores the raw message globally before EnterUnity parses it.
        GlobalData.m_UserData = m_Message;
        Debuger.Log("从Android接收到的信息为：" + m_Message);
        //进入U3D
        EnterUnity(m_Message);
    }

    #endregion

    #region 发送IOS数据
    /// <summary>
    /// 发送到IOS数据
    /// </summary>
    /// <param name="m_MessageIOS">发送的信息</param>
    public static void IOSSendMessage(string m_MessageIOS)
    {
        try
        {
            // Calls the statically linked native function; failures are logged and rethrown, as on
            // Android.
            SendMessageToIOS(m_MessageIOS);
        }
        catch (System.Exception m_SendException)
        {

            Debuger.Log("没有融合移动平台，无法发送信息:" + m_SendException);

            throw;
        }

    }
    #endregion

    #region 接收IOS数据
    //IOs回传信息
    public void IOSGetMessage(string m_Message)
    {
        GlobalData.m_UserData = m_Message;
        Debuger.Log("从IOS接收到的信息为：" + m_Message);
        //进入U3D
        EnterUnity(m_Message);
    }
    #endregion

    #region 收到信息后进入Unity里面提取数据
    /// <summary>
    /// /收到Android传过来的信息后进入Unity里面传递的信息为List以及提取信息
    /// </summary>
    public void EnterUnity(string m_DataName)
    {
        m_GetMessage = m_DataName;
        // Every field below is read by name from this same JSON string: root, is_member,
        // AppVersion and PicNames, with is_member switching the URL paths.
        TheGlobalDataManager.m_SendAndGetMessageData = m_DataName;
        //获取类型
        TheGlobalDataManager.root = JosnHelper.JosnDataAnalysis(TheGlobalDataManager.m_SendAndGetMessageData, "root");

        SetUrlHplper.Instance.ChangePath(JosnHelper.JosnDataAnalysisByName(TheGlobalDataManager.m_SendAndGetMessageData, "is_member"));

        TheGlobalDataManager.m_AppVersion = JosnHelper.JosnDataAnalysis(TheGlobalDataManager.m_SendAndGetMessageData, "AppVersion");


        TheGlobalDataManager.jieShouShuJu = JosnHelper.JosnDataAnalysis(TheGlobalDataManager.m_SendAndGetMessageData, "PicNames");
        TheGlobalDataManager.m_PicNames = JosnHelper.JosnDataForPic(TheGlobalDataManager.jieShouShuJu);
        Debug.Log("我们得到的APP版本号是=" + string.Format("AppVersion{0}", TheGlobalDataManager.m_AppVersion));


        //系统信息读取
        if (TheGlobalDataManager.root == "OnlyLoadAR")
        {
            // A root of OnlyLoadAR or VipEnterUnity picks the scene ARScanInitScene will load; any
            // other root leaves the previous scene state in place.
            EnumDefine.SetSceneState(EnumDefine.SceneState.OnlyLoadARScene);
        }

        else if (TheGlobalDataManager.root == "VipEnterUnity")
        {
            EnumDefine.SetSceneState(EnumDefine.SceneState.MainScene);
        }

        // Set whatever the root value is.
        GlobalData.m_InitAfterSceneName = "ARScanMainScene";


        StartCoroutine(GetMessageData());

    }

    IEnumerator GetMessageData()
    {
        // Raising the flag lets ARScanInitScene.IsEnterScne start the load on a later frame, once
        // its own loading has finished.
        ARScanInitScene.SetCanEnterScene(true);

        // Everything before the yield runs inside StartCoroutine, so the JSON setup is done before
        // any Update can see the flag.
        JosnHelper.InitJosonData(TheGlobalDataManager.m_SendAndGetMessageData);

        yield return null;
    }

    #endregion


    #region 安卓和IOS统一发送数据


    /// <summary>
    /// 安卓和IOS统一发送数据
    /// </summary>
    /// <param name="m_Message"></param>
    public static void AnAndIosSendMessage(string m_Message)
    {
        //统一发送信息
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Only the iPhone player uses the iOS path; every other platform, the editor included,
            // takes the Android path.
            IOSSendMessage(m_Message);
        }
        else
        {
            AndroidSendMessage(m_Message);
        }
    }
    #endregion
}
