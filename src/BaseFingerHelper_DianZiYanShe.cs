/*
 * Base class that turns touch and keyboard input into seven callbacks: left, right, up, down,
 * pinch out, pinch in and release. A subclass calls FingerDo each frame with its actions. A
 * one-finger move picks the stronger of the frame's two input axes. A two-finger move compares the
 * fingers' spacing with the previous frame. The keys W, S, A, D, Q, E and Z stand in for these
 * gestures. The static canTouchBottom decides whether touches over the bottom-left screen strip
 * count.
 */
using UnityEngine;
using System;

public class BaseFingerHelper_DianZiYanShe : MonoBehaviour
{
    private bool m_CtrlShowDebug = false;       //通用控制输出日志
    /// <summary>
    /// DoOnce sets it; Init clears it, and so does lifting a single finger.
    /// </summary>
    public bool m_DoOnce = false;               //控制只可以触发一次的总开关

    /// <summary>
    /// Init fills these from the object's rotation, but FingerDo overwrites them with the frame's
    /// axis values before using them.
    /// </summary>
    private float x = 0f;        //X
    private float y = 0f;        //Y

    /// <summary>
    /// The previous two-finger positions start at the zero vector and change only on frames where a
    /// finger moved.
    /// </summary>
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;

    #region 能否交互界面开关
    /// <summary>
    /// 可以交互UI开关
    /// </summary>
    public static bool canTouchBottom = false;
    #endregion

    #region 初始化Init(),只执行一次
    /// <summary>
    /// 初始化X/Y值
    /// </summary>
    public virtual void Init()
    {
        Vector3 m_Test = this.transform.eulerAngles;
        // Euler y (yaw) goes into x, and euler x (pitch) goes into y.
        this.x = m_Test.y;
        this.y = m_Test.x;

        //初始化控制值
        this.m_DoOnce = false;
    }
    #endregion

    #region 只执行一次的方法DoOnce

    /// <summary>
    /// 只执行一次的方法
    /// </summary>
    public virtual void DoOnce(Action m_Do)
    {
        // Runs m_Do at most once until Init or a lifted finger resets the flag.
        if (!this.m_DoOnce)
        {
            m_Do();
            this.m_DoOnce = true;//判断开关
        }
    }

    #endregion

    #region 滑动逻辑的实现
    /// <summary>
    /// 滑屏移动执行逻辑
    /// </summary>
    public virtual void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        //单个手指触摸屏幕
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                
                //判断是否触摸到界面
                //情况1、判断是否存在bottom界面
                //在没有的情况下，才考虑触摸位置
                if ((canTouchBottom) ||
                    (!canTouchBottom &&
                     !(Input.GetTouch(0).position.y <= 150 && Input.GetTouch(0).position.x <= 1200)))
                {
                    
                    Debug.Log("当前触摸在UI上");

                    // Reads the Input Manager's Mouse X and Mouse Y axes, not the touch delta.
                    x = Input.GetAxis("Mouse X"); //鼠标的X偏移值
                    y = Input.GetAxis("Mouse Y");
                    // SlideCharge returns null when both axes have the same size, for example both
                    // zero; no case matches, so no callback runs.
                    string m_Direction = SlideCharge(x, y);
                    switch (m_Direction)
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
                }
                else
                {
                    Debug.Log("当前没有触摸在UI上");
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Lifting the finger also re-arms DoOnce.
                m_DoOnce = false;
                m_End(); ;//只要松手，开关恢复
            }
        }

        //两个手指触摸屏幕
        if (Input.touchCount > 1)
        {
            if ((Input.GetTouch(0).phase == TouchPhase.Moved) || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                // For example, fingers 100 px apart last frame and 120 px now give 1, which calls
                // m_Max. Because the old positions start at zero, the first moving two-finger
                // frame compares against a distance of 0 and counts as a spread unless the fingers
                // coincide.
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



       #region 计算机模拟手指滑动

        // Only one key acts per frame, checked in the order W, S, A, D, Q, E, Z. This runs
        // alongside touch handling, so a key and a touch can both fire callbacks in the same
        // frame.
        if (Input.GetKey("w"))
        {
            if (m_CtrlShowDebug) Debug.Log("手指控制按下W键");
            m_Up();
        }

        else if (Input.GetKey("s"))
        {
            if (m_CtrlShowDebug) Debug.Log("手指控制按下S键");
            m_Down();
        }

        else if (Input.GetKey("a"))
        {
            if (m_CtrlShowDebug) Debug.Log("手指控制按下A键");
            m_Left();
        }

        else if (Input.GetKey("d"))
        {
            if (m_CtrlShowDebug) Debug.Log("手指控制按下D键");
            m_Right();
        }
        else if (Input.GetKey("q"))
        {
            if (m_CtrlShowDebug) Debug.Log("手指控制按下Q键");
            m_Mix();
        }
        else if (Input.GetKey("e"))
        {
            if (m_CtrlShowDebug) Debug.Log("手指控制按下E键");
            m_Max();
        }

        //松开
        else if (Input.GetKey("z"))
        {
            if (m_CtrlShowDebug) Debug.Log("手指控制按下Z键");
            m_End();
        }
        #endregion
    }

    /// <summary>
    /// 是否变大
    /// </summary>
    /// <param name="oP1"></param>
    /// <param name="oP2"></param>
    /// <param name="nP1"></param>
    /// <param name="nP2"></param>
    /// <returns></returns>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        // Equal distances return 0, and FingerDo then calls neither pinch action.
        if (leng1 < leng2)
        {
            //放大手势  
            return 1;
        }
        else if (leng1 > leng2)
        {
            //缩小手势  
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 滑动判断
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private string SlideCharge(float x, float y)
    {
        // For example, x -0.5 and y 0.2 give "left"; x 0.1 and y -0.3 give "down".
        if (Mathf.Abs(x) > Mathf.Abs(y))//X-->Y
        {
            if (x < 0)
            {
                return "left";
            }
            if (x > 0)
            {
                return "right";
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))//Y-->X
        {
            if (y < 0)
            {
                return "down";
            }
            if (y > 0)
            {
                return "up";
            }
        }

        return null;
    }

    #endregion
}
