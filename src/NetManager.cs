/*
 * Fetches book data through a lazily created singleton that is kept across scene loads. TheStart
 * launches GetBookData, which waits for the book list request and then, if a list came back,
 * fetches each textbook id in turn and saves the result; otherwise it loads the local cache. The
 * static m_CanUrlData gate allows this once until Resh clears the cached list and id map, reopens
 * the gate and resets AR scan state.
 */
using UnityEngine;
using System.Collections;
using Debuger = WXLLibs.Debuger;

/// <summary>
/// 处理网络
/// </summary>
public class NetManager : MonoBehaviour
{
    static NetManager m_Instance;
    /// <summary>
    /// Cleared after either branch of GetBookData, so a failed fetch with no local cache is not
    /// retried until Resh sets it back to true.
    /// </summary>
    static bool m_CanUrlData = true;

    public static NetManager Instance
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
                GameObject temp = GameObject.Find("NetManager");
                if (temp == null)
                {
                    temp = new GameObject("NetManager");
                }
                // Parenting under the root lets DontDestroyOnLoad on the root also keep this
                // object alive across scenes.
                temp.transform.parent = go.transform;
                m_Instance = temp.GetComponent<NetManager>();
                if (m_Instance == null)
                {
                    m_Instance = temp.AddComponent<NetManager>();
                }
                // Covers a GameManager root that was found rather than created above.
                DontDestroyOnLoad(go);
            }
            return m_Instance;
        }
    }
    /// <summary>
    /// 开始
    /// </summary>
    public void TheStart()
    {
        StartCoroutine(GetBookData());
    }
    /// <summary>
    /// 退出
    /// </summary>
    public void Resh()
    {
        Debuger.Log("退出的时候，关闭摄像头，刷新数据");
        CataLogDebugData.SetBookList(string.Empty);
        CataLogDebugData.m_IdVsData.Clear();
        m_CanUrlData = true;
        ARScanMainScene.ReshARScan();
        if (ARScanJson.m_AllData != null)
        {
            Destroy(ARScanJson.m_AllData);
        }
    }

    /// <summary>
    /// 获取书本信息
    /// </summary>
    /// <returns></returns>
    IEnumerator GetBookData()
    {
        if (m_CanUrlData)
        {
            yield return StartCoroutine(SetUrlHplper.Instance.GetBookURL());
            if (CataLogDebugData.GetBookList() != string.Empty)
            {
                var m_AllBookId = JosnHelper.GetDataByName(CataLogDebugData.GetBookList(), "textbookId");

                foreach (var m_Id in m_AllBookId)
                {
                    // Each book request finishes before the next starts, so ids are fetched
                    // strictly in list order.
                    yield return StartCoroutine(SetUrlHplper.Instance.GetBookData(m_Id));
                }

                //保存数据
                DataHelper.SaveData();
                Debuger.Log("网络链接获取数据成功");
                m_CanUrlData = false;
            }
            else
            {
                //读取数据
                DataHelper.GetData();
                m_CanUrlData = false;
                if (CataLogDebugData.GetBookList() == string.Empty)
                {
                    Debuger.Log("连不上网，本地也没有数据缓存");
                }
                else
                {
                    Debuger.Log("连不上网，读取本地数据成功");
                }
            }

            Debuger.Log("网络链结束");
        }
    }
}
