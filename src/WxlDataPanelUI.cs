/*
 * Builds a data panel with a show/hide button and a check button, and attaches a WxlDataPanelInput
 * to each child of ShowWindow/Data. The check pairs those children, in hierarchy order, with the
 * strings passed to the first Init. The button label follows whether the panel is open after each
 * change.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using WxlDebug;

public class WxlDataPanelUI : MonoBehaviour {

    private string[] m_Data;
    private bool mIsInit;
    private GameObject mDataPanel;//打开面板
    private Button mDataPanelBtn;//按钮控制数据面板的显示与否
    private Text mDataPanelBtnText;
    private Button mCheckData;//检查数据
    private List<WxlDataPanelInput> mAllInput;

    public void Init(string[] _Data)
    {
        // The expected answers and the button listeners are set only on the first call. Later
        // calls keep the first array and just reset the fields and close the panel.
        if(!mIsInit)
        {
            mIsInit = true;
            WxlDebug.Debu.Log(new object[] { "UI界面初始化" });
            m_Data = _Data;
            mDataPanel = transform.Find("GongNengBtn/ShowData").gameObject;
            mDataPanelBtn = transform.Find("GongNengBtn/Button/ShowData").GetComponent<Button>();
            mDataPanelBtn.onClick.AddListener(() => {
                if (mDataPanel.activeSelf)
                {
                    ShowPanel(false);
                }
                else
                {
                    ShowPanel(true);
                }
            });
            mDataPanelBtnText = mDataPanelBtn.transform.Find("Text").GetComponent<Text>();
            mCheckData = transform.Find("GongNengBtn/Button/CheckData").GetComponent<Button>();
            mCheckData.onClick.AddListener(CheakData);
            mAllInput = new List<WxlDataPanelInput>();
            // Child order here decides which entry of m_Data each field is checked against.
            foreach (Transform item in transform.Find("GongNengBtn/ShowData/ShowWindow/Data/").transform)
            {
                mAllInput.Add(item.gameObject.AddComponent<WxlDataPanelInput>());
            }
        }
        for (int i = 0; i < mAllInput.Count; i++)
        {
            mAllInput[i].Init();
        }
        ShowPanel(false);
        CleanAllRight();
    }

    public void Exit()
    {
        ShowPanel(false);
    }

    private void CleanAllRight()
    {
        for (int i = 0; i < mAllInput.Count; i++)
        {
            mAllInput[i].Init();
        }
    }

    private void CheakData()
    {
        WxlDebug.Debu.Log(new object[] { "开始检测数据" });
        for (int i = 0; i < mAllInput.Count; i++)
        {
            // Field i is compared with m_Data[i], so m_Data needs at least as many entries as
            // there are fields.
            mAllInput[i].CheckData(m_Data[i]);
        }
    }

    public void ShowPanel(bool _IsShow)
    {
        SetDataPanelShow(_IsShow);
        // The label is chosen from activeSelf after the change, so it matches the panel's actual
        // state.
        if (mDataPanel.activeSelf)
        {
            SetDataPanelBtnText("关闭面板");
        }
        else
        {
            SetDataPanelBtnText("打开面板");
        }
    }

    private void SetDataPanelShow(bool _IsShow)
    {
        mDataPanel.SetActive(_IsShow);
    }

    private void SetDataPanelBtnText(string _Text)
    {
        mDataPanelBtnText.text = _Text;
    }
}
