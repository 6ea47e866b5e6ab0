/*
 * Touch controls for one model. A one-finger drag either rotates target in place by 5 degrees a
 * frame or, when canMove is set and Camtg is assigned, moves Camtg by a small fixed step. A
 * two-finger pinch changes size. Every frame, size becomes target's uniform scale when isQiuFa is
 * set, and the main camera's orthographic size otherwise. Awake records the starting size and
 * target's rotation, and OnEnable restores them according to the isQiu3d, is813scale and is813
 * flags, so the model starts from a known pose each time it is re-enabled.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///   <para>屏幕内旋转拖动手势类  用于单个物体.</para>
/// </summary>
public class AssHuaFaJiHe_BallValveGesture : MonoBehaviour
{
    Vector3 pos;
    Quaternion Qua;
    Vector3 scale;
    public Transform target;
    //  可以理解为鼠标x
    private float x;
    // 可以理解为鼠标y
    private float y;
    /// <summary>
    /// The touch positions from the previous pinch frame, which isEnlarge compares with the current
    /// ones. They change only while canBigger is set. As a result, the first frame of a pinch
    /// compares against the last pinch's positions, or zero before any pinch.
    /// </summary>
    Vector2 oldPosition1;
    Vector2 oldPosition2;

    //  模型放大 每次幅度
    public float sizeTime = 0.02f;
    //  模型放大 尺寸
    public float size = 1;
    //模型缩小 缩小的最大
    public float maxSize = 0.8f;
    // 放大的最大
    public float minSize = 1.5f;
    //防止模型缩没了
    public bool canBigger = true;

    //  控制物体左右移动的速度
    public float mleft=1;
    public float mright=1;
    //  控制物体上下移动的速度
    public float mup=1;
    public float mdown=1;

    //控制静止时候是否使用原来重置的值
    public bool canReset;
    //物体能够移动
    public bool canMove;
    public GameObject Camtg;
    //控制移动方向
    public bool moveDirection;

    /// <summary>
    /// Chooses what size drives: target's scale when true, Camera.main.orthographicSize when false.
    /// It also reverses the pinch direction, so spreading the fingers makes the model look bigger
    /// in both modes.
    /// </summary>
    public bool isQiuFa = false;

    public bool is813 = false;

    public bool is813scale = false;

    /// <summary>
    /// target's rotation captured in Awake; OnEnable restores it for isQiu3d or is813.
    /// </summary>
    Quaternion qua8;
    /// <summary>
    /// size as set in the Inspector, captured before any pinch changes it. The isQiu3d branch of
    /// OnEnable restores it.
    /// </summary>
    float sizabackup;

    public bool isQiu3d = true;

    private Quaternion qiufaQua;

    static Dictionary<string, int> ug;

    void Awake()
    {
        sizabackup = size;
        if (target)
        {
            qua8 = target.transform.rotation;
        }
    }

    void OnEnable()
    {
        if (canReset)
        {
            // Moves this component's own transform, not target, to a fixed pose.
            transform.position = new Vector3(0.3f, -0.3f, -4);
            transform.rotation = Quaternion.Euler(16, 225, 13);
            transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }

        if (isQiuFa)
        {
            // Only one scale branch runs: isQiu3d restores the Awake values, then is813scale
            // forces 360, and otherwise the scale is 1. is813 restores the rotation on its own,
            // independently of the scale branch.
            if(isQiu3d)
            {
                size = sizabackup;
                target.transform.localScale = new Vector3(size, size, size);
                target.transform.rotation = qua8;
            }
            else if(is813scale)
            {
                target.transform.localScale = new Vector3(360,360,360);
                size = 360;
            }else
            {
                size = 1;
                target.transform.localScale = new Vector3(1, 1, 1);
                print("2d");
            }

            if (is813)
            {
                target.transform.rotation = qua8;
            }

        }
    }

    void Start()
    {
        //取得相机旋转角度
        Vector3 eulerAngles = transform.eulerAngles;
        // Update overwrites both with axis deltas before reading them, so these starting angles
        // never reach a rotation.
        x = eulerAngles.y;
        y = eulerAngles.x;
        if (!isQiuFa)
        {
            // Needs a camera tagged MainCamera; Update writes the same property again every frame.
            Camera.main.orthographicSize = size;
        }

        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                // Each frame with a moving touch applies one fixed step in the dominant direction,
                // whatever the drag length. A null from SlideCharge matches no case, so nothing
                // happens.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                // Translate works in Camtg's local space. The step is 0.01 times
                                // the speed for that direction, and moveDirection flips its sign.
                                Camtg.transform.Translate(new Vector3(-0.01f * mleft, 0, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0.01f * mleft, 0, 0));
                            }
                        }
                        else
                        {
                            // Rotating around target's own position about world up spins it in
                            // place, 5 degrees each frame.
                            target.RotateAround(target.position, Vector3.up, 5 * 1f);
                        }
                        break;
                    case "right":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0.01f * mright, 0, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(-0.01f * mright, 0, 0));
                            }
                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.up, -5 * 1f);
                        }
                        break;
                    case "up":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, 0.01f * mup, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.01f * mup, 0));
                            }
                        }
                        else
                        {
                            // Negative 5 degrees about Vector3.left is a 5-degree turn about world
                            // right.
                            target.RotateAround(target.position, Vector3.left, -5 * 1f);
                        }
                        break;
                    case "down":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.01f * mdown, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0, 0.01f * mdown, 0));
                            }
                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.left, 5 * 1f);
                        }
                        break;
                }
            }
        }
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved
                || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                if (canBigger)
                {
                    Vector2 tempPosition1 = Input.GetTouch(0).position;
                    Vector2 tempPosition2 = Input.GetTouch(1).position;
                    // A result of -1 means the fingers moved closer. For example, if the distance
                    // falls from 210 to 200 pixels with isQiuFa false, size rises by sizeTime
                    // 0.02, but only while it is below minSize. So minSize is the upper bound and
                    // maxSize the lower bound, and one step can overshoot the bound, for example
                    // 1.49 plus 0.02 gives 1.51.
                    if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                    {
                        if (!isQiuFa)
                        {
                            if (size < minSize)
                            {
                                size += sizeTime;
                            }
                        }
                        else
                        {
                            if(size>maxSize)
                            {
                                size -= sizeTime;
                            }
                        }
                         
                    }
                    else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                    {
                        if (!isQiuFa)
                        {
                            if (size > maxSize)
                            {
                                size -= sizeTime;
                            }
                        }
                        else
                        {
                            if(size<minSize)
                            {
                                size += sizeTime;
                            }
                        }
                    }
                    // Kept for comparison on the next pinch frame.
                    oldPosition1 = tempPosition1;
                    oldPosition2 = tempPosition2;
                }
            }
        }

        // Applied every frame, even with no touches, so changes from MoveBttest appear on the next
        // frame.
        if (isQiuFa)
        {
            target.transform.localScale = new Vector3(size, size, size);
        }else
        {
            if (!isQiuFa)
            {
                Camera.main.orthographicSize = size;
            }
        }
    }

    /// <summary>
    /// Steps size by sizeTime with no bound check; the minSize and maxSize limits apply only to
    /// pinches.
    /// </summary>
    public void MoveBttest()
    {
        size += sizeTime;
    }

    public void MoveBttest2()
    {
        size -= sizeTime;
    }

    //比较两个手指是否靠近亦或远离 1表示远离 -1表示靠近 0表示距离不变
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        // Straight-line distance between the two fingers before and after. Exactly equal distances
        // return 0, which leaves size unchanged.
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

    ///<summary>
    ///判断物体的滑动趋势并反馈值
    ///<param name = "x">传入x轴的方向值</param>
    ///<param name = "y">传入y轴的方向值</param>
    ///<returns>返回滑动趋势(left/right/up/down)</returns>
    ///<remarks>滑动趋势判断</remarks>
    ///</summary>
    string SlideCharge(float x, float y)
    {
        // When the magnitudes are equal, including both zero, neither branch returns, and the
        // result is null.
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
