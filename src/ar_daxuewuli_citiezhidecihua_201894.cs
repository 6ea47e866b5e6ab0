/*
 * Lets the user pan and pinch-zoom a UI image panel, and puts it back with a reset button. Awake
 * records the panel's starting anchored position. Start binds single-finger swipes to
 * FxManager.ImageMove and two-finger pinches to FxManager.ImageScale on that panel. Every gesture
 * first hides the back button and title through SetOthrShow, and the reset button shows them again
 * and restores scale 0.7 and the recorded position. While the animator control reports a press,
 * single-finger panning is switched off, so dragging that control does not also move the image.
 */
using UnityEngine;
using UnityEngine.UI;
using WxlDebug;

public class ar_daxuewuli_citiezhidecihua_201894 : MonoBehaviour
{
    //磁铁质的磁化
    public GameObject imagePanel;
    Vector3 baseImagePosition;
    bool otherIsShow = true;
    public Button reshImageBtn;
    public GameObject backBtn;
    public GameObject title;

    DraSingleFingerLRUD tempFinger;
    DraTwoFingerZoom twoFinger;
    public Scrollbar progress;
    public Dra_AnimatorCtrl_001 aniCtrl;

    private void Awake()
    {
        FxManager.DebuEnter();
        FxManager.ScreenRoation(2);
        Debu.Log("大学物理实验 磁铁质的磁化");
        tempFinger = GetComponent<DraSingleFingerLRUD>();
        twoFinger = GetComponent<DraTwoFingerZoom>();
        // Captured in Awake, before Start binds any gesture, so this is the untouched position
        // that ReshImage restores.
        baseImagePosition = imagePanel.GetComponent<RectTransform>().anchoredPosition3D;
    }
    // Use this for initialization
    void Start()
    {
        ImageMoveOne(tempFinger, imagePanel, 5f);
        ImageMoveTwo(twoFinger, imagePanel, 0.02f);
        reshImageBtn.onClick.AddListener(() =>
        {
            SetOthrShow(true);
            ReshImage(imagePanel, baseImagePosition);
        });

        // Press and release on the animator control toggle only the single-finger handler; pinch
        // zoom stays active throughout.
        aniCtrl.onDown = () =>
        {
            SetImageMoveCanDo(false);
        };
        aniCtrl.onUp = () =>
        {
            SetImageMoveCanDo(true);
        };
    }

    /// <summary>
    /// 上下左右移动
    /// </summary>
    /// <param name="finger"></param>
    void ImageMoveOne(DraSingleFingerLRUD finger, GameObject panel, float moveRange)
    {
        // Swipe directions map to ImageMove codes left 3, right 4, up 1 and down 2, each with the
        // same moveRange (5 from Start).
        finger.left = () =>
        {
            SetOthrShow(false);
            FxManager.ImageMove(panel, 3, moveRange);
        };
        finger.right = () =>
        {
            SetOthrShow(false);
            FxManager.ImageMove(panel, 4, moveRange);
        };
        finger.up = () =>
        {
            SetOthrShow(false);
            FxManager.ImageMove(panel, 1, moveRange);
        };
        finger.down = () =>
        {
            SetOthrShow(false);
            FxManager.ImageMove(panel, 2, moveRange);
        };
    }
    /// <summary>
    /// 放大缩小
    /// </summary>
    /// <param name="finger"></param>
    void ImageMoveTwo(DraTwoFingerZoom finger, GameObject panel, float scale)
    {
        // max passes code 1 and mix passes code 2 to ImageScale, both with the step given by Start
        // (0.02).
        finger.max = () =>
        {
            SetOthrShow(false);
            FxManager.ImageScale(panel, 1, scale);
        };
        finger.mix = () =>
        {
            SetOthrShow(false);
            FxManager.ImageScale(panel, 2, scale);
        };
    }
    /// <summary>
    /// 设置图片是否可以移动
    /// </summary>
    /// <param name="isCan"></param>
    void SetImageMoveCanDo(bool isCan)
    {
        if (tempFinger != null)
        {
            tempFinger.CanDo(isCan);
        }
    }
    /// <summary>
    /// 复原图片
    /// </summary>
    /// <param name="iamge"></param>
    void ReshImage(GameObject iamge, Vector3 basePosition)
    {
        RectTransform rect = iamge.GetComponent<RectTransform>();
        // Reset scale is a fixed 0.7 on all three axes, not a stored value, so the panel's
        // starting scale is not remembered.
        float scaleUtils = 0.7f;
        rect.localScale = new Vector3(scaleUtils, scaleUtils, scaleUtils);
        rect.anchoredPosition3D = basePosition;
    }
    /// <summary>
    /// 设置其他item的显示隐藏
    /// </summary>
    /// <param name="isShow"></param>
    void SetOthrShow(bool isShow)
    {
        // otherIsShow starts true, so the first gesture hides the items, and later gestures in the
        // same run return here without calling SetActive again.
        if (otherIsShow.Equals(isShow))
            return;
        otherIsShow = isShow;
        SetBackBtnShow(isShow);
        SetTitleShow(isShow);

    }
    /// <summary>
    /// 设置返回按钮的显示隐藏
    /// </summary>
    /// <param name="isShow"></param>
    void SetBackBtnShow(bool isShow)
    {
        if (backBtn != null)
        {
            backBtn.SetActive(isShow);
        }
    }
    /// <summary>
    /// 设置标题的显示隐藏
    /// </summary>
    /// <param name="isShow"></param>
    void SetTitleShow(bool isShow)
    {
        if (title != null)
        {
            title.SetActive(isShow);
        }
    }
}
