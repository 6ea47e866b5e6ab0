/*
 * Wires a UI Button so that each click switches shared mode flags on the scene's
 * AssDianZiYanShe_MainCtr and turns the AssDianZiYanShe_ActiveCtr touch control on or off. Start
 * looks up both controllers once. The click handler then enables the control only when isShow is
 * set, applies size as the main camera's field of view, and sets the three flags. MainCtr.CheckUI
 * reads those flags every frame to pick a panel.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyAR;
public class AssDianZiYanSh_ToggleCtr : MonoBehaviour {
    private AssDianZiYanShe_MainCtr myMc;
    private AssDianZiYanShe_ActiveCtr myAc;
    private Button myToggle;
    //传入状态的类型
    public TYPE type;
    public bool isShow =false;
    public float size = 60;
    void Start()
    {
        myMc = FindObjectOfType<AssDianZiYanShe_MainCtr>().GetComponent<AssDianZiYanShe_MainCtr>();
        myToggle = GetComponent<Button>();
        myAc = FindObjectOfType<AssDianZiYanShe_ActiveCtr>().GetComponent<AssDianZiYanShe_ActiveCtr>();
        myToggle = GetComponent<Button>();
        myToggle.onClick.AddListener(ChangeBool);
    }

    void ChangeBool()
    {
        // Enabling the control runs its OnEnable, which resets i to 0 and degree to 50, so each
        // enabling click restarts the dial readings.
        if (isShow)
        {
            myAc.enabled = true;
        }
        else
        {
            myAc.enabled = false;          
        }
        Camera.main.fieldOfView = size;
        bool has;
        has = true;
        // For the four listed types, at most one of the three flags ends up true, and TYPE.None
        // clears them all; any other type leaves the flags as they were.
        switch (type)
        {
            case TYPE.Analyse:
                myMc.isAnalyse = has;
                myMc.isApply = !has;
                myMc.isConcerpt = !has;
                break;
            case TYPE.Apply:
                myMc.isAnalyse = !has;
                myMc.isApply = has;
                myMc.isConcerpt = !has;
                break;
            case TYPE.Concerpt:
                myMc.isAnalyse = !has;
                myMc.isApply = !has;
                myMc.isConcerpt = has;
                break;
            case TYPE.None:
                myMc.isAnalyse = !has;
                myMc.isApply = !has;
                myMc.isConcerpt = !has;
                break;

        }
    }
    void Update () {

    }
}
