/*
 * Switches between an overview and two partial-derivative views. The overview shows the state
 * buttons, the first surface and the first result, with the back button's parent hidden. Pian_1
 * and Pian_2 hide the buttons, pick a surface and a result, restart the Animator from
 * MainAnimator, then set and apply a camera homing pose. The back button returns to the overview.
 */
using UnityEngine;
using UnityEngine.UI;
public class ar_shuxue_piandaoshu_v1_s1_c1_t2017_9_26 : MonoBehaviour
{
    public Animator m_MainAnimaotr;
    public GameObject[] m_AllState;
    public Button m_PianBtn1;
    public Button m_PianBtn2;
    public GameObject m_Result1;
    public GameObject m_Result2;
    public GameObject m_XuXianCe;
    public GameObject m_XuXianDi;
    public GameObject[] m_QuMian;
    public Button backBtn;
	void Awake () 
    {
        Debug.Log("偏导数的几何意义");
        WxlHelper.AutoLeft();
	}
    void Start()
    {
        // Start is the only place that shows the first result outside Pian1Open, because InitData
        // leaves the result panels alone. After a Pian_2 view and a return, the second result
        // stays visible.
        SetResult(true);
        InitData();
        m_PianBtn1.onClick.AddListener(Pian1Open);
        m_PianBtn2.onClick.AddListener(Pian2Open);
        backBtn.onClick.AddListener(CLose);
    }
    private void Pian1Open()
    {
        SetResult(true);
        SetAllStateBtn(false);
        SetShowQuMian(true);
        InitAni();
        m_MainAnimaotr.Play("Pian_1");
        LookObjHelper.SetGuiWei(50, 0, 27);
        LookObjHelper.CameraHoming();
    }
    private void Pian2Open()
    {
        SetResult(false);
        SetAllStateBtn(false);
        SetShowQuMian(false);
        InitAni();
        m_MainAnimaotr.Play("Pian_2");
        LookObjHelper.SetGuiWei(41, 22, 27);
        LookObjHelper.CameraHoming();
    }
    private void InitData()
    {
        InitAni();
        SetAllStateBtn(true);
        SetShowQuMian(true);
        LookObjHelper.SetGuiWei(45,0,50);
    }
    private void InitAni()
    {
        m_MainAnimaotr.Play("MainAnimator");
        // Update(0) applies MainAnimator at once so the next Play begins from that state.
        m_MainAnimaotr.Update(0);
    }
    private void SetShowQuMian(bool _TheOne)
    {
        m_QuMian[0].gameObject.SetActive(_TheOne);
        m_QuMian[1].gameObject.SetActive(!_TheOne);
    }
    private void SetResult(bool _TheOne)
    {
        m_Result2.gameObject.SetActive(!_TheOne);
        m_Result1.gameObject.SetActive(_TheOne);
    }
    private void CLose()
    {
        InitData();
    }
    private void SetAllStateBtn(bool _Show)
    {
        foreach (GameObject obj in m_AllState)
        {
            obj.gameObject.SetActive(_Show);
        }
        // The back button's parent is always in the opposite state to the state buttons.
        backBtn.transform.parent.gameObject.SetActive(!_Show);
    }
    public void CameraMove()
    {
        WxlHelper.CameraMove(this,GameObject.Find("CameraFinger"),new Vector3(36f,15f,27f),0.5f);
    }
    public void CameraMove2()
    {
        WxlHelper.CameraMove(this, GameObject.Find("CameraFinger"), new Vector3(15f, 50f, 27f), 0.5f);
    }
}
