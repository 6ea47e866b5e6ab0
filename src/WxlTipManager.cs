/// <summary>
/// 文字管理器（GameLoop/TipManager）：与 WxlTip2 是同一个提示框，
/// 子物体 "TipShow/ShowPanel/Text"、"TipShow/ShowPanel/Close"，每段文字只提示一次。
/// </summary>
public class WxlTipManager : WxlTip2
{
}
