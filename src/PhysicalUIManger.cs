/*
 * Lazily created singleton that holds every registered panel, the running panel and the control
 * panel. OpenPanel and Back run the exit and enter hooks at once and link each new panel to the
 * one it came from. They then hide the departed panel two seconds later, unless it has become the
 * running panel again. Close and ShowTempAni replay exit or enter on the running panel without
 * replacing it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class PhysicalUIManger
{
    private PhysicalUIManger()
    {
        Debug.Log("PhysicalUIManger初始化");
        panelPathDict = new List<PhysicalBaseUIPanel>();
        panelPathDict.Clear();
    }
    private static PhysicalUIManger _instance;
    public static PhysicalUIManger Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PhysicalUIManger();
            }
            return _instance;
        }
    }
    private PhysicalMenuCtrl ctrlPanel;
    private PhysicalBaseUIPanel runingPanel;
    public void SetRuningPanel(PhysicalBaseUIPanel panel)
    {
        runingPanel = panel;
    }

    private List<PhysicalBaseUIPanel> panelPathDict;//存储所有面板

    public void AddPanel(PhysicalBaseUIPanel panelType)
    {
        if (panelType != null)
        {
            panelPathDict.Add(panelType);
            // Registered panels start hidden; a panel that must stay visible reactivates itself
            // after this call.
            panelType.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 给该面板压栈入栈  所有UI面板跳转的方法  
    /// </summary>
    /// <param name="nextPanel">要打开的下一面板</param>    
    /// <param name="currentPanel">当前面板 用来设置lastPanel</param>  
    public void OpenPanel(PhysicalBaseUIPanel nextPanel, PhysicalBaseUIPanel currentPanel)
    {
        nextPanel.gameObject.SetActive(true);
        nextPanel.OnEnter();
        currentPanel.OnExit();
        nextPanel.SetLastPanel(currentPanel);
        runingPanel = nextPanel;
        // The departing panel stays active for two seconds while its exit clip plays. Because the
        // coroutine runs on nextPanel, deactivating nextPanel within that time cancels the hide.
        // Example: open B from A, then go Back within two seconds; A is running again, so it stays
        // visible.
        nextPanel.StartCoroutine(WaiteTodo(2f, () =>
      {
          if (runingPanel != currentPanel)
          {
              currentPanel.gameObject.SetActive(false);
          }
      }));
        PhysicalBackManger.SetBackShow(false);
    }

    private IEnumerator<WaitForSeconds> WaiteTodo(float time, Action toDo)
    {
        yield return new WaitForSeconds(time);
        toDo();
    }

    public void Back()
    {
        if (runingPanel != null)
        {
            runingPanel.GetLastPanel().gameObject.SetActive(true);

            runingPanel.OnExit();
            runingPanel.GetLastPanel().OnEnter();
            // temp holds the departing panel so the delayed check can hide it, unless it is
            // running again by then.
            var temp = runingPanel;

            runingPanel = runingPanel.GetLastPanel();
            runingPanel.StartCoroutine(WaiteTodo(2, () =>
            {
                if (runingPanel != temp)
                {
                    temp.gameObject.SetActive(false);
                }
            }));

        }
    }

    public void Close()
    {
        if (runingPanel != null)
        {
            // runingPanel is left unchanged, so ShowTempAni later replays OnEnter on the same
            // panel.
            runingPanel.OnExit();
        }
    }
    public void ShowTempAni()
    {
        if (runingPanel != null)
        {
            runingPanel.OnEnter();
        }
    }
    public void SetCtrlPanel(PhysicalMenuCtrl panel)
    {
        ctrlPanel = panel;
    }

    public void QiangZhiClose()
    {
        if (ctrlPanel != null)
        {
            ctrlPanel.ButtonCtr();
        }
    }
}
