/*
 * Manages two back buttons on a 2D view, and at start shows the normal Back and hides Back (1).
 * Any change of the Show2D toggle hides both and reveals Back (1) two seconds later. Clicking Back
 * (1) swaps them back, replays the Play animation and hides the 2DBG panel a frame later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 2018.05.18     虚数修改
/// </summary>
public class WxlShuXueRepair : MonoBehaviour
{
    private GameObject backBen;
    private GameObject tempBackBtn;
    private AnimatorPlayBtn ani;
    private GameObject bg2D;
    private Toggle enterBtn;
	void Start ()
    {
        BackBtnInit();
        SetBackBtnShow();
	}
    /// <summary>
    /// 返回按钮初始化
    /// </summary>
    private void BackBtnInit()
    {
        // All five lookups use fixed child paths, so a missing path throws here, before any
        // listener is attached.
        backBen = transform.Find("Back").gameObject;
        tempBackBtn = transform.Find("Back (1)").gameObject;
        ani = transform.Find("2DBG/BG/PlayBtn/Play").GetComponent<AnimatorPlayBtn>();
        bg2D = transform.Find("2DBG").gameObject;
        enterBtn = transform.Find("CeBianLanBG/DataShowParent/Show2D").GetComponent<Toggle>();
        enterBtn.onValueChanged.AddListener(delegate (bool m)
        {
            StartCoroutine(WaitBackBtn());
        });
        tempBackBtn.GetComponentInChildren<Button>().onClick.AddListener(() => {
            SetBackBtnShow();
            MainState();
        });
    }
    private void SetBackBtnShow(bool isShow = true)
    {
        backBen.SetActive(isShow);
        tempBackBtn.SetActive(!isShow);
    }
    /// <summary>
    /// 主界面操作复原
    /// </summary>
    private void MainState()
    {
        ani.RePlay();
        StartCoroutine(WaitDo());
    }
    IEnumerator WaitDo()
    {
        // Deferred one frame so that RePlay on the Play object inside 2DBG runs while that
        // hierarchy is still active.
        yield return null;
        bg2D.SetActive(false);
    }
    IEnumerator WaitBackBtn()
    {
        backBen.SetActive(false);
        tempBackBtn.SetActive(false);
        yield return new WaitForSeconds(2f);
        tempBackBtn.SetActive(true);
    }
}
