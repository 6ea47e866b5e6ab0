/*
 * Drives two panels, a diagonal-rule view and a calculation view, which the buttons under
 * m_ButtonParent switch between. The calculation view reads nine keyboard inputs, and each press
 * of the Next button reveals one more of seven text rows: six expanded products, then the
 * determinant value. A reset sets the inputs to 0, empties and hides the rows and restores the
 * Next label. Start builds the input and row lists first because every reset walks them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ar_shuxue_duijiaoxian_2018517 : MonoBehaviour
{
    public GameObject m_ButtonParent;
    public GameObject duiJiaoXianPanel;
    public GameObject jiSuanPanel;
    public string[] state1Sound;
    public GameObject titleBtnParent;
    public GameObject bianLiang9;
    public GameObject resultShow7;
    private List<WxlKeyboardItem> bianLiang;
    private List<Text> showText7;
    private bool isInit = false;
    public Button jiSuanInit;
    public Button jiSuanNext;
    public Image inputZheZhao;
    private int showIndex;
    private Text nextBtnText;
    private void Start()
    {
        // Each title button gets a click effect, highlights itself among the images under
        // titleBtnParent and stops any playing sound before it switches panels by name.
        DraButtonManager.AddButtonParent(m_ButtonParent, delegate (GameObject m)
        {
            FxManager.BtnClick(m.gameObject,0.8f,0.3f);
            FxManager.ShowBtnColor(m.gameObject, FxManager.GetAllImageFromParent(titleBtnParent), 0.6f);
            if (WxlManagerCtrl.SoundManager != null)
            {
                WxlManagerCtrl.SoundManager.Stop();
            }
            switch (m.name)
            {
                case "Button (1)":
                    DuiJiaoXianOpen();
                    break;
                case "Button (2)":
                    YingYongJisuanOpen();
                    break;
            }
        });
        // JiSuanInit has to run first because it fills bianLiang and showText7, and the reset
        // inside YingYongJisuanClose iterates both lists. The sequence ends with duiJiaoXianPanel
        // shown and jiSuanPanel hidden.
        JiSuanInit();
        DuiJiaoXianInit();
        PanelChange();
        DuiJiaoXianClose();
        YingYongJisuanClose();
        FxManager.ShowBtnColor(titleBtnParent.transform.GetChild(0).gameObject, FxManager.GetAllImageFromParent(titleBtnParent), 0.6f);
    }
    /// <summary>
    /// Exactly one panel is active: true shows duiJiaoXianPanel and false shows jiSuanPanel.
    /// </summary>
    private void PanelChange(bool isShow = true)
    {
        duiJiaoXianPanel.SetActive(isShow);
        jiSuanPanel.SetActive(!isShow);
    }
    private void DuiJiaoXianInit()
    {
        DuiJiaoXianClose();
    }
    public void DuiJiaoXianOpen()
    {
        PanelChange();
    }
    public void DuiJiaoXianClose()
    {
        PanelChange(false);
    }
    private void JiSuanInit()
    {
        nextBtnText = jiSuanNext.GetComponentInChildren<Text>();
        bianLiang = new List<WxlKeyboardItem>();
        showText7 = new List<Text>();
        foreach (Transform m in bianLiang9.transform)
        {
            bianLiang.Add(m.GetComponent<WxlKeyboardItem>());
        }
        foreach (Transform n in resultShow7.transform)
        {
            // Each child of resultShow7 needs a child named Text, and the row that is shown or
            // hidden later is the parent of the Text component found here.
            showText7.Add(n.transform.Find("Text").GetComponentInChildren<Text>());
        }
        jiSuanInit.onClick.AddListener(() =>
        {
            FxManager.BtnClick(jiSuanInit.gameObject, 0.8f, 0.3f);
            JiSuanGuoChengResh();
        });
        jiSuanNext.onClick.AddListener(() =>
        {
            FxManager.BtnClick(jiSuanNext.gameObject, 0.8f, 0.3f);
            YingYongJiSuanNext();
        });
        YingYongJisuanClose();
    }
    private void YingYongJisuanOpen()
    {
        PanelChange(false);
    }
    private void YingYongJisuanClose()
    {
        PanelChange();
        JiSuanGuoChengResh();
    }
    public void YingYongJiSuanNext()
    {
        // The inputs are read once per round, on the first press after a reset, so edits made
        // during the reveal are not reflected until the next reset.
        if (!isInit)
        {
            isInit = true;
            Jiuan();
        }
        // Trace: presses 1 to 7 reveal rows 0 to 6 and leave showIndex at 1 to 7. The label gets
        // the next-step text for 1 to 5 and the result text at 7. The eighth press reveals
        // nothing, reaches 8 and resets the round.
        if (showIndex < showText7.Count)
        {
            inputZheZhao.gameObject.SetActive(true);
            showText7[showIndex].transform.parent.gameObject.SetActive(true);
        }
        showIndex++;
        if (showIndex.Equals(0))
        {
            SetNextBtnText("展开");
        }
        else if (showIndex>0&&showIndex<6)
        {
            SetNextBtnText("下一步");
        }
        else if (showIndex.Equals(7))
        {
            SetNextBtnText("结果");
        }else if (showIndex.Equals(8))
        {
            JiSuanGuoChengResh();
        }
    }
    private void SetNextBtnText(string data)
    {
        if (nextBtnText != null)
        {
            nextBtnText.text =data;
        }
    }
    private void JiSuanGuoChengResh()
    {
        isInit = false;
        showIndex = 0;
        inputZheZhao.gameObject.SetActive(false);
        foreach (WxlKeyboardItem n in bianLiang)
        {
            n.ReshInput("0");
        }
        foreach (Text m in showText7)
        {
            m.text = string.Empty;
            m.transform.parent.gameObject.SetActive(false);
        }
        SetNextBtnText("展开");
    }
    private void Jiuan()
    {
        // Assumes bianLiang holds at least nine inputs and showText7 at least seven rows.
        double[] data = new double[9];
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = bianLiang[i].Value;
        }
        string[] data2 = new string[9];
        for (int i = 0; i < data2.Length; i++)
        {
            // Negative entries are wrapped in parentheses, so a product reads 2*(-3)*4 rather than
            // 2*-3*4.
            if (data[i] >= 0)
            {
                data2[i] = data[i].ToString();
            }
            else
            {
                data2[i] = "(" + data[i] + ")";
            }
        }
        showText7[0].text = data2[0] + "*" + data2[4] + "*" + data2[8];
        showText7[1].text = data2[1] + "*" + data2[5] + "*" + data2[6];
        showText7[2].text = data2[2] + "*" + data2[7] + "*" + data2[3];
        showText7[3].text = data2[2] + "*" + data2[4] + "*" + data2[6];
        showText7[4].text = data2[5] + "*" + data2[7] + "*" + data2[0];
        showText7[5].text = data2[8] + "*" + data2[3] + "*" + data2[1];
        // Three products along one diagonal direction minus three along the other, the rule of
        // Sarrus, giving the determinant of the 3x3 matrix formed by the nine inputs in order. For
        // inputs 1,0,0,0,1,0,0,0,1 only the first product is nonzero, so this row shows 1.
        showText7[6].text = (data[0] * data[4] * data[8] +
                              data[1] * data[5] * data[6] +
                              data[2] * data[7] * data[3] -
                              data[2] * data[4] * data[6] -
                             data[5] * data[7] * data[0] -
                             data[8] * data[3] * data[1]).ToString();
    }
    public void PlaySound(string soundName)
    {
        if (WxlManagerCtrl.SoundManager != null)
        {
            WxlManagerCtrl.SoundManager.Play(soundName);
        }
    }
}
