using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

public class WXLHelper : MonoBehaviour
{
	private string m_DebugerData=string.Empty ;


	void Awake ()
	{
	}
	void Start ()
	{
	}
	void FixedUpdate ()
	{
	}
	void Update ()
	{
	}
	/// <summary>
	/// 这个函数一定会被调用，主用于函数中有返回值之后的操作
	/// </summary>
	void LateUpdate ()
	{
	}
	void OnEnable ()
	{
	}
	void OnDisable ()
	{
	}
	void OnDestroy ()
	{
	}

	#region  图片下载类
	#region 我谢什么的时候都不知道

	public static void TerraceChange(Action n_AndroidDo,Action n_IOSDo)
	{
		#if UNITY_ANDROID
		WXLLibs.Debuger.Log("我们使用的是Android平台");
		n_AndroidDo();
		#elif UNITY_IOS
		WXLLibs.Debuger.Log("我们使用的是IOS平台");
		n_IOSDo();
		#endif
	}
	public static string TerraceChange(string m_And,string m_IOS)
    {
#if UNITY_ANDROID
		WXLLibs.Debuger.Log("我们使用的是Android平台");
		return  m_And;
#elif UNITY_IOS
		WXLLibs.Debuger.Log("我们使用的是IOS平台");
		return m_IOS;
#endif
		return  m_And;
    }


	/// <summary>
	/// 获取不带后缀路径的名字
	/// </summary>
	/// <returns>The path only name.</returns>
	/// <param name="m_Path">M path.</param>
	public static string GetPathOnlyName(string m_Path)
	{
		string temp = Path.GetFileNameWithoutExtension (m_Path);
		return temp;
	}
	/// <summary>
	/// 检查文件是否存在不存创建
	/// </summary>
	/// <param name="n_Path">N path.</param>
	public static void ChackFileExist(string n_Path)
	{
		if(!File.Exists(n_Path ))
		{
			WXLLibs.Debuger.Log(string.Format( "文件{0}不存在，新建文件！",n_Path));
			File.Create(n_Path).Close();
		}
	}
	/// <summary>
	/// 检查文件夹是否存在，不存在创建
	/// </summary>
	/// <param name="n_Path">N path.</param>
	public static void CheckFolderExist(string n_Path)
	{
		if(!Directory.Exists(n_Path ))
		{
			WXLLibs.Debuger.Log(string.Format( "文件{0}路径不存在，新建路径！",n_Path));
			Directory.CreateDirectory (n_Path );
		}
	}
	/// <summary>
	/// 这个只能检测出文件下的文件 多出来的文件夹
	/// </summary>
	/// <returns>The folder child count.</returns>
	/// <param name="n_Path">N path.</param>
	public static int GetFolderChildCount(string n_Path)
	{
		DirectoryInfo temp = new DirectoryInfo (n_Path);
		int tempCount = temp.GetFiles ().Length;
		WXLLibs.Debuger.Log(string.Format( "检测文件夹{0}下文件的数量为：{1}",n_Path,tempCount));
		return tempCount;
	}
    #region 等待X秒后执行
    /// <summary>
    /// 延时执行
    /// </summary>
    /// <returns></returns>
    public static IEnumerator WaitTimeDo(float m_Time,Action m_Do)
    {
        yield return new WaitForSeconds(m_Time);
        m_Do();
    }
    #endregion

