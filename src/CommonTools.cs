using UnityEngine;

//通用工具脚本

public static class CommonTools
{
    /// <summary>
    /// 物体隐藏或者显示
    /// </summary>
    /// <param name="m_Obj"></param>
    /// <param name="m_IsDo"></param>
    public static void ObjShowOrClose(GameObject m_Obj, bool m_IsDo)
    { 
        // A null object is skipped, so callers need no null check.
        if (m_Obj != null)
        { 
            m_Obj.gameObject.SetActive(m_IsDo);
        }
    }
}
