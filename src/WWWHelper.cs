using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System;

/// <summary>
/// The static download coroutines only run when passed to StartCoroutine. A local file that already
/// exists is never fetched again, even if it is empty.
/// </summary>
public class WWWHelper : MonoBehaviour
{
    #region WWW下载
    /************************************************************************************
     * 默认跳过连接地址错误
     * 从服务器下载资源文件
     * 参数：路径 和 表头
     * 
     * ********************************************************************************/
    public static IEnumerator DownLoad(Dictionary<string , string> m_Path)
    {
        Dictionary<string,string> m_Header = new Dictionary<string,string>();
        m_Header.Add("Referer","resources.example");
        // Keys are local paths and values are URLs. Each download completes before the next one
        // starts.
        foreach (string m_ThisPath in m_Path.Keys)
        {
            if (!File.Exists(m_ThisPath))
            {
                WWW www = new WWW(m_Path[m_ThisPath],null,m_Header );
                using (www)
                {
                    yield return www;
                    // On an error nothing is written or logged, and the loop moves on to the next
                    // path.
                    if (www.error == null)
                    {
                        byte[] tempBytes = www.bytes;
                        FileInfo info = new FileInfo(m_ThisPath);
                        // Create makes the file or truncates an existing one before the bytes are
                        // written.
                        Stream sw = info.Create();
                        sw.Write(tempBytes, 0, tempBytes.Length);
                        sw.Close();
                        sw.Dispose();
                        www.Dispose();
                        www = null;
                        Debug.Log(string.Format("没有图片，从新下载成功：{0}", m_ThisPath));
                    }
                    else
                    {
                        www.Dispose();
                        www = null;
                    }
                }
            }
            else
            {
                Debug.Log(string.Format("已经下载：{0}", m_ThisPath));
            }
        }
    }

	public static IEnumerator DownLoad(string m_Name , string m_Url)
	{
		Dictionary<string,string> m_Header = new Dictionary<string,string>();
		// HTTP header names are case-insensitive, so this sends the same Referer as the other
		// overloads.
		m_Header.Add("referer","resources.example");
		if (m_Url.StartsWith ("https", StringComparison.OrdinalIgnoreCase)) {
			// This callback is process-wide and stays set for every later request that goes
			// through ServicePointManager. It accepts a certificate only when there are no SSL
			// policy errors.
			ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
		}
		if (!File.Exists(m_Name ))
		{
			WWW www = new WWW(m_Url,null,m_Header );
			using (www)
			{
				yield return www;
				if (www.error == null)
				{
					byte[] tempBytes = www.bytes;
					FileInfo info = new FileInfo(m_Name);
					Stream sw = info.Create();
					sw.Write(tempBytes, 0, tempBytes.Length);
					sw.Close();
					sw.Dispose();
					www.Dispose();
					www = null;
					Debug.Log(string.Format("没有图片，从新下载成功：{0}", m_Name));
				}
				else
				{
					Debug.Log(string.Format("地址出现错误：{0}，图片名字{1}，错误内容：{2}", m_Url, m_Name,www.error));
					www.Dispose();
					www = null;
				}
			}
		}
	}


	/// <summary>
	/// 这个是http 天生带着不是https的链接
	/// </summary>
	/// <returns>The download.</returns>
	/// <param name="m_Name">M name.</param>
	/// <param name="m_Url">M URL.</param>
	public static IEnumerator HttpDownLoad(string m_Name , string m_Url)
	{
		yield return null;
	}
	private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
	{
		return errors == System.Net.Security.SslPolicyErrors.None;
	}
    #endregion

    #region UWWW下载
    /// <summary>
    /// 采用WWW
    /// </summary>
    /// <returns>The WWW d.</returns>
    /// <param name="m_Name">M name.</param>
    /// <param name="m_Url">M URL.</param>
    public static IEnumerator UWWWLoad(string m_Name ,string m_Url)
    {
        Dictionary<string, string> m_Header = new Dictionary<string, string>();
        m_Header.Add("Referer", "resources.example");
        if (!File.Exists(m_Name))
        {
            try
            {
                using (WWW www = new WWW(m_Url,null, m_Header))
                {
                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
                    byte[] ty = new byte[0];
                    while (!www.isDone)
                    {
                        // Checks start after 1000 ms. An error then ends the download, and after
                        // 4500 ms so does an empty byte array. In both cases no file is written,
                        // so a later call retries.
                        if (sw.ElapsedMilliseconds >= 1000)
                        {
                            if (www.error != null)
                            {
								Debug.Log("连接超时---- - 请稍后");
                                sw.Stop();
                                yield break;
                            }
                            if(sw.ElapsedMilliseconds >= 4500)
                            {
                                ty = www.bytes;
                                if (ty.Length == 0)
                                {
									Debug.Log("连接超时---- - 请稍后,没有返回数据");
                                    sw.Stop();
                                    yield break;
                                }
                            }
                        }
                    }
                    try
                    {
                        File.WriteAllBytes(m_Name, www.bytes);
                        Debug.Log(string.Format("没有图片，从新下载成功：{0}", m_Name));
                    }
                    catch (Exception e)
                    {
						Debug.Log("数据写入出现错误" + e.Message);
                        // The rethrow reaches the outer catch, so a write failure is logged twice.
                        throw;
                    }
                    sw.Stop();
                }
            }
            catch (Exception e)
            {
				Debug.Log("下载过程出现错误" + e.Message);
                throw;
            }
            yield break;
        }
        // This is reached only when the file already exists.
        Debug.Log(string.Format("已经下载：{0}", m_Name));
    }
    /// <summary>
    /// 采用原C# 直接下载图片
    /// </summary>
    /// <returns>The pic.</returns>
    /// <param name="m_Name">M name.</param>
    /// <param name="m_Url">M URL.</param>
    public static IEnumerator DownPic(string m_Name,string m_Url)
    {
        using (WebClient web = new WebClient())
        {
            // DownloadFile blocks until the whole file is saved and overwrites any existing file.
            web.DownloadFile(m_Url, m_Name);
        }
		yield return null;
    }
    #endregion
}
