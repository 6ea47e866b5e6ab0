/// <summary>
/// 陀螺仪控制摄像机（RenvozaHelper.VrTuoLuoYi）加手势，目录场景的基类。
/// </summary>
public class VR_TuoLuoYi_Helper : RenvozaHelper.VrTuoLuoYi
{
}
