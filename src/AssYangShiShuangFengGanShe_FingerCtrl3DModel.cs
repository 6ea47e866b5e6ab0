/*
 * Rotates target with one-finger swipes and zooms m_MainCamera's field of view with a pinch,
 * applying a fixed step in each frame where a touch moves. Left and right swipes turn target about
 * its vertical axis within a range around 50 degrees, up and down swipes turn it about the world
 * left axis, and big and small give the same horizontal steps for buttons. Each gesture can be
 * switched off through static flags that Start copies from the inspector bools, so one instance
 * switching a gesture off affects every instance.
 */
using UnityEngine;
public class AssYangShiShuangFengGanShe_FingerCtrl3DModel : MonoBehaviour {
    /// <summary>
    /// 缩放的速度因数
    /// </summary>
    public float sizeTime = 0.03f;
    public bool m_LeftRightNoUse;
    public bool m_UpDownNoUse;
    public bool m_MaxMinNoUse;
    /// <summary>
    /// 相机观察距离  视角大小
    /// </summary>
    public float size = 1.5f;
    /// <summary>
    /// size is written to orthographicSize every frame but never changed here; zooming goes through
    /// fieldOfView instead.
    /// </summary>
    public float maxSize = 1.3f;
    public float minSize = 2f;
    public float m_Left=2;
    public float m_Right=2;//水平旋转速度
    public float m_Up = 2;
    public float m_Down = 2;
    public float m_MaxDown=50;
    public float m_MinDown=25;
    /// <summary>
    /// These are static and shared by all instances. Start only ever sets them to true, so a
    /// gesture turned off stays off even for instances whose own inspector bool is false.
    /// </summary>
    public static bool m_UpDownIsNoUse;
    public static bool m_MaxMinIsNoUse;
    /// <summary>
    /// 最大角度
    /// </summary>
    public float rotateRange = 40;
    public static bool m_LeftRightIsNoUse = false;
    /// <summary>
    /// 此脚本挂载的对象
    /// </summary>
    public Transform target;
    /// <summary>
    /// 主摄像机对象
    /// </summary>
    public Camera m_MainCamera;
    /// <summary>
    /// 相机的旋转速度
    /// </summary>
    private float x = 0.0f;
    private float y = 0.0f;
    private Vector2 oldPosition1;   //第一个手指按下去的位置  
    private Vector2 oldPosition2;   //第二个手指按下去的位置  
    bool left = false;
    bool right = false;
    // Use this for initialization  一开始就赋值
    void Start () 
    {
        if (m_LeftRightNoUse) {
            m_LeftRightIsNoUse = true;
        }
        if (m_UpDownNoUse) {
            m_UpDownIsNoUse = true;
        }
        if (m_MaxMinNoUse) {
            m_MaxMinIsNoUse = true;
        }
        Vector3 angles = this.transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        //相机的大小
        if(m_MainCamera!=null)
        {
            m_MainCamera.orthographicSize = size;
        }
        if (GetComponent<Rigidbody>()) {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
    // Update is called once per frame
    void Update () 
    {
        #region 手指的移动操作
        //只是一个手指触摸   平移操作
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                //1拿到坐标归一化
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                //水平
                if (!m_LeftRightIsNoUse) {
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            // The bounds 90 and 10 equal 50 + rotateRange and 50 - rotateRange at
                            // the default rotateRange of 40. The left and right flags come from
                            // the previous frame's Update.
                            if (target.transform.rotation.eulerAngles.y < 90 || left)
                            {
                                target.RotateAround(target.position, Vector3.up, m_Right);
                            }
                            break;

                        case "right":
                            if (target.transform.eulerAngles.y > 10 || right)
                            {
                                target.RotateAround(target.position, Vector3.up, -m_Left);
                            }
                            break;
                        default:
                            break;
                    }
                }
                //垂直
                if (!m_UpDownIsNoUse) {
                    // SlideCharge gives one direction per frame, so at most one of the two
                    // switches rotates target in a frame.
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
        //两个手指触摸，放大缩小操作
        //Input.touchCount表示一共有几个手指触摸
        if (!m_MaxMinIsNoUse && Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPosition1 = Input.GetTouch(0).position;   //第0个手指触屏时  
                Vector2 tempPosition2 = Input.GetTouch(1).position;   //第1个手指触屏时  
                // Pinching in widens the view by 1 degree per frame while it is at most m_MaxDown,
                // so it can reach one past it, e.g. 50 becomes 51. Pinching out narrows it while
                // it is at least m_MinDown, down to 24 with the default 25.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    if (m_MainCamera != null && m_MainCamera.fieldOfView <= m_MaxDown)
                    {
                        m_MainCamera.fieldOfView++;
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    if (m_MainCamera != null && m_MainCamera.fieldOfView >= m_MinDown)
                    {
                        m_MainCamera.fieldOfView--;
                    }
                }
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
        #endregion
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }
        // |y - 50 + rotateRange| < 5 means y is within 5 of 50 - rotateRange. With rotateRange 40,
        // left is true for y between 5 and 15, and right for y between 85 and 95.
        if (Mathf.Abs(target.transform.eulerAngles.y - 50 + rotateRange) < 5)
        {
            left = true;
        }
        else
        {
            left = false;
        }
        if (Mathf.Abs(target.transform.eulerAngles.y - 50 - rotateRange) < 5)
        {
            right = true;
        }
        else
        {
            right = false;
        }
    }
    /**
    * 判断双手指操作是放大还是缩小
    * return 1为放大，-1为缩小
    */
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x)
                + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        // Returns 1 when the spacing between the two fingers grew since the stored positions, -1
        // when it shrank and 0 when it is equal. Update calls it twice, once per branch.
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x)
                + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            //放大手势  
            return 1;
        }
        if (leng1 > leng2)
        {
            //缩小手势  
            return -1;
        }
        return 0;
    }
    /**
	     * 根据触点的坐标值来判断是那个方向滑动的
	     */
    /// <param name="x">鼠标的值p乘以time</param>
    /// <param name="y"></param>
    /// <returns></returns>
    private string SlideCharge(float x, float y)
    {
        // Ties between |x| and |y|, including no movement, return null, which matches no case.
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            //水平滑动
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
            //垂直滑动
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

    public void big()
    {
        // Turns by -m_Left while y is above 50 - rotateRange (10 by default) or the right flag is
        // set.
        if (target.transform.eulerAngles.y > 50 - rotateRange || right)
        {
            target.RotateAround(target.position, Vector3.up, -m_Left);
        }
    }
    public void small()
    {
        // Turns by +m_Right while y is below 50 + rotateRange (90 by default) or the left flag is
        // set.
        if (target.transform.rotation.eulerAngles.y < 50 + rotateRange || left)
        {
            target.RotateAround(target.position, Vector3.up, m_Right);
        }
    }
}
