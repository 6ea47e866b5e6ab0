/*
 * Lets the user turn a target model and zoom the camera by touch. A one-finger drag rotates the
 * target in place by a fixed angle per frame. A two-finger pinch steps the camera's field of view
 * one degree per frame within bounds. Inspector switches turn each gesture off through static
 * flags that all instances share. orthographicSize is reset to size on every frame.
 */
using UnityEngine;

//3D模型手指控制   移动，缩放，旋转
//与FingerCtrl3DCamera（相机可以对点控制）区分
public class FingerCtrl3DModel : MonoBehaviour
{

    /// <summary>
    /// Ticking one of these disables that gesture for every instance, because Start copies it into
    /// the matching static flag.
    /// </summary>
    [Header("On为不使用该功能")]
    public bool m_LeftRightNoUse;
    public bool m_UpDownNoUse;
    public bool m_MaxMinNoUse;

    /// <summary>
    /// Shared by all instances. Start only ever sets these to true, so a gesture switched off by
    /// any instance stays off until other code clears the flag.
    /// </summary>
    public static bool m_LeftRightIsNoUse = false;
    public static bool m_UpDownIsNoUse;
    public static bool m_MaxMinIsNoUse ;

    public Transform target;

    public Camera m_MainCamera;

    public float sizeTime = 0.03f;
    /// <summary>
    /// Written to orthographicSize in Start and on every Update, so a runtime change takes effect
    /// on the next frame. Pinching changes fieldOfView instead, which only affects a perspective
    /// camera.
    /// </summary>
    public float size = 1.5f;
    public float maxSize = 1.3f;
    public float minSize = 2;

    /// <summary>
    /// Degrees turned per drag frame. Left and right spin about world up; up and down spin about
    /// world left.
    /// </summary>
    public float m_Left = 2;
    public float m_Right = 2;

    public float m_Up = 2;
    public float m_Down = 2;

    /// <summary>
    /// Field-of-view bounds for pinching. The check runs before the one-degree step, so the value
    /// can end one degree outside the bound: with the defaults it can reach 51 and 24.
    /// </summary>
    public float m_MaxDown = 50;
    public float m_MinDown = 25;

    private float x;
    private float y;

    void Start()
    {
        if (m_LeftRightNoUse)
        {
            m_LeftRightIsNoUse = true;
        }
        if (m_UpDownNoUse)
        {
            m_UpDownIsNoUse = true;
        }
        if (m_MaxMinNoUse)
        {
            m_MaxMinIsNoUse = true;
        }
        Vector3 angle = transform.eulerAngles;

        x = angle.y;

        y = angle.x;

        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }
        // Stops physics from changing this object's rotation.
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
    private Vector2 oldPosition1;

    private Vector2 oldPosition2;

    void Update()
    {

        //按下一根手指
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");// 获得鼠标axis    
                y = Input.GetAxis("Mouse Y");// 获得鼠标axis
                // Both switches test the same SlideCharge result, so one drag frame rotates either
                // horizontally or vertically, never both.
                if (!m_LeftRightIsNoUse)
                {
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            // Rotating around the target's own position spins it in place. The
                            // axes are world axes, so a vertical drag tilts about world left
                            // whatever the current yaw.
                            target.RotateAround(target.position, Vector3.up, -m_Left);
                            break; 

                        case "right":
                            target.RotateAround(target.position, Vector3.up, m_Right);
                            break;
                        default:

                            break;
                    }
                }

                if (!m_UpDownIsNoUse)
                {
                    switch (SlideCharge(x, y))
                    {
                        case "up":
                            target.RotateAround(target.position, Vector3.left, -m_Up);
                            break;

                        case "down":
                            target.RotateAround(target.position, Vector3.left, m_Down);
                            break;
                        default:

                            break;
                    }
                } 
            }
        }
        //按下两根手指
        if (!m_MaxMinIsNoUse)
        {
            if (Input.touchCount > 1)
            {
                if ((Input.GetTouch(0).phase == TouchPhase.Moved) || (Input.GetTouch(1).phase == TouchPhase.Moved))
                {

                    //获取连个触摸点的位置  
                    Vector2 pos1 = Input.GetTouch(0).position;
                    Vector2 pos2 = Input.GetTouch(1).position;
                    //检测缩放
                    if (isEnlarge(oldPosition1, oldPosition2, pos1, pos2) == -1)
                    {
                        //说明是向内缩小（距离变小）
                        if (m_MainCamera != null && m_MainCamera.fieldOfView <= m_MaxDown)
                        {
                            m_MainCamera.fieldOfView++;
                        }
                    }
                    else if (isEnlarge(oldPosition1, oldPosition2, pos1, pos2) == 1)
                    {
                        //说明是向外扩张（距离变大）  
                        if (m_MainCamera != null && m_MainCamera.fieldOfView >= m_MinDown)
                        {
                            m_MainCamera.fieldOfView--;
                        }
                    }

                    oldPosition1 = pos1;
                    oldPosition2 = pos2;
                }
            }
        }
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }

    }

    /// <summary>
    /// 两个手指的距离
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
    /// Equal axis magnitudes, including both zero, return null, which hits the default cases in
    /// Update.
    /// </summary>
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
