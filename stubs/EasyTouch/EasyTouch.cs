// Stand-in for EasyTouch (global classes EasyTouch and Gesture): an EasyTouch component in the scene reads the touches
// each frame; while two fingers turn, On_Twist gets the angle turned since the last frame (positive clockwise on the
// screen), and when they lift, On_TwistEnd gets the whole angle of the twist.
using System.Linq;
using UnityEngine;

public class Gesture
{
    public float twistAngle;
}

public class EasyTouch : MonoBehaviour
{
    public delegate void TwistHandler(Gesture gesture);
    public static event TwistHandler On_Twist;
    public static event TwistHandler On_TwistEnd;
    bool m_HasLast, m_Twisting;
    float m_LastAngle, m_Total;

    void Update()
    {
        var touches = Input.touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled).ToArray();
        if (touches.Length < 2)
        {
            m_HasLast = false;
            if (m_Twisting) { m_Twisting = false; On_TwistEnd?.Invoke(new Gesture { twistAngle = m_Total }); }
            return;
        }
        var d = touches[1].position - touches[0].position;
        float angle = Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg;
        if (!m_HasLast) m_Total = 0;
        else
        {
            float twist = -Mathf.DeltaAngle(m_LastAngle, angle);
            if (twist != 0) { m_Twisting = true; m_Total += twist; On_Twist?.Invoke(new Gesture { twistAngle = twist }); }
        }
        m_LastAngle = angle;
        m_HasLast = true;
    }
}
