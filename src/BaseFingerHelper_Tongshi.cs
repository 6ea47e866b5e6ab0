/*
 * Turns touch and keyboard input into seven caller-supplied actions. FingerDo is meant to be
 * called each frame. It classifies a single moving touch into left/right/up/down from the Mouse
 * X/Y axes, fires the end action when that touch lifts, maps a two-finger pinch to the max or min
 * action, and then checks the WASD/Q/E/Z keys. DoOnce and m_DoOnce let a caller run something once
 * per gesture; the flag is cleared by Init and by a touch ending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseFingerHelper_Tongshi : MonoBehaviour
{
    bool m_CtrlShowDebug = false;

    /// <summary>
    /// x and y are overwritten by FingerDo on each moving-touch frame, so the rotation read here
    /// only matters until then.
    /// </summary>
    public virtual void Init()
    {
        var temp_Angle = this.transform.eulerAngles;
        x = temp_Angle.y;
        y = temp_Angle.x;
        m_DoOnce = false;
    }

    /// <summary>
    /// 由于一个函数可能会反复调用，这个函数只调一次
    /// </summary>
    /// <param name="m_Do"></param>
    public virtual void DoOnce(Action m_Do)
    {
        // The action runs before the flag is set, so if it throws, the flag stays false and the
        // action runs again on the next call.
        if (m_DoOnce == false)
        {
            m_Do();
            m_DoOnce = true;
        }
    }

    public bool m_DoOnce = false;

    public virtual void FingerDo(Action m_Left,
        Action m_Right,
        Action m_Up,
        Action m_Down,
        Action m_Max,
        Action m_Mix,
        Action m_End
        )
    {

        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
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
                    default:
                        break;
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Clearing the flag before m_End lets m_End itself call DoOnce for a fresh run.
                m_DoOnce = false;
                m_End();
            }
        }
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 newPosition1 = Input.GetTouch(0).position;
                Vector2 newPosition2 = Input.GetTouch(1).position;
                // -1 means the fingers moved closer (m_Mix) and 1 that they spread (m_Max); the
                // first pinch frame compares against the positions stored from the last pinch,
                // initially (0,0).
                if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == -1)
                {
                    m_Mix();
                }
                else if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == 1)
                {
                    m_Max();
                }
                oldPosition1 = newPosition1;
                oldPosition2 = newPosition2;
            }
        }

        // Keys are checked even on touch frames, and the else-if chain fires at most one key
        // action per frame, with W taking priority over S, A, D, Q, E and Z.
        if (Input.GetKey(KeyCode.W))
        {
            if (m_CtrlShowDebug)
                Debug.Log("手指控制按下W键");
            m_Up();
        }
        else if (Input.GetKey(KeyCode.S))
        {
            if (m_CtrlShowDebug)
                Debug.Log("手指控制按下S键");
            m_Down();
        }
        else if (Input.GetKey(KeyCode.A))
        {
            if (m_CtrlShowDebug)
                Debug.Log("手指控制按下A键");
            m_Left();
        }
        else if (Input.GetKey(KeyCode.D))
        {
            if (m_CtrlShowDebug)
                Debug.Log("手指控制按下D键");
            m_Right();
        }
        else if (Input.GetKey(KeyCode.Q))
        {
            if (m_CtrlShowDebug)
                Debug.Log("手指控制按下Q键");
            m_Mix();
        }
        else if (Input.GetKey(KeyCode.E))
        {
            if (m_CtrlShowDebug)
                Debug.Log("手指控制按下E键");
            m_Max();
        }
        else if (Input.GetKey(KeyCode.Z))
        {
            if (m_CtrlShowDebug)
                Debug.Log("手指控制按下Z键");
            m_End();
        }

    }

    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));

        if (leng1 < leng2)
        {
            return 1;
        }
        else if (leng1 > leng2)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// E.g. (0.2,-0.5) gives "down"; equal magnitudes return null, which FingerDo's switch ignores.
    /// </summary>
    private string SlideCharge(float x, float y)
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

    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    private static Dictionary<String, int> m_SlideCache;
    private float x;
    private float y;
}
