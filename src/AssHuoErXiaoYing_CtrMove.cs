/*
 * Drives the camera from touch input while enabled. A one-finger horizontal swipe orbits the
 * camera about RotateObj's vertical axis, and a vertical swipe slides it within local heights
 * m_DownMax to m_UpMax. A two-finger pinch changes size, which is written to the camera's field of
 * view every frame. Enabling resets size to normalSize and switches CoreAni off, and the public
 * rotate methods make the same moves in larger fixed steps.
 */
using UnityEngine;

public class AssHuoErXiaoYing_CtrMove : MonoBehaviour {

    public Camera m_MainCamera;//摄像机对象  
    public GameObject CameraParent;
    public GameObject RotateObj;

    public float sizeTime = 0.03f;
    public float size = 1.5f;
    /// <summary>
    /// maxSize is the lower bound and minSize the upper: a spreading pinch lowers size while it is
    /// above maxSize, and a closing pinch raises it while it is below minSize.
    /// </summary>
    public float maxSize = 1.3f;
    public float minSize = 2;

    public float m_Left = 5.0f;     //摄像机左移速度
    public float m_Right = 5.0f;    //摄像机右移速度
    public float m_UpMax = 6.0f;
    public float m_DownMax = 4.0f;

    private float x;
    private float y;

    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    /// <summary>
    /// OnEnable sets size to this value, which is above minSize. So after enabling, only a
    /// spreading pinch changes size at first, lowering it by 0.03 per frame down to about maxSize;
    /// a closing pinch can then raise it only to about minSize.
    /// </summary>
    public float normalSize = 49.1f;
    public Animator CoreAni;
    public Transform target;

    void Start()
    {
        // The core Animator stays off while this control starts or is enabled; the click and main
        // controllers switch it and this control.
        CoreAni.enabled = false;
        Vector3 angle = this.transform.eulerAngles;
        x = angle.y;
        y = angle.x;

        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }

        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
    /// <summary>
    /// Each enable (also after a click turned the control off) starts from the normal field of view.
    /// </summary>
    private void OnEnable()
    {
        CoreAni.enabled = false;
        size = normalSize;
    }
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
                        // Turns by m_Left degrees on every frame the finger moves, not per second.
                        m_MainCamera.transform.RotateAround(RotateObj.transform.position, Vector3.up, -1 * m_Left);
                        break;
                    case "right":
                        m_MainCamera.transform.RotateAround(RotateObj.transform.position, Vector3.up, 1 * m_Right);
                        break;
                    case "up":
                        // An upward swipe lowers the camera by 0.01 and a downward swipe raises it
                        // by 0.001 per frame, in the camera's own axes. The bound is checked
                        // before each step, so one step can pass it.
                        if (m_MainCamera.transform.localPosition.y > m_DownMax)
                        {
                            m_MainCamera.transform.Translate(new Vector3(0, -0.01f, 0));
                            print(m_MainCamera.transform.localPosition.y);
                        }
                        break;
                    case "down":
                        if (m_MainCamera.transform.localPosition.y < m_UpMax)
                        {
                            m_MainCamera.transform.Translate(new Vector3(0, 0.001f, 0));
                            print(m_MainCamera.transform.localPosition.y);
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
                //curVec1, curVec2 分别为前后两帧的十指触摸位置  

                Vector2 curVec1 = Input.GetTouch(0).position;
                Vector2 curVec2 = Input.GetTouch(1).position;


                if (isEnlarge(oldPosition1, oldPosition2, curVec1, curVec2) == -1)
                {
                    if (size < minSize) //如果摄像机可视角度小于2.0 则无限放大可视角度   
                    {
                        size += sizeTime;
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, curVec1, curVec2) == 1)
                {
                    if (size > maxSize)
                    {
                        size -= sizeTime;
                    }
                }
                oldPosition1 = curVec1;
                oldPosition2 = curVec2;

            }
        }
        // Start wrote size to orthographicSize, but from here on size drives the field of view.
        if (m_MainCamera != null)
            m_MainCamera.fieldOfView = size;

    }
    /// <summary>
    /// Same spacing comparison as in the dial control: 1 on spread, -1 on close, 0 on equal
    /// spacing.
    /// </summary>
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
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
            return 0;
        }
    }
    string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x < 0)
                return "left";
            if (x > 0)
                return "right";
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            if (y < 0)
                return "down";
            if (y > 0)
                return "up";
        }
        return null;
    }
    /// <summary>
    /// Button steps of 0.1 with limits 6 and 4 written as constants, so changing m_UpMax or
    /// m_DownMax does not move these limits.
    /// </summary>
    public void rotate()
    {
        if (m_MainCamera.transform.localPosition.y < 6)
        {
            m_MainCamera.transform.Translate(new Vector3(0, 0.1f, 0));
            print(m_MainCamera.transform.localPosition.y);
        }
    }
    public void rotate3()
    {
        if (m_MainCamera.transform.localPosition.y > 4)
        {
            m_MainCamera.transform.Translate(new Vector3(0, -0.1f, 0));
            print(m_MainCamera.transform.localPosition.y);
        }
    }
    /// <summary>
    /// One 10-degree turn to the left about RotateObj per call.
    /// </summary>
    public void rotate2()
    {
        m_MainCamera.transform.RotateAround(RotateObj.transform.position, Vector3.up, -10);
    }
}
