using UnityEngine;

/// <summary>
/// 管理器工具的旧名字：实验按 WxlUtil 调用的就是 DraUtil（ManagerIntance 在 GameLoop 下取管理器）。
/// </summary>
public class WxlUtil : DraUtil
{
    /// <summary>
    /// 按相对路径取子物体，没有时为 null
    /// </summary>
    public static GameObject Child(GameObject go, string subnode)
    {
        return FindChild(go, subnode);
    }
}
