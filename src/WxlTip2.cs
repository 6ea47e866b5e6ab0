/*
 * Shows a text popup found under a fixed scene path, showing each distinct message at most once.
 * The first ShowTip call finds the popup, its text and its close button, and starts an empty
 * record of shown messages. Later calls skip any message already in the record, close the running
 * tip of WxlManagerCtrl.TipManager and show the new text. CloseTip blocks all later showing, and
 * nothing in this class lifts that block.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class WxlTip2 : MonoBehaviour
{
    private static WxlTip2 mInstance;
    public static WxlTip2 Instance
    {
        get
        {
            // Created lazily: the component on the Tip2 object is reused, or added when it is
            // absent.
            if (mInstance == null)
            {
                var parent = GameObject.Find("GameLoop/UIManager/UI/CanvasMenuCtr/Tip2");
                mInstance = parent.GetComponent<WxlTip2>();
                if (mInstance == null)
                {
                    mInstance = parent.AddComponent<WxlTip2>();
                }
            }
            return mInstance;
        }
    }
    private GameObject Tip;
    private Text tipText;
    private bool isTipShow = true;
    /// <summary>
    /// Holds every message ever shown; it is cleared only by the one-time setup, so it grows for
    /// the life of the component.
    /// </summary>
    private List<string> allTip;
    private void OnDestroy()
    {
        allTip = null;
        tipText = null;
    }
    private Button m_Clsoe;
    private bool m_IsInit = false;
    /// <param name="hang">每行字数</param>
    public void ShowTip(string data, int hang = 21)
    {
        if (m_IsInit == false)
        {
            m_IsInit = true;
            WxlDebug.Debu.Log("Tip2初始化成功");
            isTipShow = true;
            Tip = transform.Find("TipShow").gameObject;
            tipText = Tip.transform.Find("ShowPanel/Text").GetComponent<Text>();
            m_Clsoe = Tip.transform.Find("ShowPanel/Close").GetComponent<Button>();
            m_Clsoe.onClick.AddListener(CloseRuningTip);
            Tip.SetActive(false);
            if (allTip == null)
            {
                allTip = new List<string>();
            }

            allTip.Clear();
        }

        if (isTipShow)
        {
            if (CheckData(data) == false)
            {
                if (WxlManagerCtrl.TipManager != null)
                {
                    WxlManagerCtrl.TipManager.CloseRuningTip();
                }
                // Text is laid out by WxlHelper.PaiBanText, hang characters a line (21 by default).
                tipText.text = WxlHelper.PaiBanText(data, hang);
                Tip.SetActive(true);
            }
        }
    }

    /// <summary>
    /// This is not a pure check: an unseen string is added to allTip, so the same text passed twice
    /// shows only the first time. It needs allTip, which exists only after the first ShowTip.
    /// </summary>
    public bool CheckData(string data)
    {
        for (int i = 0; i < allTip.Count; i++)
        {
            if (data == allTip[i])
            {
                WxlDebug.Debu.Log("数据[", data, "]已经存在");
                return true;
            }
        }

        allTip.Add(data);
        WxlDebug.Debu.Log("数据[", data, "]不存在，已经添加！");
        return false;
    }

    //关闭提示窗口
    public void CloseRuningTip()
    {
        // Once CloseTip has been called, this no longer hides a popup that is already showing.
        // Before the first ShowTip there is no popup to hide.
        if (isTipShow && m_IsInit)
        {
            Tip.SetActive(false);
        }
    }

    /// <summary>
    /// 不允许再显示提示信息
    /// </summary>
    public void CloseTip()
    {
        isTipShow = false;
    }
}
