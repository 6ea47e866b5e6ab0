/*
 * A scene component that polls touches every frame and raises events. A moving single touch raises
 * one of four direction events, chosen by the stronger pointer axis. A two-finger move raises a
 * grow or shrink event from the change in the fingers' gap. Other code reaches it through Instance
 * and subscribes to the events, and CtrlThisCamera adds one such subscriber that turns this object
 * on left swipes. Start locks physics rotation so collisions do not turn the object.
 */
using UnityEngine;

/// <summary>
/// 输入助手
/// </summary>
public class InputHelper : MonoBehaviour
{
    private static InputHelper _instance;
    //signal fingers variable
    private float x;
    private float y;

    //twin fingers variables
    private Vector2 oldPosition1;
    /// <summary>
    /// Last positions of the two touches, kept between frames as the baseline for the pinch test.
    /// </summary>
    private Vector2 oldPosition2;
    public Transform target;
    public Camera m_MainCamera;

    public delegate void m_FangDa();
    public event m_FangDa M_FangDa;
    public delegate void m_SuoXiao();
    public event m_SuoXiao M_SuoXiao;
    public delegate void m_Up();
    public event m_Up M_Up;
    public delegate void m_Down();
    public event m_Down M_Down;
    public delegate void m_Left();
    public event m_Left M_Left;
    public delegate void m_Right();
    public event m_Right M_Right;

    //创建单列
    public static InputHelper Instance
    {
        get
        {
            if (_instance == null)
            {
                //查看当前场景中是否已经创建了单列
                _instance = FindObjectOfType(typeof(InputHelper)) as InputHelper;
                // An existing component anywhere in the scene is reused. A new object is created
                // to hold one only when none exists.
                if (_instance == null)
                {
                    //创建一个新的服务单列 附加在预设上
                    var instance = new GameObject("_MyClass");
                    _instance = instance.AddComponent<InputHelper>();
                }
            }
            return _instance;
        }
    }

    void Start()
    {
        //calculate the rotatation angle

        Vector3 tempObjAngle = gameObject.transform.eulerAngles;

        x = tempObjAngle.y;
        y = tempObjAngle.x;
        //define the rigidbody freezeRotation
        //只针对有刚体的情况 但是这样使得物体只有xz的位移 并且只能在XZ轴上旋转 
        if (gameObject.GetComponent<Rigidbody>())
        {
            // freezeRotation stops the physics engine from rotating the body, so collisions do not
            // spin it.
            gameObject.GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    void Update()
    {
        /******自转******/
        //signal finger to trigger the transform
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                // A tie between the axes gives null from SlideCharge, which matches no case, so no
                // event fires.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        M_Left();
                        break;
                    case "right":
                        M_Right();
                        break;
                    case "up":
                        M_Up();
                        break;
                    case "down":
                        M_Down();
                        break;
                }
            }

        }

        /****缩放****/
        //twin fingers trigger the shear
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                // -1 (fingers closer) raises M_SuoXiao and 1 (fingers farther) raises M_FangDa.
                // The baselines start at (0,0), so the first pinch frame reports growth.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    M_SuoXiao();
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    M_FangDa();
                }
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
    }
    /******判断方法******/

    //judge the twin fingers action: shrink or enlarge
    //use the math: distance
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //function: oldDistance - newDistance
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        // Comparing squared gaps gives the same order as real distances without a square root.
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        if (leng1 < leng2)
        {
            //enlarge the object
            return 1;
        }
        else if (leng1 > leng2)
        {
            //shrink the object
            return -1;
        }
        else
            return 0;
    }

    //judge the signal finger's finger's action
    string SlideCharge(float x, float y)
    {
        // Example: x = 0.1 and y = -0.4 make the y axis stronger and negative, giving "down".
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
    /// 控制自己的相机
    /// </summary>
    public void CtrlThisCamera()
    {
        // Rotating about the object's own position around world up spins it in place. Each call
        // adds another handler, so two calls turn the object 10 degrees per left-swipe frame.
        M_Left += delegate () { gameObject.transform.RotateAround(gameObject.transform.position, Vector3.up, 5f); };
    }
}
