/*
 * Click throttle: a lazily created singleton keeps, per key, the earliest Time.time at which that
 * key may run again, and drops calls that come sooner.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 防爆点击：同一个名字在间隔时间内只执行第一次点击
/// </summary>
public class WxlExplosionProofClicks : MonoBehaviour
{
    private static WxlExplosionProofClicks mInstance;

    public static WxlExplosionProofClicks Instance
    {
        get
        {
            // Reuses the _GameInstance and _WxlExplosionProofClicks objects if active ones exist,
            // otherwise creates them, so one component serves every caller.
            if (mInstance == null)
            {
                GameObject mManagers = GameObject.Find("_GameInstance");
                if (mManagers == null)
                {
                    mManagers = new GameObject("_GameInstance");
                }
                GameObject obj = GameObject.Find("_WxlExplosionProofClicks");
                if (obj == null)
                {
                    obj = new GameObject("_WxlExplosionProofClicks");
                    obj.transform.parent = mManagers.transform;
                }
                mInstance = obj.GetComponent<WxlExplosionProofClicks>();
                if (mInstance == null)
                {
                    mInstance = obj.AddComponent<WxlExplosionProofClicks>();
                }
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 每个名字下次可以点击的时间
    /// </summary>
    private Dictionary<string, float> mNextTime = new Dictionary<string, float>();

    /// <summary>
    /// 不分名字的点击共用一个间隔
    /// </summary>
    public void Click(Action toDo, float passTime)
    {
        Click(string.Empty, toDo, passTime);
    }

    public void Click(string key, Action toDo, float passTime)
    {
        // A key's first click always runs. With passTime 0.5 at time 10, a click at 10.3 is
        // dropped and one at 10.5 runs; a dropped click does not push the window back.
        if (mNextTime.ContainsKey(key) && Time.time < mNextTime[key])
        {
            WxlDebug.Debu.Log("点击过快：", key);
            return;
        }
        mNextTime[key] = Time.time + passTime;
        toDo();
    }
}
