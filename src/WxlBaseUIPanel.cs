/*
 * Base class for every managed panel. It holds one reference to a previous panel and declares four
 * empty lifecycle hooks that subclasses override for entering, pausing, resuming and exiting.
 */
using UnityEngine;

public class WxlBaseUIPanel : MonoBehaviour
{

    /// <summary>
    /// Null until SetLastPanel is called.
    /// </summary>
    protected WxlBaseUIPanel lastPanel;

    public virtual void SetLastPanel(WxlBaseUIPanel panel)
    {
        lastPanel = panel;
    }

    public virtual WxlBaseUIPanel GetLastPanel()
    {
        return lastPanel;
    }

    /// <summary>
    /// 当进入这个界面的时候
    /// </summary>
    public virtual void OnEnter()
    {
    }

    /// <summary>
    /// 当暂停这个界面的时候（进入二级界面的时候）
    /// </summary>
    public virtual void OnPause()
    {
    }

    /// <summary>
    /// 当继续这个界面的时候 返回上一次的时候
    /// </summary>
    public virtual void OnResume()
    {
    }


    /// <summary>
    /// 退出这个界面的时候
    /// </summary>
    public virtual void OnExit()
    {
    }

}
