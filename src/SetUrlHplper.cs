using System;
using System.Collections;
using System.IO;
using LitJson;
using UnityEngine;
using WXLLibs;

/// <summary>
/// 内容服务器的地址：书单、每本书的数据、课程资源。服务器地址来自StreamingAssets/ContentServer.txt
/// </summary>
public class SetUrlHplper : MonoBehaviour
{
    static SetUrlHplper m_Instance;

    // 会员和非会员的资源在服务器上的不同目录
    string m_Path = "free";

    public static SetUrlHplper Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject go = GameObject.Find("GameManager");
                if (go == null)
                {
                    go = new GameObject("GameManager");
                    DontDestroyOnLoad(go);
                }
                GameObject temp = GameObject.Find("SetUrlHplper");
                if (temp == null)
                {
                    temp = new GameObject("SetUrlHplper");
                }
                temp.transform.parent = go.transform;
                m_Instance = temp.GetComponent<SetUrlHplper>();
                if (m_Instance == null)
                {
                    m_Instance = temp.AddComponent<SetUrlHplper>();
                }
                DontDestroyOnLoad(go);
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// is_member为"1"时使用会员目录
    /// </summary>
    public void ChangePath(string n_IsMember)
    {
        // Any value other than exactly "1", including null, selects "free".
        m_Path = n_IsMember == "1" ? "vip" : "free";
        Debuger.Log("资源目录：" + m_Path);
    }

    /// <summary>
    /// 服务器上的地址；相对地址以服务器地址为准
    /// </summary>
    public static string GetURL(string n_Name)
    {
        // The server file is read on every call, so a change to it takes effect on the next
        // request.
        string m_SettingPath = Application.streamingAssetsPath + "/ContentServer.txt";
        string m_Server = File.Exists(m_SettingPath) ? File.ReadAllText(m_SettingPath).Trim() : string.Empty;
        // Without the trailing slash, Uri resolution would replace the server's last path segment
        // with n_Name instead of appending to it; an absolute n_Name replaces the server address
        // altogether.
        if (!m_Server.EndsWith("/"))
        {
            m_Server += "/";
        }
        return new Uri(new Uri(m_Server), n_Name).ToString();
    }

    /// <summary>
    /// 服务器正常回答：没有网络错误，code为200，并且有data
    /// </summary>
    static bool IsOk(WWW www)
    {
        if (!string.IsNullOrEmpty(www.error))
        {
            return false;
        }
        JsonData m_Jd = JsonMapper.ToObject(www.text);
        // A code sent as the string "200" fails the IsInt check, and a null data field also counts
        // as failure.
        return m_Jd.ContainsKey("code") && m_Jd["code"].IsInt && (int)m_Jd["code"] == 200 && m_Jd.ContainsKey("data") && m_Jd["data"] != null;
    }

    /// <summary>
    /// 书单
    /// </summary>
    public IEnumerator GetBookURL()
    {
        WWW www = new WWW(GetURL(m_Path + "/booklist.json"));
        yield return www;
        if (IsOk(www))
        {
            CataLogDebugData.SetBookList(www.text);
        }
        else
        {
            Debuger.Log("获取书单失败：" + (www.error ?? www.text));
        }
    }

    /// <summary>
    /// 一本书的数据
    /// </summary>
    public IEnumerator GetBookData(string n_TextbookId)
    {
        WWW www = new WWW(GetURL(m_Path + "/book/" + n_TextbookId + ".json"));
        yield return www;
        if (IsOk(www))
        {
            // A later fetch of the same id overwrites the stored text.
            CataLogDebugData.m_IdVsData[n_TextbookId] = www.text;
        }
        else
        {
            Debuger.Log("获取书本数据失败：" + n_TextbookId + "," + (www.error ?? www.text));
        }
    }

    /// <summary>
    /// 当前课程资源的下载地址，得到之后调用n_Done
    /// </summary>
    public void GetSolteVelURL(Action n_Done)
    {
        StartCoroutine(GetResource(n_Done));
    }

    IEnumerator GetResource(Action n_Done)
    {
        WWW www = new WWW(GetURL(m_Path + "/resource/" + GlobalData.m_DownDataName + ".json"));
        yield return www;
        if (IsOk(www))
        {
            // res_url goes through GetURL, so a relative resource path resolves against the same
            // server.
            BmobHelper.URL = GetURL(JosnHelper.GetBmobDownData(www.text, "res_url"));
            // 资源的版本号（data.version，可以没有），下载前与APP的版本号比较
            JsonData m_Data = JsonMapper.ToObject(www.text)["data"];
            TheGlobalDataManager.m_AssVersion = m_Data.ContainsKey("version") ? (string)m_Data["version"] : string.Empty;
            // n_Done runs only on success; on failure it is never called, so nothing beyond the
            // log tells the caller.
            n_Done();
        }
        else
        {
            Debuger.Log("获取资源地址失败：" + GlobalData.m_DownDataName + "," + (www.error ?? www.text));
        }
    }
}
