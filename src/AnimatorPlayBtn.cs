using UnityEngine.UI;

/// <summary>
/// 动画播放按钮（AssHuaFaJiHe_AnimatorPlayBtn 是它在画法几何课里的名字），加上重新播放。
/// </summary>
public class AnimatorPlayBtn : AssHuaFaJiHe_AnimatorPlayBtn
{
    /// <summary>
    /// 重新播放：与按钮的重播一样，动画回到开头，按钮显示暂停图
    /// </summary>
    public void RePlay()
    {
        ani.Rebind();
        ani.Play(AniName);
        GetComponent<Image>().sprite = pauseImg;
    }
}
