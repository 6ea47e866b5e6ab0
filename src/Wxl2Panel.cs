/*
 * Runs the panel whose animations sit on a child named "Second_windows". Start registers the panel
 * with the UI manager. OnEnter and OnExit play that child's in and out clips. OnPause and OnResume
 * switch whether the CanvasGroup takes raycasts, so the panel ignores clicks while a sub-panel
 * covers it. ChangePanel and Back only forward to the manager, and opening passes this panel as
 * the caller.
 */
using UnityEngine;

public class Wxl2Panel : WxlBaseUIPanel
{

    private Animator ani;
    private CanvasGroup canvasGroup;

    void Start()
    {
        //对组件进行单例获取
        canvasGroup = GetComponent<CanvasGroup>();
        // The child must exist under this transform, or GetComponent runs on null, Start stops
        // here, and ani stays unset for the later Play calls.
        ani = transform.Find("Second_windows").GetComponent<Animator>();

        //手动添加自己到管理器
        WxlUIManger.Instance.AddPanel(this);
    }
    /// <summary>
    /// 当进入这个界面的时候
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
        ani.Play("main_windows_seting_in");
    }

    /// <summary>
    /// 当暂停这个界面的时候（进入二级界面的时候）
    /// </summary>
    public override void OnPause()
    {
        // Without a CanvasGroup the check skips, and the paused panel stays clickable.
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
        ani.Play("main_windows_seting_out");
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
