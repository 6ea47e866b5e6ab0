/*
 * Bottom panel whose Animator sits on its own object, not on a child. Start registers it with the
 * UI manager. Entering and exiting play "bottom_windows_in" and "bottom_windows_out". Pause and
 * resume switch CanvasGroup raycast blocking so the panel ignores clicks while covered.
 * ChangePanel and Back only forward to the manager.
 */
using UnityEngine;

public class WxlBottonPanel : WxlBaseUIPanel
{

    private Animator ani;
    private CanvasGroup canvasGroup;

    void Start()
    {
        //对组件进行单例获取
        canvasGroup = GetComponent<CanvasGroup>();
        // If this object has no Animator, ani stays null and the Play calls in OnEnter and OnExit
        // fail.
        ani = this.GetComponent<Animator>();

        //手动添加自己到管理器
        WxlUIManger.Instance.AddPanel(this);
    }

    /// <summary>
    /// 当进入这个界面的时候
    /// </summary>
    public override void OnEnter()
    {
		base.OnEnter();
        ani.Play("bottom_windows_in");
    }

    /// <summary>
    /// 当暂停这个界面的时候（进入二级界面的时候）
    /// </summary>
    public override void OnPause()
    {
        // Skipped when no CanvasGroup is attached.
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
        ani.Play("bottom_windows_out");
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
