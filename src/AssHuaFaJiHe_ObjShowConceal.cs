using UnityEngine.UI;

/// <summary>
/// 可被 AssHuaFaJiHe_GameObjContainers 复位的展开/收起按钮：点击切换 isshow 与图标（见基类），
/// CanReset 时复位为 backOne 并清除 isshow。
/// </summary>
public class AssHuaFaJiHe_ObjShowConceal : AssHuaFaJiHe_ButtonSpriteCtr
{
    public bool CanReset = true;
    public Button btn;
}
