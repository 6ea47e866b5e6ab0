/*
 * Static UI effect helpers, each acting on the objects it is given. Button bounces and panel
 * slides use DOTween; alpha highlighting and position and scale steps are set directly; typed-out
 * text runs as a coroutine on the Text itself. Text layout, the log and screen rotation are passed
 * on to WxlHelper and DraUtil.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 界面效果：按钮点击、按钮高亮、面板滑入滑出、文字排版和逐字显示、图片移动缩放、屏幕方向
/// </summary>
public static class FxManager
{
    /// <summary>
    /// 按钮点击：缩到 scale 倍，再在 time 秒内弹回原大小
    /// </summary>
    public static void BtnClick(GameObject btn, float scale = 0.8f, float time = 0.3f)
    {
        // The scale is set outright before the tween, so the bounce always ends at scale 1, even
        // for a button that rested at another scale.
        btn.transform.localScale = Vector3.one * scale;
        btn.transform.DOScale(Vector3.one, time);
    }

    /// <summary>
    /// 按钮组中选中的不透明，其余透明度为 alpha
    /// </summary>
    public static void ShowBtnColor(GameObject selected, Image[] allImage, float alpha)
    {
        foreach (Image image in allImage)
        {
            Color color = image.color;
            // Images are matched by GameObject, so selected must be the image's own object. With
            // an alpha of 0.5, every other image shows at half opacity.
            color.a = image.gameObject == selected ? 1f : alpha;
            image.color = color;
        }
    }

    /// <summary>
    /// 直接子物体上的 Image
    /// </summary>
    public static Image[] GetAllImageFromParent(GameObject parent)
    {
        System.Collections.Generic.List<Image> allImage = new System.Collections.Generic.List<Image>();
        foreach (Transform child in parent.transform)
        {
            if (child.GetComponent<Image>() != null)
            {
                allImage.Add(child.GetComponent<Image>());
            }
        }
        return allImage.ToArray();
    }

    /// <summary>
    /// 面板滑入（isShow）或滑出后隐藏
    /// </summary>
    /// <param name="pos">滑动距离</param>
    /// <param name="direction">0 横向，1 纵向</param>
    /// <param name="time">滑动时间</param>
    public static void ShowPanel(GameObject panel, float pos = 1000f, int direction = 0, bool isShow = true, float time = 0.5f)
    {
        RectTransform rect = panel.GetComponent<RectTransform>();
        Vector2 basePosition = rect.anchoredPosition;
        Vector2 offset = direction == 0 ? new Vector2(pos, 0) : new Vector2(0, pos);
        float k = isShow ? 1 : 0;
        panel.SetActive(true);
        rect.anchoredPosition = basePosition + offset * k;
        // k scales the offset. A show starts at base plus offset and tweens k from 1 to 0; a hide
        // tweens it from 0 to 1. With pos 1000 and direction 0, a show slides in from x + 1000 to
        // x. The base is read at call time, and after a hide the panel is put back at that base.
        DOTween.To(() => k, m => { k = m; rect.anchoredPosition = basePosition + offset * k; }, isShow ? 0 : 1, time).OnComplete(() =>
        {
            if (!isShow)
            {
                panel.SetActive(false);
                rect.anchoredPosition = basePosition;
            }
        });
    }

    /// <summary>
    /// 文字排版，每行 count 个字
    /// </summary>
    public static string Text(string data, int count)
    {
        return WxlHelper.PaiBanText(data, count);
    }

    /// <summary>
    /// 文字在 time 秒内逐字显示
    /// </summary>
    public static void ShowText(Text text, int time)
    {
        string data = text.text;
        text.text = string.Empty;
        // The coroutine runs on the Text component, so it stops if that object is deactivated or
        // destroyed.
        text.StartCoroutine(ShowTextDo(text, data, time));
    }

    private static IEnumerator ShowTextDo(Text text, string data, float time)
    {
        // Ten characters over 2 s gives 0.2 s per character. An empty string takes no steps and
        // stays empty.
        float interval = data.Length > 0 ? time / data.Length : 0;
        for (int i = 1; i <= data.Length; i++)
        {
            yield return new WaitForSeconds(interval);
            text.text = data.Substring(0, i);
        }
    }

    /// <summary>
    /// 打开日志（persistentDataPath/Debu.txt）
    /// </summary>
    public static void DebuEnter()
    {
        DraUtil.ChackLog();
    }

    /// <summary>
    /// 屏幕方向：1 竖屏，2 横屏
    /// </summary>
    public static void ScreenRoation(int state)
    {
        // Any state other than 1 or 2 does nothing.
        if (state == 1)
        {
            DraUtil.AutoUp();
        }
        else if (state == 2)
        {
            DraUtil.AutoLeft();
        }
    }

    /// <summary>
    /// 图片移动：1 上，2 下，3 左，4 右
    /// </summary>
    public static void ImageMove(GameObject image, int direction, float range)
    {
        RectTransform rect = image.GetComponent<RectTransform>();
        Vector3 position = rect.anchoredPosition3D;
        // Any other direction leaves the position unchanged.
        switch (direction)
        {
            case 1: position.y += range; break;
            case 2: position.y -= range; break;
            case 3: position.x -= range; break;
            case 4: position.x += range; break;
        }
        rect.anchoredPosition3D = position;
    }

    /// <summary>
    /// 图片缩放：1 放大，2 缩小（不小于一步）
    /// </summary>
    public static void ImageScale(GameObject image, int type, float scale)
    {
        float now = image.transform.localScale.x;
        // Only the x scale is read, and the result is written to all three axes. Growing from 1 by
        // 0.2 gives 1.2. Shrinking from 0.3 by 0.2 gives max(0.2, 0.1) = 0.2, so the scale never
        // goes below one step.
        now = type == 1 ? now + scale : Mathf.Max(scale, now - scale);
        image.transform.localScale = new Vector3(now, now, now);
    }
}
