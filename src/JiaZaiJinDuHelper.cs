using UnityEngine;

/// <summary>
/// 进度条助手
/// </summary>
public class JiaZaiJinDuHelper : MonoBehaviour {

    /// <summary>
    /// Static state, shared by every instance and kept across scene loads.
    /// </summary>
    static float m_Progress=0;

    static float m_TempProgress;

    static float m_PassTime;
   

    static bool m_IsStart;


    /// <summary>
    /// 加载进度条的初始化
    /// </summary>
    public static void Init()
    {
        m_Progress = 0f;
        m_TempProgress = 0f;
        m_IsStart = true;
    }

    //进度条的更新
    public static void ProgressUpDate(float n_Progress)
    {
       
        if (m_IsStart)
        {
           
            // A value is stored only while m_IsStart is true; otherwise the update is dropped.
            m_TempProgress = n_Progress;
        }
        else
        {
          
        }
    }
   
   

   

    /// <summary>
    /// 加载进度条的开始
    /// </summary>
    public void ShowProgressStart()
    {
       
    }

    /// <summary>
    /// 加载进度条的结束
    /// </summary>
    public void ShowProgressClose()
    {
     
    }

    public static float GetProgress()
    {
        // Returns m_Progress, taken from the latest stored progress (Init sets it to 0).
        m_Progress = m_TempProgress;
        return m_Progress;
    }
}
