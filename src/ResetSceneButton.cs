/*
 * Exits back to ARScanInitScene: each exit sets a send state (2 for the course and video exits, 1
 * for the AR scan exit) and calls one ARScanInitScene helper before the scene loads. ChangePatth
 * picks between two exit actions by the scene state.
 */
using System;
using UnityEngine;
using WXLLibs;

/// <summary>
/// 退出课程或AR：回到ARScanInitScene，由它把退出信息发给APP
/// </summary>
public class ResetSceneButton : MonoBehaviour
{
    /// <summary>
    /// 课程退出：发送扫描到的图片名字（没有就发送OutUnity）
    /// </summary>
    public static void Close()
    {
        ARScanInitScene.OutShowText();
        ARScanInitScene.SetSendState(2);
        ResetScene.LoadLevel("ARScanInitScene", true);
    }

    /// <summary>
    /// AR扫描界面退出：发送OutUnity
    /// </summary>
    public static void ArMainClose()
    {
        ARScanInitScene.OutShowText();
        ARScanInitScene.SetSendState(1);
        ResetScene.LoadLevel("ARScanInitScene", true);
    }

    /// <summary>
    /// 只加载资源的模式走第二条路，其他走第一条
    /// </summary>
    public static void ChangePatth(Action n_ARScan, Action n_OnlyLoadAR)
    {
        // Only OnlyLoadARScene takes the second action; every other state takes the first.
        if (EnumDefine.GetSceneState() == EnumDefine.SceneState.OnlyLoadARScene)
        {
            n_OnlyLoadAR();
        }
        else
        {
            n_ARScan();
        }
    }

    /// <summary>
    /// 只加载资源的模式退出：发送OutUnity
    /// </summary>
    public static void CloseOnlyAss()
    {
        // Same result as ArMainClose, with send state 1.
        ArMainClose();
    }

    /// <summary>
    /// 扫描到视频：回到APP播放，发送图片名字，不显示“正在退出”
    /// </summary>
    public static void CloseToMoveNoSendOut()
    {
        Debuger.Log("扫描到视频，交给APP播放：" + TheGlobalDataManager.PicName);
        ARScanInitScene.Kong();
        ARScanInitScene.SetSendState(2);
        ResetScene.LoadLevel("ARScanInitScene", true);
    }
}
