using System;
using UnityEngine;

/// <summary>
/// 双指缩放：两指张开执行 max，捏合执行 mix（手势判断同 WxlHelper.FingerDo）
/// </summary>
public class DraTwoFingerZoom : MonoBehaviour
{
    public Action max;
    public Action mix;
    private bool isUse = true;

    /// <summary>
    /// 是否响应缩放
    /// </summary>
    public void Use(bool use)
    {
        isUse = use;
    }

    void Update()
    {
        if (isUse)
        {
            WxlHelper.FingerDo(null, null, null, null, max, mix);
        }
    }
}
