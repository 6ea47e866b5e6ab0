/*
 * Drives a panel viewer under Canvas/BG. Every child is hidden and stored by name, and children
 * whose name before the first underscore is ChildPanel are also numbered from 1 in child order.
 * Panels open from the main panel's buttons, from the Tip button, or from the left and right
 * buttons, which step through the numbered panels with wraparound. Back quits from MainPanel and
 * otherwise returns to it. Only one panel is active at a time, tracked in tempPanel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PcScene : MonoBehaviour {

    private GameObject canvasUI;

    private Button m_BackBtn;
    private GameObject allPanelParentTransform;
    private Dictionary<string, GameObject> allPanel;
    private Dictionary<int, GameObject> allPanelInt;
    private GameObject tempPanel;

    private GameObject changeBtn;

    private int index = 0;

    private Button tipBtn;

    // Use this for initialization
    void Start () {
        WxlDebug.Debu.EnableLog();
        ArPcApkCtrl.State = 3;
        canvasUI = GameObject.Find("Canvas");


        m_BackBtn = canvasUI.transform.Find("NewBack/Button").GetComponent<Button>();
        m_BackBtn.onClick.AddListener(OnBackBtnClick);

        allPanel = new Dictionary<string, GameObject>();
        allPanelInt = new Dictionary<int, GameObject>();
        allPanelParentTransform = canvasUI.transform.Find("BG").gameObject;


        int temp = 0;

        foreach (Transform child in allPanelParentTransform.transform)
        {
            // Dictionary.Add throws on a repeated child name, so names under BG must be unique.
            allPanel.Add(child.name, child.gameObject);

            string[] str = child.name.Split('_');
            if (str[0].Equals("ChildPanel"))
            {
                temp++;
                allPanelInt.Add(temp, child.gameObject);
            }
            child.gameObject.SetActive(false);
        }

        // The name passed to each button callback is used as a panel name; names without a
        // matching child are ignored by ShowPanel.
        DraButtonManager.AddButtonParent(allPanelParentTransform.transform.Find("MainPanel/AllBtn").gameObject, m=> {
            ShowPanel(m.name);
        });

        changeBtn = canvasUI.transform.Find("ChangeBtn").gameObject;


        changeBtn.transform.Find("Left").GetComponent<Button>().onClick.AddListener(() => {
            index--;
            // With three numbered panels, left from 1 goes to 0 and wraps to 3; from MainPanel,
            // whose number is 0, left goes to the last panel and right goes to the first.
            if (index <= 0)
            {
                index = allPanelInt.Count;
            }
            ShowPanel(index);
        });

        changeBtn.transform.Find("Right").GetComponent<Button>().onClick.AddListener(() => {
            index++;
            if (index > allPanelInt.Count)
            {
                index = 1;
            }
            ShowPanel(index);
        });


        // Showing MainPanel here sets tempPanel, which OnBackBtnClick compares against.
        ShowPanel("MainPanel");
        tipBtn = allPanelParentTransform.transform.Find("MainPanel/Tip").GetComponent<Button>();
        tipBtn.onClick.AddListener(() => { ShowPanel("TipBG"); });

    }

    /// <summary>
    /// 获取数字
    /// </summary>
    /// <param name="panelName"></param>
    /// <returns></returns>
    private int GetNumber(string panelName)
    {
        foreach (int index in allPanelInt.Keys)
        {
            if (allPanelInt[index].name.Equals(panelName))
            {
                return index;
            }
        }
        WxlDebug.Debu.Log("没有找到：", panelName, "对应的数字 返回");
        // 0 marks a panel that is not numbered, such as MainPanel or TipBG.
        return 0;
    }


    private void OnBackBtnClick()
    {
        if (tempPanel.Equals(allPanel["MainPanel"]))
        {
            WxlDebug.Debu.Log("当前为主面板 退出");
            Application.Quit();

        }
        else
        {
            WxlDebug.Debu.Log("当前不是主面板 返回主面板");
            ShowPanel("MainPanel");
        }
    }

    private void ShowPanel(int index)
    {
        // Index 0 can come from the left button when there are no numbered panels, and it is
        // skipped.
        if (index != 0)
        {
            ShowPanel(allPanelInt[index].name);
        }
    }

    private void ShowPanel(string panelName)
    {
        if (allPanel.ContainsKey(panelName))
        {
            // The index follows the shown panel, so the arrows step on from a panel opened by any
            // route.
            index = GetNumber(panelName);
            if (panelName.Equals("MainPanel") || panelName.Equals("TipBG"))
            {
                changeBtn.SetActive(false);
            }
            else
            {
                changeBtn.SetActive(true);
            }

            if (tempPanel != null)
            {
                tempPanel.SetActive(false);
            }
            allPanel[panelName].SetActive(true);
            tempPanel = allPanel[panelName];

        }
    }
}
