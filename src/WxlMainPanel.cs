/*
 * Root panel of the UI. Besides registering like the other panels, Start marks itself in the
 * manager as both the running and the main panel, then activates its object. On entry it passes
 * true to SetBackBtnShow before playing its clip. It offers ChangePanel and Back like the others,
 * plus Close, which calls the manager's QiangZhiClose.
 */
using UnityEngine;
public class WxlMainPanel : WxlBaseUIPanel
{

    private Animator ani;
    private CanvasGroup canvasGroup;

    void Start()
    {
        //对组件进行单例获取
        canvasGroup = GetComponent<CanvasGroup>();
        // The child is looked up as "mian_windows", exactly as spelled. If it is missing, Start
        // stops here before any manager calls.
        ani = transform.Find("mian_windows").GetComponent<Animator>();

        //手动添加自己到管理器
        WxlUIManger.Instance.AddPanel(this);
        //设置当前面板为运行的面板
        WxlUIManger.Instance.SetRuningPanel(this);
        //设置主面板
        WxlUIManger.Instance.SetMainPanel(this);
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 当进入这个界面的时候
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
        // Runs on every entry, including returns to this panel, and always before the enter clip
        // starts.
        WxlManagerCtrl.UIManager.SetBackBtnShow(true);
        ani.Play("main_windows_in");
    }

    /// <summary>
    /// 当暂停这个界面的时候（进入二级界面的时候）
    /// </summary>
    public override void OnPause()
    {
        // Turns off input to the main panel while a sub-panel is open above it.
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
        ani.Play("main_windows_out");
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

    public void Close()
    {
        // Calls QiangZhiClose rather than Back.
        WxlUIManger.Instance.QiangZhiClose();
    }

}
