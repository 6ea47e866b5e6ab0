/*
 * Turns touch input into view changes. A one-finger drag either orbits target around target2 or
 * slides it along world x near its start position, and a two-finger pinch steps the camera's field
 * of view by one degree per frame. Update classifies drags with SlideCharge and pinches with
 * isEnlarge, and keeps the previous pinch points in fields between frames. Start must run first,
 * because it records the start position that bounds the slide.
 */
using UnityEngine;

public class AssXiDaoTou_CtrlCamera_3DToole : MonoBehaviour
{
    /// <summary>
    /// The target.
    /// </summary>
    public Transform target;

    /// <summary>
    /// The target2.
    /// 环绕目标
    /// </summary>
    public Transform target2;

    /// <summary>
    /// The m_ main camera.
    /// 视角摄像机
    /// </summary>
    public Camera m_MainCamera;
    //记录x，y坐标
    private float x;
    private float y;
    //存储镜头目标初始偏移量
    Vector3 targettf;
    //记录双指触碰屏幕的前坐标
    Vector2 oldPosition1;
    Vector2 oldPosition2;
    //调节镜头上下限
    public float height;
    //调节移动的速度
    public float moveradio;
    public float sizeTime = 0.03f;
    //输入变化
    public float size = (3f / 2f);
    //最大输入变化
    public float maxSize = 1.3f;
    //最小输入变化
    public float minSize = 2f;
    //物体旋转度数
    public float m_Left = 2;
    //物体旋转度数
    public float m_Right = 2;
    //物体旋转度数
    public float m_Up = 2;
    //物体旋转度数
    public float m_Down = 2;
    //相机可视角度大小上限
    public float m_MaxDown = 50;
    //相机可视角度大小下限
    public float m_MinDown = 25;
    //记录角度转换值
    Vector3 angles;
    private void Start()
    {
        // The slide band is start x ± height, measured from this captured position.
        targettf = target.transform.position;
        angles = target.transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        //获取正交投影摄像机的输入
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
    private void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // These axes give this frame's movement delta. SlideCharge returns null when
                // neither axis dominates, and null matches no case.
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                switch (SlideCharge(x, y))
                {
                    case "left":
                        // Each moved frame turns the target by a fixed step about world up through
                        // target2, whatever the drag length: +m_Left for a leftward drag and
                        // -m_Right for a rightward one.
                        target.RotateAround(target2.position, Vector3.up, m_Left);
                        break;
                    case "right":
                        target.RotateAround(target2.position, Vector3.up, -m_Right);
                        break;
                    case "up":
                        // Moves along world x, the axis the limit tests.
                        if (target.transform.position.x < targettf.x + height)
                        {
                            target.Translate(new Vector3(0.03f * moveradio, 0), Space.World);
                        }
                        break;
                    case "down":
                        // The bound is tested before stepping, so x can pass start x - height by
                        // up to 0.03 * moveradio; the up case mirrors this.
                        if (target.transform.position.x > targettf.x - height)
                        {
                            target.Translate(new Vector3(-0.03f * moveradio, 0), Space.World);
                        }
                        break;
                }
            }
        }
        else if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                //计算老的两点距离，并存储，得到两个触摸点的位置
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                //得到相对上一帧该变量 进行判断
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    // The limit is checked before adding, so the field of view can reach m_MaxDown
                    // + 1; the lower branch likewise can reach m_MinDown - 1.
                    if (m_MainCamera != null && m_MainCamera.fieldOfView <= m_MaxDown)
                        m_MainCamera.fieldOfView = m_MainCamera.fieldOfView + 1;
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    if (m_MainCamera != null && m_MainCamera.fieldOfView >= m_MinDown)
                        m_MainCamera.fieldOfView = m_MainCamera.fieldOfView - 1;
                }

                //记录之前上一帧的数据
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
        //正交投影镜头输入的实时变化
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }
    }
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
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
            //不做改变
            return 0;
        }
    }
    //物体旋转方向判断
    private string SlideCharge(float x, float y)
    {
        // The axis with the larger magnitude decides, and ties or zero deltas return null.
        // Example: x = -0.5, y = 0.2 gives "left".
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
    /// <summary>
    /// Widens the view by one degree with no check against m_MaxDown.
    /// </summary>
    public void targetPosClear()
    {
        //镜头视野大小
        m_MainCamera.fieldOfView++;
    }

}
