/*
 * Turns touch and keyboard input into seven caller-supplied actions: one-finger swipes give left,
 * right, up or down, two-finger pinches give zoom in or out, and lifting the finger gives an end
 * action. FingerDo reads the current Input state, so it works when called once per frame, and it
 * keeps the last two-finger positions between calls. The public enable flags gate only the
 * keyboard paths. DoOnce runs an action once, until a single touch ends or Init clears m_DoOnce
 * again.
 */
using UnityEngine;
using System;

public class TempFingerDoHelper : MonoBehaviour
{
    //X方向
    [HideInInspector]
    public bool m_Left = true;
    [HideInInspector]
    public bool m_Right = true;
    //Y方向
    [HideInInspector]
    public bool m_Up = true;
    [HideInInspector]
    public bool m_Down = true;
    //放大与缩小
    [HideInInspector]
    public bool m_Max = true;
    [HideInInspector]
    public bool m_Mix = true;
    [HideInInspector]
    public bool m_End = true;

    /// <summary>
    /// When true, each keyboard branch logs which key was held.
    /// </summary>
    public bool m_CtrlShowDebug = false;
    public bool m_DoOnce = false;

    private float x;
    private float y;

    //设置位置
    private Vector2 oldPosition1;
    /// <summary>
    /// With oldPosition1, holds the two touch positions from the last frame in which a finger
    /// moved; both start at zero.
    /// </summary>
    private Vector2 oldPosition2;

    /// <summary>
    /// Copies the object's yaw into x and pitch into y, and re-arms DoOnce.
    /// </summary>
    public void Init(GameObject _Obj)
    {
        Vector3 temp = _Obj.transform.eulerAngles;
        x = temp.y;
        y = temp.x;
        m_DoOnce = false;
    }

    //只执行一次
    public void DoOnce(Action m_Do)
    {
        if (!m_DoOnce)
        {
            m_Do();
            m_DoOnce = true;
        }
    }

    public void OpenAll()
    {
        m_Left = true;
        m_Right = true;
        //Y方向
        m_Up = true;
        m_Down = true;
        //放大与缩小
        m_Max = true;
        m_Mix = true;
        m_End = true;
    }

    public void CloseAll()
    {
        m_Left = false;
        m_Right = false;
        //Y方向
        m_Up = false;
        m_Down = false;
        //放大与缩小
        m_Max = false;
        m_Mix = false;
        m_End = false;
    }

    void MyFingerDo()
    {
        FingerDo(
            () =>
            {

            }, () =>
            {

            }, () =>
            {

            }, () =>
            {

            }, () =>
            {

            },
            () =>
            {

            }, () =>
            {

            });
    }

    /// <summary>
    /// The parameters share names with the enable flags and hide them, so the keyboard branches
    /// read the flags through this. and call the actions by bare name. No action is null-checked,
    /// so a null one throws NullReferenceException when its gesture fires.
    /// </summary>
    public void FingerDo(
        Action m_Left, Action m_Right, Action m_Up,
        Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        //单点
        if (Input.touchCount == 1)
        {
            //滑动中
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                //获取鼠标的移动
                x = Input.GetAxis("Mouse X");
                // The swipe direction comes from the Mouse X and Mouse Y axes rather than from the
                // touch's own delta.
                y = Input.GetAxis("Mouse Y");
                // A null direction, from zero or equal axes, matches no case and nothing runs.
                switch (SlideCharge(x, y))//获得滑动方向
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
                m_DoOnce = false;
                m_End();
            }
        }

        //双指
        if (Input.touchCount > 1)
        {
            // Only the first two touches are read; a pinch is checked when either of them moved.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                var p1 = Input.GetTouch(0).position;
                var p2 = Input.GetTouch(1).position;
                //判断双指是否进行缩小
                if (isEnlarge(oldPosition1, oldPosition2, p1, p2) == -1)
                {
                    //进行缩小操作
                    m_Mix();
                }
                //判断双指是否进行放大
                else if (isEnlarge(oldPosition1, oldPosition2, p1, p2) == 1)
                {
                    //进行放大操作
                    m_Max();
                }
                // Stored after every moving frame, so the next frame compares against this frame's
                // spread.
                oldPosition1 = p1;
                oldPosition2 = p2;
            }
        }

        //键盘的控制
        if (Input.GetKey(KeyCode.W))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下W键");
            }
            // Keys are tested in the order W, S, A, D, Q, E, Z and only the first held one counts;
            // GetKey stays true while held, so its action runs every frame.
            if (this.m_Up)
            {
                m_Up();
            }
        }
        else if (Input.GetKey(KeyCode.S))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下S键");
            }
            if (this.m_Down)
            {
                m_Down();
            }
        }
        else if (Input.GetKey(KeyCode.A))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下A键");
            }
            if (this.m_Left)
            {
                m_Left();
            }
        }
        else if (Input.GetKey(KeyCode.D))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下D键");
            }
            if (this.m_Right)
            {
                m_Right();
            }
        }
        else if (Input.GetKey(KeyCode.Q))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下Q键");
            }
            if (this.m_Mix)
            {
                m_Mix();
            }
        }
        else if (Input.GetKey(KeyCode.E))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下E键");
            }
            if (this.m_Max)
            {
                m_Max();
            }
        }
        else if (Input.GetKey(KeyCode.Z))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下Z键");
            }
            if (this.m_End)
            {
                m_End();
            }
        }
    }

    //判断两只手指是否靠近或者放大
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        // Squared distances keep the same order as real distances without a square root; old
        // points 3 apart and new ones 5 apart give 9 < 25, so 1, a spread.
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
            // Equal spread gives 0, and FingerDo then calls neither zoom action.
            return 0;
        }
    }

    //判断滑动方向
    string SlideCharge(float x, float y)
    {
        //*1.当竖直方向和水平方向大小不相同时,哪个相对比较大
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            //*判断是朝左滑动
            if (x < 0)//左滑
            {
                return "left";
            }
            else if (x > 0)//右滑
            {
                return "right";
            }
        }//2.当竖直方向比水平方向大时
        else if (Mathf.Abs(x) < Mathf.Abs(y))//上下滑
        {
            //下滑
            if (y < 0)
            {
                return "down";
            }
            else if (y > 0)//上滑
            {
                return "up";
            }
        }
        // Reached when both axes are zero or have equal magnitude, e.g. x = 0.5 and y = -0.5.
        return null;
    }
}
