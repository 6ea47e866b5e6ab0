/*
 * Runs three guided animations of a cut surface, a cone, a parabola and their fusion, each started
 * by its own button. Every sequence hides the title and the button group, deactivates all models
 * in m_MainObj, rebinds the Animator, moves the view rig to a preset pose and plays a named
 * Animator state. It then schedules the step-by-step reveal coroutines after fixed delays, and
 * CtrlZuoBiaoShow swaps the coordinate axes for each sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;

public class ar_shuxue_jieququmian_v1_s1_c1_t2017_9_26_10_53_48_2 : MonoBehaviour
{
    public GameObject[] m_MainObj;
    public GameObject m_BtnParent;
    public Button m_ShengChengYuanZhui;
    public Button m_ShengChengPaoWuXian;
    public Button m_RongHe;
    public GameObject[] m_YuanZhui;
    public GameObject m_PaoWuXian;
    public GameObject m_PaoWuXian_001;
    public GameObject m_BaseObj;
    public GameObject[] m_ObjTransform;
    public GameObject m_RongHeQuan;
    public GameObject m_ZuoBiao;
    public GameObject m_ZuoBiao_002;
    public GameObject m_Title;

    /// <summary>
    /// The cone sequence drives one reveal pair on each of these instances, and the parabola
    /// sequence reuses m_ShengZhang.
    /// </summary>
    private ShengZhangAnimator m_ShengZhang = new ShengZhangAnimator();
    private ShengZhangAnimator m_ShengZhang001 = new ShengZhangAnimator();
    void Awake()
    {
        Debuger.Log("进入场景" + Application.loadedLevelName + "截取曲面");
        AutoRotationHelper.Left();
    }
    void Start()
    {
        Init();
    }
    private void Init()
    {
        InitBtn();
    }
    private void InitBtn()
    {
        m_ShengChengYuanZhui.onClick.AddListener(() => 
        {
            m_Title.gameObject.SetActive(false);
            ShengChengYuanZhui();
        });
        m_ShengChengPaoWuXian.onClick.AddListener(() =>
        {
            m_Title.gameObject.SetActive(false);
            ShengChengPaoWuXian();
        });
        m_RongHe.onClick.AddListener(() =>
        {
            m_Title.gameObject.SetActive(false);
            RongHe();
        });
    }
    public void CloseAllBtn()
    {
        if (m_BtnParent != null)
        {
            m_BtnParent.gameObject.SetActive(false);
        }
    }
    public void OpenAllBtn()
    {
        if (m_BtnParent != null)
        {
            m_BtnParent.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 生成椎体
    /// </summary>
    private void ShengChengYuanZhui()
    {
        Debuger.Log("生成椎体");
        CtrlZuoBiaoShow(false);
        GuiWeiCtrl(m_ObjTransform[0]);
        // The button group stays hidden here, and within this class only OpenAllBtn shows it
        // again.
        CloseAllBtn();
        CloseAllModel();
        gameObject.GetComponent<Animator>().Play("YuanZhui");
        foreach (GameObject obj in m_YuanZhui)
        {
            obj.gameObject.SetActive(false);
        }
        // Delays count from the button press: at 5.5 seconds the pairs m_YuanZhui[0]/[1] and
        // [2]/[3] start revealing, and at 13 seconds the second pair is hidden again. m_YuanZhui
        // needs at least four entries.
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(5.5f,delegate()
        {
            StartCoroutine(m_ShengZhang.GuaBianShow(m_YuanZhui[0], m_YuanZhui[1], 0.05f, true));
            StartCoroutine(m_ShengZhang001.GuaBianShow(m_YuanZhui[2], m_YuanZhui[3], 0.05f, false));
        }));
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(13f, delegate()
        {
            m_YuanZhui[2].gameObject.SetActive(false);
            m_YuanZhui[3].gameObject.SetActive(false);
        }));
    }
    /// <summary>
    /// 生成抛物面
    /// </summary>
    private void ShengChengPaoWuXian()
    {
        Debuger.Log("生成抛物线");
        CtrlZuoBiaoShow(true);
        GuiWeiCtrl(m_ObjTransform[1]);
        CloseAllBtn();
        CloseAllModel();
        gameObject.GetComponent<Animator>().Play("PaoWuXian");
        // Hides the parent of the parabola pieces; the reveal 12 seconds later works on
        // m_PaoWuXian and m_PaoWuXian_001.
        m_PaoWuXian.gameObject.transform.parent.gameObject.SetActive(false);
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(12,delegate()
        {
            StartCoroutine(m_ShengZhang.GuaBianShow(m_PaoWuXian, m_PaoWuXian_001, 0.05f, true));
        }));
    }
    /// <summary>
    /// 融合
    /// </summary>
    private void RongHe()
    {
        Debuger.Log("融合");
        CtrlZuoBiaoShow(true);
        // Scheduled before the reset calls below, but its 16.5 second delay means it runs long
        // after them.
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(16.5f,delegate(){
            StartCoroutine(ShengZhangHelper.Show(m_RongHeQuan,0.05f,true));
        }));
        GuiWeiCtrl(m_ObjTransform[2]);
        CloseAllBtn();
        CloseAllModel();
        gameObject.GetComponent<Animator>().Play("RongHeQuMian");
    }
    private void CloseAllModel()
    {
        foreach (GameObject obj in m_MainObj)
        {
            obj.gameObject.SetActive(false);
        }
        // Rebind resets the Animator to its default bindings so the Play that follows starts from
        // a fresh state.
        gameObject.GetComponent<Animator>().GetComponent<Animator>().Rebind();
    }
    /// <summary>
    /// 归位
    /// </summary>
    /// <param name="n_Obj"></param>
    private void GuiWeiCtrl(GameObject n_Obj)
    {
        // m_BaseObj and the preset must both contain CameraCtr(UPDown) with a Main Camera child,
        // because Transform.Find returns null otherwise and the .gameObject access throws.
        LookObjHelper.SetIndex(n_Obj, n_Obj.gameObject.transform.Find("CameraCtr(UPDown)").gameObject);
        GuiWeiHelper.TransformXianDeng(m_BaseObj, n_Obj);
        GuiWeiHelper.TransformXianDeng(m_BaseObj.transform.Find("CameraCtr(UPDown)").gameObject,
            n_Obj.transform.Find("CameraCtr(UPDown)").gameObject);
        GuiWeiHelper.TransformXianDeng(m_BaseObj.transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").gameObject, n_Obj.transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").gameObject);
    }
    /// <summary>
    /// 显示坐标
    /// </summary>
    /// <param name="m_Base"></param>
    private void CtrlZuoBiaoShow(bool m_Base)
    {
        // Exactly one of the two axis objects is active: true shows m_ZuoBiao and false shows
        // m_ZuoBiao_002, as in the cone sequence.
        m_ZuoBiao.gameObject.SetActive(m_Base);
        m_ZuoBiao_002.gameObject.SetActive(!m_Base);
    }
}
