/// <summary>
/// 工具类的旧名字：实验和物理模块按 WxlHelper / PhysicalHelper 调用的就是 RenvozaHelper。
/// </summary>
public class WxlHelper : RenvozaHelper
{
}

public class PhysicalHelper : RenvozaHelper
{
}
