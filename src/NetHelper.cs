/*
 * Reports the device's network reachability by running one of three optional callbacks: local
 * network or WiFi, mobile data, or no connection. A null callback is skipped, and each branch logs
 * which case applied.
 */
using WXLLibs;
using UnityEngine;
using System;

public class NetHelper : MonoBehaviour
{
    /// <summary>
    /// 检查网络情况匿名回调
    /// </summary>
    /// <param name="n_Do1">无线网</param>
    /// <param name="n_Do2">4G流量</param>
    /// <param name="n_Do3">断网情况</param>
    public static void CheckNet(Action n_Do1, Action n_Do2, Action n_Do3)
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Debuger.Log("使用wifi");
            if (n_Do1 != null)
                n_Do1();
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Debuger.Log("使用流量");
            if (n_Do2 != null)
                n_Do2();
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debuger.Log("没有网络");
            if (n_Do3 != null)
                n_Do3();
        }
        else
        {
            // No callback runs on this path; only the log entry is written.
            Debuger.Log("网络异常");
        }
    }

}
