/*
 * Handles touch gestures for a model in two modes chosen by isQiuFa. A one-finger swipe pans Camtg
 * when canMove is set and Camtg exists; otherwise it rotates target in place. A two-finger pinch
 * changes size. With isQiuFa set, size is the uniform scale of target, and spreading the fingers
 * enlarges the model. Otherwise size is Camera.main.orthographicSize, and spreading the fingers
 * shrinks the view size. OnEnable and OnDisable both reset size to 1.5, and OnDisable also writes
 * it to the camera.
 */
using UnityEngine;


public class AssQiuZuoYuanZhu_BallValveGesture : MonoBehaviour
{


    Vector3 pos;
    Quaternion Qua;
    Vector3 scale;

    public float sizeTime = 0.02f;

    public Transform target;
    float x;
    float y;
    public bool isQiu3d = true;

    public float size = 1f;
    public float maxSize = 0.8f;
    public float minSize = 1.5f;


    Vector2 oldPosition1;
    Vector2 oldPosition2;

    public bool canReset;

    public bool canMove;

    public GameObject Camtg;
    public bool moveDirection;

    public bool canBigger = true;


    /// <summary>
    /// 移动动作幅度，数值越大，移动动作幅度越大
    /// </summary>
    public float mleft = 5;
    /// <summary>
    /// Each of these values is also the rotation in degrees per frame when a swipe rotates instead
    /// of panning. For pans it multiplies 0.003, so 5 gives 0.015 units.
    /// </summary>
    public float mright = 5;
    public float mup = 5;
    public float mdown = 5;

    public bool isQiuFa;//是否为球阀

    float sizabackup;
    Quaternion qiufaQua;
    void Awake()
    {
        sizabackup = size;


    }
    void OnEnable()
    {

        if (canReset)
        {
            // With canReset set, this object goes to a fixed local pose and target is scaled by
            // size, which at this point still holds the value from before this enable.
            transform.localPosition = new Vector3(0.34f, 0.022f, -0.28f);
            transform.localRotation = Quaternion.identity;
            transform.localScale = new Vector3(1f, 1, 1);
            target.transform.localScale = new Vector3(size, size, size);
        }
        else
        {
            // Without canReset, only the world position is reset.
            transform.position = Vector3.zero;
        }





        // Overrides the inspector size on each enable, after target was scaled above. In camera
        // mode size then equals minSize, so a pinch cannot grow it further.
        size = 1.5f;
    }
    void OnDisable()
    {
        print("dis");
        size = 1.5f;
        // Restores the camera to 1.5 on disable, in either mode.
        Camera.main.orthographicSize = size;
        print(size);
    }

    void Start()
    {
        Vector3 angles = this.transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        // In isQiuFa mode the camera is left as it is.
        if (!isQiuFa)
        {
            Camera.main.orthographicSize = size;
        }
        if (this.GetComponent<Rigidbody>())
        {
            this.GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    // Update is called once per frame

    void Update()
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
                        // Unity's bool check on Camtg is false for an unassigned or destroyed
                        // object, and in that case the swipe rotates target instead.
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(-0.003f * mleft, 0, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0.003f * mleft, 0, 0));
                            }
                        }
                        else
                        {
                            // Rotates about world up through target's own position, turning mleft
                            // degrees per frame.
                            target.RotateAround(target.position, Vector3.up, mleft);
                        }
                        break;
                    case "right":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0.003f * mright, 0, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(-0.003f * mright, 0, 0));
                            }
                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.up, -mright);
                        }
                        break;

                    case "up":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, 0.003f * mup, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.003f * mup, 0));
                            }
                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.left, -mup);
                        }
                        break;

                    case "down":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.003f * mdown, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0, 0.003f * mdown, 0));
                            }
                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.left, mdown);
                        }
                        break;
                    default:
                        break;
                }
            }

        }

        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                if (canBigger)
                {
                    Vector2 tempPosition1 = Input.GetTouch(0).position;
                    Vector2 tempPosition2 = Input.GetTouch(1).position;

                    if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                    {
                        // A pinch (-1) grows size toward minSize in camera mode, widening the
                        // view; in isQiuFa mode it shrinks the model toward maxSize. Both read as
                        // zooming out.
                        if (!isQiuFa)
                        {
                            if (size < minSize)
                            {
                                size += sizeTime;
                            }
                        }
                        else
                        {
                            if (size > maxSize)
                            {
                                size -= sizeTime;
                            }
                        }


                    }
                    else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                    {
                        // A spread (1) does the reverse in each mode. For example, in isQiuFa mode
                        // at size 1.49, one step of 0.02 gives 1.51, past minSize 1.5, because the
                        // bound is checked first.
                        if (!isQiuFa)
                        {
                            if (size > maxSize)
                            {
                                size -= sizeTime;
                            }
                        }
                        else
                        {
                            if (size < minSize)
                            {
                                size += sizeTime;
                            }


                        }

                    }

                    // Saved only while canBigger is on; before any pinch both are (0,0).
                    oldPosition1 = tempPosition1;
                    oldPosition2 = tempPosition2;
                }
            }


        }

        // Each frame, size goes to exactly one output: target's scale or the camera.
        if (isQiuFa)
        {
            target.localScale = new Vector3(size, size, size);

        }
        else if (!isQiuFa)
        {
            Camera.main.orthographicSize = size;
        }
    }

    public void MoveBttest()
    {

        // Grows size one step in either mode. In isQiuFa mode the scale is set here at once; in
        // camera mode Update applies it next frame.
        if (size < minSize)
        {
            size += sizeTime;
        }
        if (isQiuFa)
        {
            target.localScale = new Vector3(size, size, size);
        }

    }
    public void MoveBttest2()
    {
        // The same turn as an up swipe with mup 5.
        target.RotateAround(target.position, Vector3.left, -5);
    }




    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)//函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
    {
        // Euclidean finger spacings; for example, an old spacing of 5 and a new one of 10 returns
        // 1 (spread).
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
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
            //无手势
            return 0;
        }
    }

    string SlideCharge(float x, float y)//判断是往哪个方向划动
    {
        // The dominant axis picks the direction; equal magnitudes return null.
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
