/*
 * Singleton panel navigator. OpenPanel and Back switch the running panel, run the panels' enter
 * and exit hooks, and hide the panel left behind two seconds later unless it has become the
 * running one again. QiangZhiClose only resets the running panel to the main one.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 实验菜单的面板栈（同 PhysicalUIManger，面板类型为 WxlBaseUIPanel）：打开下一面板、返回上一面板、强制关闭。
/// </summary>
public class WxlUIManger
{
    private WxlUIManger()
    {
        WxlDebug.Debu.Log("WxlUIManger初始化");
        panelPathDict = new List<WxlBaseUIPanel>();
    }
    private static WxlUIManger _instance;
    public static WxlUIManger Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WxlUIManger();
            }
            return _instance;
        }
    }
    private WxlBaseUIPanel runingPanel;
    private WxlBaseUIPanel mainPanel;
    private List<WxlBaseUIPanel> panelPathDict;//存储所有面板

    public void SetRuningPanel(WxlBaseUIPanel panel)
    {
        runingPanel = panel;
    }

    public void SetMainPanel(WxlBaseUIPanel panel)
    {
        mainPanel = panel;
    }

    /// <summary>
    /// 登记面板并隐藏
    /// </summary>
    public void AddPanel(WxlBaseUIPanel panelType)
    {
        if (panelType != null)
        {
            panelPathDict.Add(panelType);
            // Registered panels start hidden; a null panel is skipped.
            panelType.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 打开下一面板，当前面板退出并记为下一面板的上一面板
    /// </summary>
    public void OpenPanel(WxlBaseUIPanel nextPanel, WxlBaseUIPanel currentPanel)
    {
        // The next panel is activated first because the delayed hide runs as its coroutine, and
        // Unity cannot start a coroutine on an inactive object.
        nextPanel.gameObject.SetActive(true);
        nextPanel.OnEnter();
        currentPanel.OnExit();
        nextPanel.SetLastPanel(currentPanel);
        runingPanel = nextPanel;
        // The old panel is hidden once its exit animation (2 s) is over, unless it is running again.
        nextPanel.StartCoroutine(WaiteTodo(2f, () =>
        {
            // Example: open B from A, then call Back within two seconds; A is running again, so
            // this check leaves it visible.
            if (runingPanel != currentPanel)
            {
                currentPanel.gameObject.SetActive(false);
            }
        }));
        // The main panel shows the back button again on entry.
        SetBackBtnShow(false);
    }

    /// <summary>
    /// 返回上一面板（主面板没有上一面板）
    /// </summary>
    public void Back()
    {
        // Does nothing when no panel is running or when the running one has no last panel.
        if (runingPanel != null && runingPanel.GetLastPanel() != null)
        {
            // temp holds the leaving panel because runingPanel is reassigned before the delayed
            // hide checks it.
            WxlBaseUIPanel temp = runingPanel;
            temp.GetLastPanel().gameObject.SetActive(true);
            temp.OnExit();
            temp.GetLastPanel().OnEnter();
            runingPanel = temp.GetLastPanel();
            runingPanel.StartCoroutine(WaiteTodo(2f, () =>
            {
                if (runingPanel != temp)
                {
                    temp.gameObject.SetActive(false);
                }
            }));
        }
    }

    /// <summary>
    /// 强制关闭：运行中的面板退出，面板栈回到主面板
    /// </summary>
    public void QiangZhiClose()
    {
        if (runingPanel != null)
        {
            // No panel is hidden or entered here; only OnExit runs and the running reference
            // moves, so the main panel gets no OnEnter. A null mainPanel leaves runingPanel on the
            // exited panel.
            runingPanel.OnExit();
        }
        if (mainPanel != null)
        {
            runingPanel = mainPanel;
        }
    }

    private IEnumerator WaiteTodo(float time, Action toDo)
    {
        yield return new WaitForSeconds(time);
        toDo();
    }

    private void SetBackBtnShow(bool isShow)
    {
        if (WxlManagerCtrl.UIManager != null)
        {
            WxlManagerCtrl.UIManager.SetBackBtnShow(isShow);
        }
    }
}
