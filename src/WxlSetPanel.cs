/*
 * Settings panel whose animations play on a child named "Setting_windows". Start registers it with
 * the UI manager. Entering and exiting play "volume_in" and "volume_out", the same clip names
 * Wxl3Panel uses. Pause and resume turn CanvasGroup raycast blocking off and on. ChangePanel and
 * Back forward to the manager.
 */
using UnityEngine;

public class WxlSetPanel : WxlBaseUIPanel
{

    private Animator ani;
    private CanvasGroup canvasGroup;

    void Start()
    {
        //对组件进行单例获取
        canvasGroup = GetComponent<CanvasGroup>();
        // A missing "Setting_windows" child makes this line fail, so the panel is never added to
        // the manager.
        ani = transform.Find("Setting_windows").GetComponent<Animator>();

        //手动添加自己到管理器
        WxlUIManger.Instance.AddPanel(this);
    }
    /// <summary>
    /// 当进入这个界面的时候
    /// </summary>
    public override void OnEnter()
    {
	base.OnEnter();
        ani.Play("volume_in");
    }

    /// <summary>
    /// 当暂停这个界面的时候（进入二级界面的时候）
    /// </summary>
    public override void OnPause()
    {
        if (canvasGroup != null)
        {
            canvasGroup.blocksRaycasts = false;
        }
    }

    /// <summary>
    /// 当继续这个界面的时候 返回上一次的时候
    /// </summary>
    public override void OnResume()
    {
        if (canvasGroup != null)
        {
            // Lets the panel take clicks again after the panel over it closes.
            canvasGroup.blocksRaycasts = true;
        }
    }


    /// <summary>
    /// 退出这个界面的时候
    /// </summary>
    public override void OnExit()
    {
        //直接退出界面
        base.OnExit();
        ani.Play("volume_out");
    }

    /// <summary>
    /// 改变子界面
    /// </summary>
    /// <param name="panelTypeString"></param>
    public void ChangePanel(WxlBaseUIPanel panelTypeString)
    {
        WxlUIManger.Instance.OpenPanel(panelTypeString, this);
    }

    public void Back()
    {
        WxlUIManger.Instance.Back();
    }

}
