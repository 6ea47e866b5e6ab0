/*
 * Main controller for a scene with four mode buttons (m_4KuaiBtn 0–3) and five close buttons
 * (m_CloseBtns 0–4). Start homes the camera through LookObjHelper, caches the Animator, then wires
 * the listeners. Each mode button clears shared helper objects with Common3DBtn, turns the
 * Animator on, plays its own state, and shows its FourModel entry while hiding m_CloseBtn's
 * parent. Close buttons 0–3 play NiuDunHuan_3DBtnShow and hide the models after a second; button 4
 * calls Close. KaiShiTiaoJie locks every handler in ctrs and stops the Animator; Close unlocks
 * them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AssWuLiNew_YangShiShuangFengMainCtr : MonoBehaviour
{
    /// <summary>
    /// Read at indexes 0 to 3, so it needs at least four entries.
    /// </summary>
    public Button[] m_4KuaiBtn;

    /// <summary>
    /// Indexed 0 through 4 by the listeners, so it needs at least five entries; index 4 is shown
    /// only by the first mode button.
    /// </summary>
    public GameObject[] FourModel;

    /// <summary>
    /// Needs at least five entries; index 4 is the only one whose listener calls Close.
    /// </summary>
    public Button[] m_CloseBtns;

    private Animator m_MainAnimaoCtr;

    public GameObject MainCtr;

    public GameObject m_MainCtrlAnimator;

    public GameObject m_CloseBtn;

    public GameObject[] m_2DShow;

    public GameObject[] AllCtrs;

    public GameObject[] yanshiObj;

    /// <summary>
    /// Index 1 is hidden by KaiShiTiaoJie and shown by the first mode button, so at least two
    /// entries are needed.
    /// </summary>
    public GameObject[] yanshiNoObj;

    public GameObject[] matChangeObj;

    public GameObject TiaoWen;

    public GameObject CoverBack;

    public GameObject pmz;

    public GameObject SheXian;

    public GameObject JiGuangBuDong1;

    public GameObject ui3dshow;

    /// <summary>
    /// KaiShiTiaoJie clears CanUse on each and Close sets it again, so their click windows cannot
    /// open during adjustment.
    /// </summary>
    public AssWuLiNew_OnClickRespond[] ctrs;

    public AudioSource bgSounds;
    /// <summary>
    /// 条纹出现
    /// </summary>
    public void TiaoWenChuXian()
    {
        TiaoWen.SetActive(true);
        CoverBack.SetActive(true);
        print("条纹出现");
    }

    void Start()
    {
        CameraGuiWei();
        m_MainAnimaoCtr = GetComponent<Animator>();
        Init4KuaiBtn();
        InitCloseBtns();
    }

    public void CameraGuiWei()
    {
		// Sets the homing target and then homes at once; Close and close buttons 0–3 call this
		// again to restore the view.
		LookObjHelper.SetGuiWei (140, 20, 40);
        LookObjHelper.CameraHoming();
    }

    public void KaiShiTiaoJie()
    {
        print("开始调节");
        JiGuangBuDong1.SetActive(true);
        SheXian.SetActive(true);
        CoverBack.SetActive(true);
        // The Animator is disabled right after Play, so it stops updating; every mode button turns
        // it back on before playing its own state.
        m_MainAnimaoCtr.Play("NiuDunHuan_3DBtnShow");
        m_MainAnimaoCtr.StopPlayback();
        m_MainAnimaoCtr.enabled = false;
        FourModel[0].gameObject.SetActive(true);
        yanshiNoObj[1].gameObject.SetActive(false);
        LookObjHelper.SetCanDo(false);
        for (int i = 0; i < ctrs.Length; i++)
        {
            ctrs[i].CanUse = false;
        }
        // A fixed pose for adjustment; Close moves it back to the local origin with rotation (20,
        // 120, 0).
        m_MainCtrlAnimator.gameObject.transform.localPosition = new Vector3(0.2f, 0.13f, -0.77f);
        m_MainCtrlAnimator.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(156.5f, 6, 10.0f));
    }
    /// <summary>
    /// 通用的关闭控件
    /// </summary>
    public void Close()
    {
        // Stops the Animator first so it cannot override the pose set below.
        m_MainAnimaoCtr.StopPlayback();
        m_MainAnimaoCtr.enabled = false;
        ui3dshow.SetActive(true);
        CloseOrOpenNo(yanshiObj, true);
        CloseOrOpenNo(yanshiNoObj, false);
        m_MainCtrlAnimator.gameObject.transform.localPosition = Vector3.zero;
        m_MainCtrlAnimator.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(20, 120, 0.0f));
        CameraGuiWei();

        for (int i = 0; i < ctrs.Length; i++)
        {
            ctrs[i].CanUse = true;
        }
    }

    private void Init4KuaiBtn()
    {
        if (m_4KuaiBtn != null)
        {
            // 3D演示
            m_4KuaiBtn[0].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                // The Animator is turned on before Rebind and Play because KaiShiTiaoJie or Close
                // may have disabled it; Rebind resets the bound values so the demo starts from its
                // default pose.
                m_MainAnimaoCtr.enabled = true;
                Common3DBtn();
                pmz.transform.localPosition = new Vector3(1.105f, 1.24178f, 0.231f);
                FourModel[0].gameObject.SetActive(false);
                FourModel[4].gameObject.SetActive(true);
                m_MainAnimaoCtr.Rebind();
                m_MainAnimaoCtr.Play("NiuDunHuan_YanShi");
                // This parent stays hidden while a mode is open; each close listener shows it
                // again.
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                ui3dshow.SetActive(false);
                yanshiNoObj[1].SetActive(true);
            });

            // 概念
            m_4KuaiBtn[1].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                SheXian.SetActive(false);
                Common3DBtn();
                ui3dshow.SetActive(false);
                FourModel[0].gameObject.SetActive(false);
                m_MainAnimaoCtr.enabled = true;
                m_MainAnimaoCtr.Play("NiuDunHuan_GaiNian");
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                FourModel[1].SetActive(true);
                LookObjHelper.SetCanDo(false);
            });

            // 分析
            m_4KuaiBtn[2].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                Common3DBtn();
                ui3dshow.SetActive(false);
                FourModel[0].gameObject.SetActive(false);
                m_MainAnimaoCtr.enabled = true;
                m_MainAnimaoCtr.Play("NiuDunHuan_FenXi");
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                FourModel[2].SetActive(true);
                LookObjHelper.SetCanDo(false);
            });
            // 应用
            m_4KuaiBtn[3].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                Common3DBtn();
                ui3dshow.SetActive(false);
                FourModel[0].gameObject.SetActive(false);
                m_MainAnimaoCtr.enabled = true;
                m_MainAnimaoCtr.Play("NiuDunHuan_YingYong");
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                FourModel[3].SetActive(true);
                LookObjHelper.SetCanDo(false);
            });
        }
    }

    private void InitCloseBtns()
    {
        if (m_CloseBtns != null)
        {
            //4块区域
            m_CloseBtns[0].onClick.AddListener(() =>
            {
                Common3DBtn();
                ui3dshow.SetActive(true);
                m_MainAnimaoCtr.Play("NiuDunHuan_3DBtnShow");
                FourModel[0].gameObject.SetActive(false);
                // FourModel[0] is hidden at once and the rest one second later, so the other
                // models stay visible as NiuDunHuan_3DBtnShow begins.
                StartCoroutine(CloseOrOpen(FourModel, false));

                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                LookObjHelper.SetCanDo(true);
                CameraGuiWei();
            });
            //讲述
            m_CloseBtns[1].onClick.AddListener(() =>
            {
                m_MainAnimaoCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                FourModel[1].gameObject.SetActive(false);
                StartCoroutine(CloseOrOpen(FourModel, false));
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                ui3dshow.SetActive(true);

                CameraGuiWei();
                LookObjHelper.SetCanDo(true);
            });

            // 分析的关闭控件
            m_CloseBtns[2].onClick.AddListener(() =>
            {
                m_MainAnimaoCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                FourModel[2].gameObject.SetActive(false);
                StartCoroutine(CloseOrOpen(FourModel, false));
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                ui3dshow.SetActive(true);
                CameraGuiWei();
                LookObjHelper.SetCanDo(true);
            });

            //应用的关闭控件
            m_CloseBtns[3].onClick.AddListener(() =>
            {
                m_MainAnimaoCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                FourModel[3].gameObject.SetActive(false);
                StartCoroutine(CloseOrOpen(FourModel, false));
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                ui3dshow.SetActive(true);
                CameraGuiWei();
                LookObjHelper.SetCanDo(true);
            });

            // 演示的关闭控件
            m_CloseBtns[4].onClick.AddListener(() =>
            {
                // Does not call Common3DBtn; Close handles the reset, including unlocking ctrs and
                // rehoming the camera.
                FourModel[4].gameObject.SetActive(false);

                LookObjHelper.SetCanDo(true);

                Close();
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
            });
        }
    }

    /// <summary>
    /// After a one-second wait it deactivates every entry; each slot must be assigned.
    /// </summary>
    IEnumerator CloseOrOpen(GameObject[] objs, bool bl)
    {
        yield return new WaitForSeconds(1);
        if (objs.Length > 0)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 所有的3D物体开关
    /// </summary>
    /// <param name="objs"></param>
    /// <param name="bl"></param>
    private void CloseOrOpenNo(GameObject[] objs, bool bl)
    {
        if (objs.Length > 0)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].gameObject.SetActive(bl);
            }
        }
    }
    /// <summary>
    /// Every mode button and close buttons 0–3 start with this, clearing the stripes, rays and
    /// every AllCtrs entry before a new state plays.
    /// </summary>
    private void Common3DBtn()
    {
        TiaoWen.SetActive(false);
        SheXian.SetActive(false);
        JiGuangBuDong1.SetActive(false);
        if (AllCtrs != null)
        {
            for (int i = 0; i < AllCtrs.Length; i++)
            {
                AllCtrs[i].SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }

    void Update()
    {
        // Play restarts the clip from the beginning, so these keys replay the background sound
        // even if it is already playing.
        if (Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }
}
