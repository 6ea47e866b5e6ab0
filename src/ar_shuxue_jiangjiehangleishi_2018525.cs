/*
 * Tracks which of eight explanation states the learner has opened. Each button in AllBtn switches
 * its image to btnOn, records its state and shows the child of allState with the same name while
 * hiding the rest. Once all eight have been opened, every flag and button image is reset and a
 * summary panel appears with narration and typed-out text.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ar_shuxue_jiangjiehangleishi_2018525 : MonoBehaviour
{
    private bool[] allSoundFlog = new bool[8];
    public GameObject[] AllBtn;
    public GameObject allState;
    public Sprite btnOn;
    public Sprite btnOff;
    private int index = 0;
    public GameObject resultPanel;

    void Start()
    {
        DraButtonManager.AddButton(AllBtn, BtnDo);
        // Called with no name, Open hides every child of allState.
        Open();
    }
    private void BtnDo(GameObject obj)
    {
        FxManager.BtnClick(obj,0.8f,0.3f);
        obj.GetComponent<Image>().sprite = btnOn;
        PlaySound(obj);
        Open(obj.name);
    }
    private void Open(string showName = null)
    {
        foreach (Transform m in allState.transform)
        {
            if (showName != null)
            {
                if (m.name == showName)
                {
                    m.gameObject.SetActive(true);
                    FxManager.ShowPanel(m.gameObject, 2000f, 0, true, 1f);
                }
                else
                {
                    m.gameObject.SetActive(false);
                }
            }
            else
            {
                m.gameObject.SetActive(false);
            }
        }
    }
    private void PlaySound(GameObject obj)
    {
        // Only the names State (1) to State (8) set a flag. Pressing the same button again keeps
        // its flag set. Other names still open their state but count toward nothing.
        switch (obj.name)
        {
            case "State (1)":
                allSoundFlog[0] = true;
                break;
            case "State (2)":
                allSoundFlog[1] = true;
                break;
            case "State (3)":
                allSoundFlog[2] = true;
                break;
            case "State (4)":
                allSoundFlog[3] = true;
                break;
            case "State (5)":
                allSoundFlog[4] = true;
                break;
            case "State (6)":
                allSoundFlog[5] = true;
                break;
            case "State (7)":
                allSoundFlog[6] = true;
                break;
            case "State (8)":
                allSoundFlog[7] = true;
                break;
        }
        for (int i = 0; i < allSoundFlog.Length; i++)
        {
            if (allSoundFlog[i] == false)
            {
                return;
            }
        }
        // Reached only when all eight flags are true, and AllBtn must hold at least eight buttons
        // for the sprite reset.
        for (int i = 0; i < allSoundFlog.Length; i++)
        {
            allSoundFlog[i] = false;
            AllBtn[i].GetComponent<Image>().sprite = btnOff;
        }
        StartCoroutine(ShowPanelSound());
    }
    private IEnumerator ShowPanelSound()
    {
        Text text = resultPanel.GetComponentInChildren<Text>();
        text.text = string.Empty;
        if (resultPanel != null)
        {
            FxManager.ShowPanel(resultPanel, pos: 1100);
        }
        // The panel appears first, the narration starts after one second, and the panel hides
        // itself 34 seconds after that.
        yield return new WaitForSeconds(1);
        if (WxlManagerCtrl.SoundManager != null)
        {
            WxlManagerCtrl.SoundManager.Play("BG (1)");
        }
        text.text = FxManager.Text("从以上按照不同行、不同列分别展开的计算结果看，选择有较多零元素的行或列来展开计算，可以减少很多计算量。所以，利用行列式的性质把行列式的某一行或列化为只含有一个非零元素的行或列，然后再将行列式按该行或列展开计算，可以减少较多计算量。此方法称为降阶法。即降阶法的优势就是可以减少较多计算量。", 35);
        FxManager.ShowText(text,33);
        yield return new WaitForSeconds(34);
        resultPanel.SetActive(false);
    }
}
