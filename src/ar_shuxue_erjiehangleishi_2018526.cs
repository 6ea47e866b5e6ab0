/*
 * Connects five buttons under m_ButtonParent to mainAnimator and to the objects in allCtrl. Btn
 * (1) and Btn (2) rewind the Animator to Base and activate the control object with the matching
 * name. Btn (3) to Btn (5) rewind, play A, B or C and deactivate every control. The first button
 * is highlighted at start.
 */
using UnityEngine;

public class ar_shuxue_erjiehangleishi_2018526 : MonoBehaviour
{
    public GameObject[] allCtrl;
    public GameObject m_ButtonParent;
    public Animator mainAnimator;
    void Start ()
    {
        DraButtonManager.AddButtonParent(m_ButtonParent, delegate (GameObject m)
        {
            FxManager.BtnClick(m.gameObject, 0.8f, 0.3f);
            FxManager.ShowBtnColor(m.gameObject, FxManager.GetAllImageFromParent(m_ButtonParent), 0.6f);
            if (WxlManagerCtrl.SoundManager != null)
            {
                WxlManagerCtrl.SoundManager.Stop();
            }
            switch (m.name)
            {
                case "Btn (1)":
                    InitAnimator();
                    CtrlChange("AnimatorCtrl_001");
                    break;
                case "Btn (2)":
                    InitAnimator();
                    CtrlChange("AnimatorCtrl_002");
                    break;
                case "Btn (3)":
                    PlayAnimator("A");
                    CtrlChange(string.Empty);
                    break;
                case "Btn (4)":
                    PlayAnimator("B");
                    CtrlChange(string.Empty);
                    break;
                case "Btn (5)":
                    PlayAnimator("C");
                    CtrlChange(string.Empty);
                    break;
            }
            
        });
        FxManager.ShowBtnColor(m_ButtonParent.transform.GetChild(0).gameObject, FxManager.GetAllImageFromParent(m_ButtonParent), 0.6f);
    }
    public void PlaySound(string soundName)
    {
        WxlManagerCtrl.SoundManager.Play(soundName);
    }
    private void PlayAnimator(string aniName)
    {
        InitAnimator();
        mainAnimator.Play(aniName);
    }
    private void InitAnimator()
    {
        mainAnimator.Play("Base");
        // Update(0) applies the Base state right away, so the pose is reset within this frame
        // before any Play that follows.
        mainAnimator.Update(0);
    }
    public void CtrlChange(string name)
    {
        if (allCtrl != null)
        {
            // Every entry is deactivated and only those whose name equals the argument are turned
            // back on, so only the named controls stay active.
            for (int i = 0; i < allCtrl.Length; i++)
            {
                allCtrl[i].SetActive(false);
                if (allCtrl[i].name == name)
                {
                    allCtrl[i].SetActive(true);
                }
            }
        }
    }
    
}
