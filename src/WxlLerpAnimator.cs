/*
 * Named float tweens driven by one lazily created singleton: Init registers a value and reports it
 * at once, PLay sets a target, and Update eases each playing value toward its target, passing
 * every new value to the key's callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 插值动画：每个名字一个数值，PLay 后每帧按速度向目标插值，差值小于误差时到达目标
/// </summary>
public class WxlLerpAnimator : MonoBehaviour
{
    private static WxlLerpAnimator mInstance;

    public static WxlLerpAnimator Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject mManagers = GameObject.Find("_GameInstance");
                if (mManagers == null)
                {
                    mManagers = new GameObject("_GameInstance");
                }
                GameObject obj = GameObject.Find("_WxlLerpAnimator");
                if (obj == null)
                {
                    obj = new GameObject("_WxlLerpAnimator");
                    obj.transform.parent = mManagers.transform;
                }
                mInstance = obj.GetComponent<WxlLerpAnimator>();
                if (mInstance == null)
                {
                    mInstance = obj.AddComponent<WxlLerpAnimator>();
                }
            }
            return mInstance;
        }
    }

    private class LerpValue
    {
        public float value;
        public float target;
        public float speed;
        public float tolerance;
        public bool isPlay;
        public Action<float> toDo;
    }

    private Dictionary<string, LerpValue> mAllValue = new Dictionary<string, LerpValue>();

    /// <summary>
    /// 登记（同名重新登记），数值立刻设为起始值
    /// </summary>
    /// <param name="key">名字</param>
    /// <param name="start">起始值</param>
    /// <param name="speed">插值速度（每秒）</param>
    /// <param name="tolerance">到达目标的误差</param>
    /// <param name="toDo">数值变化时执行</param>
    public void Init(string key, float start, float speed, float tolerance, Action<float> toDo)
    {
        // Replacing the entry drops any play in progress, since the new entry starts with isPlay
        // false.
        mAllValue[key] = new LerpValue { value = start, target = start, speed = speed, tolerance = tolerance, toDo = toDo };
        toDo(start);
    }

    /// <summary>
    /// 向目标值播放
    /// </summary>
    public void PLay(string key, float target)
    {
        if (!mAllValue.ContainsKey(key))
        {
            WxlDebug.Debu.Log("插值动画没有登记：", key);
            return;
        }
        // Calling PLay again while a value is playing only retargets it from its current value.
        mAllValue[key].target = target;
        mAllValue[key].isPlay = true;
    }

    void Update()
    {
        // Looping over a copy lets a callback call Init, which adds or replaces keys, without
        // breaking the loop.
        foreach (LerpValue m in new List<LerpValue>(mAllValue.Values))
        {
            if (!m.isPlay)
            {
                continue;
            }
            // Each frame moves a fraction deltaTime*speed of the remaining gap, clamped to 1. From
            // 0 to 10 at speed 5 with 0.02 s frames, t is 0.1, giving 1, then 1.9, easing out.
            m.value = Mathf.Lerp(m.value, m.target, Time.deltaTime * m.speed);
            if (Mathf.Abs(m.value - m.target) < m.tolerance)
            {
                // Snapping ends the play, and the callback below still gets the exact target once.
                m.value = m.target;
                m.isPlay = false;
            }
            m.toDo(m.value);
        }
    }
}
