/*
 * A repeating timer driven by its owner. After SetAllTime and SetCanDo(true), each TimeUpdate call
 * adds the frame time. Whenever the total passes m_AllTime it runs the action and restarts from
 * zero; with 2 s, it fires about every 2 s of calls.
 */
using UnityEngine;

public class TimeDoFunction : MonoBehaviour ,IFunction 
{
    private float m_PassTime;
    private float m_AllTime;
    private bool m_CanDo;

    public TimeDoFunction()
    {
    }

    public void TheInit()
    {
        m_PassTime = 0;
        m_AllTime = 0;
        m_CanDo = false;
    }

    public void TheStart()
    {
    }

    public void TheUpdate()
    {
    }

    public void TheEnd()
    {
    }

    public void SetAllTime(float _Time)
    {
        m_AllTime = _Time;
    }

    public void TimeUpdate(System.Action _Do)
    {
        if (m_CanDo)
        {
            m_PassTime += Time.deltaTime;
            // The test is strictly greater, so an interval of 0 fires on every call with a nonzero
            // frame time.
            if (m_PassTime > m_AllTime)
            {
                m_PassTime = 0;
                _Do();
            }
        }
    }

    public void SetCanDo(bool _CanDo)
    {
        m_CanDo = _CanDo;
        if (_CanDo == false)
        {
            // Disabling runs TheInit, which also zeroes the interval, so SetAllTime must be called
            // again before re-enabling.
            TheInit();
        }
    }

}
