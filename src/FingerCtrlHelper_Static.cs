/*
 * A component that a subclass can drive each frame to map touches onto callbacks. One moving
 * finger gives a direction, lifting it gives an end callback, and two fingers give grow or shrink
 * from the change in their gap. A one-shot flag lets DoOnce run a start action once per gesture,
 * and both the lift of a single finger and Init clear it so the next gesture can run it again.
 * Every public method is virtual, so a subclass can replace any step.
 */
using UnityEngine;
using System;

/// <summary>
/// Finger控制脚本助手（静态）
/// </summary>
public class FingerCtrlHelper_Static : MonoBehaviour
{
    [HideInInspector]
    public  bool m_DoOnce = false;//只做一次
    //signal fingers variable
    private float x;
    private float y;

    //twin fingers variables
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    //初始化
    public virtual void Init()
    {
        Vector3 tempObjAngle = gameObject.transform.eulerAngles;

        x = tempObjAngle.y;
        y = tempObjAngle.x;
        // Clearing the flag here lets the next DoOnce call run its action.
        m_DoOnce = false;
    }
    /// <summary>
    /// 开启之前做的事
    /// </summary>
    public virtual void DoOnce(Action m_Do)
    {
        if (!m_DoOnce)
        {
            m_Do();
            // The flag is set after the action, so an exception in m_Do leaves it clear and the
            // next call tries again.
            m_DoOnce = true;
        }
    }
    /// <summary>
    /// 单指控制
    /// </summary>
    public virtual void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down,Action m_Max, Action m_Mix, Action m_End)
    {
        /******自转******/
        //signal finger to trigger the transform
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                // The stronger axis picks the direction. A tie gives null, which triggers no
                // callback.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        m_Left();
                        break;
                    case "right":
                        m_Right();
                        break;
                    case "up":
                        m_Up();
                        break;
                    case "down":
                        m_Down();
                        break;
                }
            }else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // A lift ends the gesture. The flag is cleared before m_End runs, so if m_End
                // calls DoOnce, its action runs.
                m_DoOnce = false;
                m_End();
            }

        }

        /****缩放****/
        //twin fingers trigger the shear
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                // Only a moving frame updates the stored positions. -1 calls m_Mix, 1 calls m_Max,
                // and an unchanged gap calls neither.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    m_Mix();
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    m_Max();
                }
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
    }
    /******判断方法******/

    //judge the twin fingers action: shrink or enlarge
    //use the math: distance
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //function: oldDistance - newDistance
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        if (leng1 < leng2)
        {
            //enlarge the object
            return 1;
        }
        else if (leng1 > leng2)
        {
            //shrink the object
            return -1;
        }
        else
            return 0;
    }

    //judge the signal finger's finger's action
    string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x < 0)
            {
                return "left";
            }
            else if (x > 0)
            {
                return "right";
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            if (y < 0)
            {
                return "down";
            }
            else if (y > 0)
            {
                return "up";
            }
        }
        return null;
    }
}