    #region 按钮传值
    /// <summary>
    /// 对界面上面的按钮进行操作
    /// </summary>
    /// <param name="n_Btn">N button.</param>
    /// <param name="n_Do">N do.</param>
    public static void BtnDo(GameObject n_Btn, Action n_Do)
    {
        n_Btn.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { n_Do(); });
    }
    /// <summary>
    /// 用来实现单选按钮的功能
    /// </summary>
    /// <param name="n_Toggle">N toggle.</param>
    /// <param name="n_Do_1">N do.1.</param>
    /// <param name="n_Do_2">N do.2.</param>
    public static void ToggleDo(GameObject n_Toggle, Action n_Do_1, Action n_Do_2)
    {
        n_Toggle.gameObject.GetComponent<UnityEngine.UI.Toggle>().onValueChanged.AddListener((m)=> 
        {
            if (m)
            {
                n_Do_1();
            }
            else
            {
                n_Do_2();
            }
        });
    }
    #endregion

    #region 获取特定字符串数据
    /// <summary>
    /// 获取以特定的字符分割后的数组
    /// </summary>
    /// <returns>The string by char.</returns>
    /// <param name="m_Data">M data.</param>
    /// <param name="m_Char">M char.</param>
    public static string[] GetStringByChar(string m_Data,char m_Char)
    {
        string[] temp= Convert.ToString(m_Data).Split(m_Char);
        return temp;
    }
    /// <summary>
    /// 获取指定分割字符后对应的内容
    /// </summary>
    /// <returns>The string by char count.</returns>
    /// <param name="m_Data">M data.</param>
    /// <param name="m_Char">M char.</param>
    /// <param name="m_Count">M count.</param>
    public static string GetStringByCharCount(string m_Data,char m_Char,int m_Count)
    {
        if (m_Data != null)
        {
            string[] temp = Convert.ToString(m_Data).Split(m_Char);
            if (m_Count > 0 && m_Count <= temp.Length && temp[m_Count-1] != null)
            {
                return temp[m_Count-1];
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// 删除字符头部或者尾部指定数量字符
    /// </summary>
    /// <returns>The head or end count.</returns>
    /// <param name="m_Data">M data.</param>
    /// <param name="n_Head">If set to <c>true</c> head.</param>
    /// <param name="m_Count">M count.</param>
    public static string DeleteHeadOrEndCount(string m_Data,bool n_Head,int m_Count)
    {
        string tempData= string.Empty;
        if (n_Head)
        {
            tempData= m_Data.Remove(0, m_Count);
        }
        else
        {
            tempData = m_Data.Substring(0, m_Data.Length - m_Count);
        }
        return tempData;
    }
    /// <summary>
    /// 获取字符头部或者尾部指定数量字符
    /// </summary>
    /// <returns>The head or end count.</returns>
    /// <param name="m_Data">M data.</param>
    /// <param name="n_Head">If set to <c>true</c> head.</param>
    /// <param name="m_Count">M count.</param>
    public static string GetStringHeadOrEndCount(string m_Data, bool n_Head, int m_Count)
    {
        string tempData = string.Empty;
        if (n_Head)
        {
            tempData = m_Data.Substring(0, m_Count);
        }
        else
        {
            tempData = m_Data.Remove(0, m_Data.Length - m_Count);
        }
        return tempData;
    }
    #endregion

	/// <summary>
	/// 字符串缩进
	/// </summary>
	/// <param name="m_Data">M data.</param>
	/// <param name="n_KongJiGe">N kong ji ge.</param>
	public static string TextHeadTab(string m_Data,int n_KongJiGe)
	{
		string temp = string.Empty;
		for (int i = 0; i < n_KongJiGe; i++)
		{
			temp += "　";
		}
		temp += m_Data;
		return temp;
	}

	#region IOS视频播放

    /// <summary>
    /// 播放类型
    /// 1 系统视频播放模式
    /// 2 原生android 播放android
    /// 3 播放结束，停止画面的最后一帧  
    /// 4 可以通过Unity输入系统取消影片从屏幕上（对IOS无效），结果是只应用到native iPhone的影院，如果平台是Android - 忽略。
    /// </summary>
    /// <param name="n_MovieName">N movie name.</param>
    /// <param name="n_PlayStyle">N play style.</param>
	public static void PlayMovie(string n_MovieName,int n_PlayStyle)
    {
        switch (n_PlayStyle)
        {
            case 1:
                Handheld.PlayFullScreenMovie(n_MovieName, new Color(0, 0, 0, 1), FullScreenMovieControlMode.CancelOnInput);
                break;
            case 2:
                Handheld.PlayFullScreenMovie(n_MovieName, new Color(0, 0, 0, 1), FullScreenMovieControlMode.Full);
                break;
            case 3:
                Handheld.PlayFullScreenMovie(n_MovieName, new Color(0, 0, 0, 1), FullScreenMovieControlMode.Hidden);
                break;
            case 4:
                Handheld.PlayFullScreenMovie(n_MovieName, new Color(0, 0, 0, 1), FullScreenMovieControlMode.Minimal);
                break;
        }
    }
    #endregion

	#endregion
	#endregion

	public static IEnumerator AddUI(string m_Path,UnityEngine.UI.Image m_Data,string m_Name)
	{
		GameObject m_ThisObj = Instantiate (Resources.Load (m_Path)) as GameObject;
		m_ThisObj.gameObject.transform.parent = m_Data.rectTransform ;
		m_ThisObj.gameObject.transform .localScale = new Vector3 (1,1,1);
		m_ThisObj.name = m_Name;
		yield return null;
	}

    private void Debug()
    {
        WXLLibs.Debuger.Log(string.Format(":{0}", m_DebugerData));
    }
    public static void DebugSceneName()
    {
        WXLLibs.Debuger.Log(string.Format("当前场景的名字为:{0}",Application.loadedLevelName));
    }
    

}
