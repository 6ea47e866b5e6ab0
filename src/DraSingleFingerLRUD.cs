using System;
using UnityEngine;

/// <summary>
/// 单指滑动：每帧按滑动方向执行 left、right、up、down（手势判断同 WxlHelper.FingerDo）
/// </summary>
public class DraSingleFingerLRUD : MonoBehaviour
{
    public Action left;
    public Action right;
    public Action up;
    public Action down;
    private bool isCanDo = true;

    /// <summary>
    /// 是否响应滑动
    /// </summary>
    public void CanDo(bool canDo)
    {
        isCanDo = canDo;
    }

    void Update()
    {
        if (isCanDo)
        {
            WxlHelper.FingerDo(left, right, up, down);
        }
    }
}
