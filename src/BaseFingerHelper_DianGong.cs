/*
 * Turns touch and keyboard input into calls on caller-supplied actions. A one-finger drag is
 * classed as left, right, up or down from the mouse axis deltas. A two-finger move is classed as
 * pinch in or out by comparing finger spacing with the previous move. W, S, A, D, Q, E and Z map
 * to the same actions. DoOnce and m_DoOnce let an action run a single time per gesture, because a
 * one-finger touch ending clears the flag.
 */
using UnityEngine;
using System;

public class BaseFingerHelper_DianGong : MonoBehaviour
{
    bool m_CtrlShowDebug;

    /// <summary>
    /// Set by DoOnce after it runs its action, and cleared by Init and by a one-finger touch
    /// ending. Pressing Z calls m_End but does not clear it.
    /// </summary>
    public bool m_DoOnce;

    float x;
    float y;

    /// <summary>
    /// Seeds x and y from the object's yaw and pitch and re-arms DoOnce. FingerDo later overwrites
    /// x and y with axis deltas.
    /// </summary>
    public virtual void Init()
    {
        Vector3 angle = transform.eulerAngles;

        x = angle.y;

        y = angle.x;
        m_DoOnce = false;
    }
    /// <summary>
    /// 只执行一次
    /// </summary>
    /// <param name="m_Do"></param>
    public virtual void DoOnce(Action m_Do)
    {
        if (!m_DoOnce)
        {
            m_Do();
            m_DoOnce = true;
        }
    }

    /// <summary>
    /// Finger positions from the last two-finger move, kept across calls so the next move can be
    /// compared with them.
    /// </summary>
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    public virtual void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    { 
        //按下一根手指
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            //手指移动
            if (touch.phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");// 获得鼠标axis    
                y = Input.GetAxis("Mouse Y");// 获得鼠标axis
                // Equal axis magnitudes, including no movement, make SlideCharge return null. That
                // falls to default and calls no action.
                switch (SlideCharge(x, y))
                {
                    //左移
                    case "left":
                        m_Left();

                        break;
                    //右转
                    case "right":
                        m_Right();

                        break;
                    //上移
                    case "up":
                        m_Up();
                        break;
                    //下移
                    case "down":
                        m_Down();

                        break;
                    default:

                        break;
                }
            }
            else if (touch.phase == TouchPhase.Ended) //手指离开
            {
                // The flag is cleared before m_End runs, so an action passed to DoOnce can fire
                // again on the next gesture.
                m_DoOnce = false;
                m_End();
            }
        }
        //按下两根手指
        if (Input.touchCount > 1)
        {
            // A move by either finger counts. If the spacing is unchanged from the stored pair,
            // isEnlarge returns 0 and neither action is called.
            if ((Input.GetTouch(0).phase == TouchPhase.Moved) || (Input.GetTouch(1).phase == TouchPhase.Moved))
            {
                //获取连个触摸点的位置  
                Vector2 pos1 = Input.GetTouch(0).position;
                Vector2 pos2 = Input.GetTouch(1).position;
                //检测缩放
                if (isEnlarge(oldPosition1, oldPosition2, pos1, pos2) == -1)
                {
                    //说明是向内缩小（距离变小）
                    m_Mix();
                }
                else if (isEnlarge(oldPosition1, oldPosition2, pos1, pos2) == 1)
                {
                    //说明是向外扩张（距离变大）  
                    m_Max();
                }

                oldPosition1 = pos1;
                oldPosition2 = pos2;
            }

        }

        //WASD 控制键盘
        if (Input.GetKey(KeyCode.W))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下W键");

            }

            m_Up();
        }
        else if (Input.GetKey(KeyCode.S))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下S键");
            }

            m_Down();
        }
        else if (Input.GetKey(KeyCode.A))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下A键");
            }

            m_Left();
        }
        else if (Input.GetKey(KeyCode.D))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下D键");
            }

            m_Right();
        }
        else if (Input.GetKey(KeyCode.Q))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下Q键");

            }

            m_Mix();
        }
        else if (Input.GetKey(KeyCode.E))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下E键");
            }

            m_Max();
        }
        else if (Input.GetKey(KeyCode.Z))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下Z键");
            }

            m_End();
        }


    }
    /// <summary>
    /// 判断是否放大缩小  两个手指判断
    /// </summary>
    /// <param name="oP1"></param>
    /// <param name="oP2"></param>
    /// <param name="nP1"></param>
    /// <param name="nP2"></param>
    /// <returns></returns>
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            //放大手势，即两指头间的距离变大  
            return 1;
        }
        else if (leng1 > leng2)
        {
            //缩小手势，即两指头间的距离变小  
            return -1;
        }
        else
        {
            //两指头间的距离没有变化  
            return 0;

        }
    }
    /// <summary>
    /// 左右上下和静止状态
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    string SlideCharge(float x, float y)
    {
        // 通过title来追踪鼠标的移动距离。

        if (Mathf.Abs(x) > Mathf.Abs(y))
        {// 鼠标左右移动距离大于上下移动距离
            if (x < 0)
            {// 向左滑动

                return "left";
            }
            else if (x > 0)
            {// 向右滑动

                return "right";
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {// 鼠标左右移动距离小于上下移动距离
            if (y < 0)
            {// 向下滑动

                return "down";
            }
            else if (y > 0)
            {// 向上滑动
                return "up";
            }
        }
        return null;

    }
}
