/*
 * Same lifecycle as the other secondary panels, with its Animator on a child named
 * "Third_windows". Start registers it with the UI manager. The enter and exit hooks play
 * "volume_in" and "volume_out", the same clip names WxlSetPanel uses. Pause and resume turn
 * raycast blocking off and on for the CanvasGroup. ChangePanel and Back forward to the manager.
 */
using UnityEngine;

public class Wxl3Panel : WxlBaseUIPanel
{

    private Animator ani;
    private CanvasGroup canvasGroup;

    void Start()
    {
        //对组件进行单例获取
        canvasGroup = GetComponent<CanvasGroup>();
        // If no child named "Third_windows" exists, this line fails, and neither registration nor
        // ani happens.
        ani = transform.Find("Third_windows").GetComponent<Animator>();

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
        // Turning raycasts off makes this panel ignore input while another panel is open over it.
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
