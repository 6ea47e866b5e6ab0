/// <summary>
/// 手势基类：各课的手势基类（_DianZiYanShe、_Tongshi、_DianGong）是同一份代码的拷贝，
/// 这里取最全的一份（带底部界面开关 canTouchBottom），所有手势脚本都走这一份。
/// </summary>
public class BaseFingerHelper : BaseFingerHelper_DianZiYanShe
{
}
