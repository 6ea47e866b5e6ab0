/*
 * Panel whose animations play on a child spelled "Fouth_windows". Start gets the components and
 * registers the panel with the UI manager. Entering plays "four_win_in" and exiting plays
 * "four_win_out". Pausing and resuming turn raycast blocking off and back on, and only when a
 * CanvasGroup is present. ChangePanel passes this panel to the manager as the opener, and Back
 * forwards straight to it.
 */
using UnityEngine;

public class Wxl4Panel : WxlBaseUIPanel
{

    private Animator ani;
    private CanvasGroup canvasGroup;

    void Start()
    {
        //对组件进行单例获取
        canvasGroup = GetComponent<CanvasGroup>();
        // The child name must match the hierarchy exactly as spelled, or Start fails before
        // AddPanel runs.
        ani = transform.Find("Fouth_windows").GetComponent<Animator>();

        //手动添加自己到管理器
        WxlUIManger.Instance.AddPanel(this);
    }
    /// <summary>
    /// 当进入这个界面的时候
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
        ani.Play("four_win_in");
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
            // Restores input once the panel above it closes.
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
        ani.Play("four_win_out");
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
