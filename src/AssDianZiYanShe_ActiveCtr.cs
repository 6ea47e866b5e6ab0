/*
 * Lets touch input turn a dial and orbit the view while enabled, and shows readings derived from
 * the dial. A one-finger horizontal swipe orbits the camera about obj, a vertical swipe steps
 * degree and i down or up, and a two-finger pinch moves size between maxSize and minSize. Update
 * writes size to the camera's orthographic size and then calls CaculteI, which turns the dial and
 * updates the texts, the particle cone angle and the image fill. OnEnable resets i and degree, so
 * every switch-on starts from the same reading.
 */
using UnityEngine;

public class AssDianZiYanShe_ActiveCtr : MonoBehaviour {

    public Camera m_MainCamera;//摄像机对象  

    public float sizeTime = 0.03f;
    public float size = 1.5f;
    /// <summary>
    /// maxSize is below minSize on purpose: maxSize is the smallest orthographic size (zoomed in) and
    /// minSize the highest, so size stays within about 1.3 to 2.
    /// </summary>
    public float maxSize = 1.3f;
    public float minSize = 2;

    public float m_Left = 5.0f;     //摄像机左移速度
    public float m_Right = 5.0f;    //摄像机右移速度
    public float m_Up = 5.0f;       //摄像机上移速度
    public float m_Down = 5.0f;     //摄像机下移速度

    private float x;
    private float y;

    private Vector2 oldPosition1;
    private Vector2 oldPosition2;

    public GameObject obj;
    public ParticleSystem angleSys;
    
    public ParticleSystem my;
    private ParticleSystem.ShapeModule shape;
    public GameObject caozuopan;
    private float Myangle;
    public TextMesh dianya;
    public TextMesh dianliu;
    /// <summary>
    /// Step counter for the particle cone, kept in (-360, 360) by %; getNum maps it into [0, 360)
    /// before use.
    /// </summary>
    float i;
    public UnityEngine.UI.Image change;
    /// <summary>
    /// Dial value, stepped by 1 per swiping frame and kept in (-110, 110) because C#'s % keeps the
    /// sign; getNum2 maps it into [0, 110) for the readings.
    /// </summary>
    private float degree;
    private float I;

    void Start()
    {
        my.Play();
        angleSys.Play();
        shape = angleSys.shape;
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

    void Update()
    {
        // A single moving finger is read through the mouse axes for that frame, and the larger
        // axis picks the action.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                switch (SlideCharge(x, y))
                {
                    case "left":
                        m_MainCamera.transform.RotateAround(obj.transform.position, new Vector3(0, -1, 0), 40 * Time.deltaTime);
                        break;
                    case "right":
                        m_MainCamera.transform.RotateAround(obj.transform.position, new Vector3(0, 1, 0), 40 * Time.deltaTime);
                        break;
                    case "up":
                        // Lowering only happens while the dial's local z angle is above 1, whereas
                        // the down swipe has no guard and wraps degree from 109 back to 0.
                        if (caozuopan.transform.localRotation.eulerAngles.z>1)
                        {
                            i--;
                            degree--;
                            degree %= 110;
                            i = i % 360;
                        }
                        break;
                    case "down":
                        i++;
                        i = i % 360;
                        degree++;
                        degree %=110;
                        break;
                    default:
                        break;
                }
            }
        }

        if (Input.touchCount > 1)
        {
            // On each frame in which either finger moves, the finger spacing is compared with the
            // spacing stored from the previous pinch frame, and size changes by sizeTime in that
            // direction. For example, spreading the fingers takes size from 1.5 to 1.47. On the
            // first moving frame, the stored positions are zero or left over from an earlier
            // pinch.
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
        if (m_MainCamera != null)
            m_MainCamera.orthographicSize = size;
        CaculteI();

    }
    /// <summary>
    /// Example with degree 50 after OnEnable: getNum2 gives 50 and absD = sqrt(50) ≈ 7.07, which
    /// falls in [6, 7.5). So I = 8.5 - 3 × 1.07 ≈ 5.29, dianliu shows "5.29", dianya shows "50.00"
    /// and fillAmount = sqrt(50/110) ≈ 0.67.
    /// </summary>
    void CaculteI()
    {
        if (caozuopan)
        {
            // The raw degree is used here, so -1 turns the dial to -1 while the texts show the
            // wrapped 109.
            caozuopan.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, degree));
        }
        float absD =Mathf.Sqrt( getNum2(degree));
        if (absD<3)
        {
            I = 4 + 2 * absD;
        }else if  (absD< 4.5)
        {
            I =10 - 4 * (absD -3);
        }else if (absD <6)
        {
            I = 4 + 3 *(absD -4.5f);
        }
        else if (absD < 7.5)
        {
            I = 8.5f - 3 * (absD - 6f);
        }
        else if (absD < 9)
        {
            I = 4 + 2 * (absD - 7.5f);
        }
        else
        {
            I = 7-2 * (absD - 9);
        }
        dianliu.text = I.ToString("f2");

        dianya.text = getNum2(degree).ToString("f2");

        // The cone angle runs from 0 to just under 12; for example, i = -1 maps to 359 and gives
        // about 11.97.
        Myangle = getNum(i)/30;
        shape.angle = Myangle;
        change.fillAmount =Mathf.Sqrt( getNum(degree) / 110);
    }
    void CaculteShapeAngle()
    {
        Myangle = getNum(i) / 10;
    }
    /// <summary>
    /// Returns 1 when the fingers spread, -1 when they close and 0 on equal spacing; the caller
    /// treats 1 as zooming in by lowering size.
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
    /// <summary>
    /// Returns null when both deltas have equal magnitude, including no movement, so the caller's
    /// switch falls to its default case.
    /// </summary>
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
    /// Public steps matching the up and down swipes, but this one lowers without the dial-angle
    /// guard; both need caozuopan set to print its z angle.
    /// </summary>
    public void text()
    {
        i--;
        degree--;
        degree %= 110;
        i = i%360;
        print("z " + caozuopan.transform.localRotation.eulerAngles.z);
    }
    public void text2()
    {
        i++;
        i = i % 360;
        degree++;
        degree %= 110;
        print("z " + caozuopan.transform.localRotation.eulerAngles.z);
    }
    /// <summary>
    /// Wraps any value into [0, 360): a negative value gets 360 added and is checked again, so -370
    /// becomes -10 and then 350.
    /// </summary>
    float getNum(float i)
    {
        if (i < 0)
        {
            i = i + 360;
            i = i % 360;
            return getNum(i);
        }
        else
        {
            i = i % 360;
            return i;
        }
    }
    float getNum2(float i)
    {
        if (i < 0)
        {
            i = i + 110;
            i = i %110;
            return getNum2(i);
        }
        else
        {
            i = i %110;
            return i;
        }
    }
    /// <summary>
    /// Runs on every enable, including the first one before Start.
    /// </summary>
    private void OnEnable()
    {
        print("enable");
        i = 0;
        degree = 50;
    }
}
