/*
 * Keeps one ARScanJson component on a child object named "ARScanJson" under a persistent
 * "GameManager" object, creating either object when it is missing. TheStart sets the scan up in
 * order: AddARScan, then a JsonDataManager on the same object refreshes its image-target data,
 * then AddImageTarget. OpenAR and CloseAR then show or hide all data through AllDataShowOrClose.
 */
using EasyARSample;
using UnityEngine;

/// <summary>
/// AR扫描：加载扫描器，为ARScanPictures里的每张图片添加识别目标，打开或关闭AR
/// </summary>
public class ARScanJson : ImageTargetManager
{
    static ARScanJson m_Instance;

    public static ARScanJson Instance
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
                GameObject temp = GameObject.Find("ARScanJson");
                if (temp == null)
                {
                    temp = new GameObject("ARScanJson");
                }
                temp.transform.parent = go.transform;
                m_Instance = temp.GetComponent<ARScanJson>();
                if (m_Instance == null)
                {
                    m_Instance = temp.AddComponent<ARScanJson>();
                }
                // Repeated here because a "GameManager" found by name was not marked above, so
                // both the found and the created case persist across scene loads.
                DontDestroyOnLoad(go);
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// 加载扫描器和图片目标
    /// </summary>
    public void TheStart()
    {
        AddARScan();
        JsonDataManager m_JsonData = GetComponent<JsonDataManager>();
        if (m_JsonData == null)
        {
            m_JsonData = gameObject.AddComponent<JsonDataManager>();
        }
        m_JsonData.ReshImageTarget();
        AddImageTarget();
    }

    public void OpenAR()
    {
        AllDataShowOrClose(true);
    }

    public void CloseAR()
    {
        if (m_AllData != null)
        {
            AllDataShowOrClose(false);
        }
    }
}
