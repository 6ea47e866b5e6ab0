/*
 * Orbits a camera around a target and zooms it by changing its field of view, driven by touch and,
 * in test mode, by mouse. Each frame Update runs the mouse path in Test when IsTest is set, then
 * ScaleView. ScaleView sends single-finger moves to CamCtr, turns two-finger pinches into small
 * steps of size, and writes size to fieldOfView. CamCtr keeps yaw, pitch and drag velocity in
 * fields that persist across frames, and OnEnable resets size and both angles.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AssDianGongDianZi_CameraCtr : MonoBehaviour
{
    public Camera m_MainCamera;
    public float sizeTime = 0.03f;
    public float size = 1.5f;
    /// <summary>
    /// size only falls while above maxSize and only rises while below minSize, so each bound can be
    /// passed by one sizeTime step; with the defaults it moves between about 55 and 65 around
    /// normalSize 60.
    /// </summary>
    public float maxSize = 55;
    public float minSize = 65;

   
    
    public float normalSize = 60f;
    public float movespeed = 1f;
    private float x, y;
    private Vector2 oldPosition1 = new Vector2();
    private Vector2 oldPosition2 = new Vector2();

    
    public bool IsTest = false;
    
   
    public float distance = 5.0f;
    public float xSpeed = 5.0f;
    public float ySpeed = 5.0f;
    public float yMinLimit = -20f;
    public float yMaxLimit = 20f;
    public float smoothTime = 2f;

    public float Height=2;
    private void Awake()
    {
        
    }

    void Start()
    {
        ini();
    }
    private void ini()
    {
        var angles = m_MainCamera.transform.eulerAngles;
        var angles2 = transform.eulerAngles;
        x = angles2.y;
        y = angles2.x;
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
    /// On each enable the zoom returns to normalSize and the orbit returns to yaw 0 and pitch 0,
    /// which the camera shows on the next CamCtr call.
    /// </summary>
    private void OnEnable()
    {
            size = normalSize;
            rotationXAxis = 0;
            rotationYAxis = 0;
            print("size是"+size);
    }

    /// <summary>
    /// Holding the left button orbits, forward scroll steps size up and backward scroll steps it
    /// down, within the same bounds as a pinch.
    /// </summary>
    void Test()
    {
        if (Input.GetMouseButton(0))
        {
            CamCtr();
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    
                }
            }
        }
        //鼠标缩放代码
        if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            if (size < minSize)
            {
                size += sizeTime;
            }
        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            if (size > maxSize)
            {
                size -= sizeTime;
            }
        }
    }

    void Update()
    {
        if (IsTest)
        {
            Test();
        }
        ScaleView();
    }

    void ScaleView()
    {
        // A finger held still leaves the camera where it is, and the velocity decay in CamCtr also
        // pauses until the next move.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                CamCtr();
            }
        }

        //双指操作 
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {

                Vector2 curP1 = Input.GetTouch(0).position;
                Vector2 curP2 = Input.GetTouch(1).position;

                //isEnlarge方法里面处理只有前后点相对不同才执行否则不反应
                int idf = isEnlarge(oldPosition1, oldPosition2, curP1, curP2);

                // Fingers closer than last time give -1 and widen the view, and fingers farther
                // apart give 1 and narrow it. Both stored points start at zero, so the first
                // comparison returns 1 unless the fingers share a position.
                if (idf == -1)
                {
                    if (size < minSize)
                    {
                        size += sizeTime;
                    }


                }
                else if (idf == 1)
                {

                    if (size > maxSize)
                    {
                        size -= sizeTime;
                    }

                }
                oldPosition1 = curP1;
                oldPosition2 = curP2;
            }
        }
        if (m_MainCamera != null)
        {
            m_MainCamera.fieldOfView = size;
        }
    }


   
    #region 旋转摄像头
    /// <summary>
    /// Adds scaled mouse deltas to the velocities while the button is held, turns the angles by the
    /// velocities, clamps pitch, then places the camera distance units behind the raised target
    /// along the new rotation. With defaults a Mouse X of 1 adds 5*1*5*0.02 = 0.5 degrees of yaw
    /// per frame. Nothing moves without a target.
    /// </summary>
    public void CamCtr()
    {
        if (target)
        {
            if (Input.GetMouseButton(0))
            {
                velocityX += xSpeed * Input.GetAxis("Mouse X") * distance * 0.02f;
                velocityY += ySpeed * Input.GetAxis("Mouse Y") * 0.02f;
                
            }
            
			rotationYAxis += velocityX;
            rotationXAxis -= velocityY;
            rotationXAxis = ClampAngle (rotationXAxis, yMinLimit, yMaxLimit);
            var fromRotation = Quaternion.Euler(rotationXAxis, rotationYAxis, 0);
            var toRotation = fromRotation;
            var negDistance = new Vector3(0.0f, 0.0f, -distance);
            var position = toRotation * negDistance + target.position+new Vector3(0,Height,0);
            
            m_MainCamera.transform.rotation = toRotation;
            m_MainCamera.transform.position = position;
            //设置拖拽的速度为lerp动态，实现慢慢停止的效果
            velocityX = Mathf.Lerp(velocityX, 0, Time.deltaTime * smoothTime);
            // Each call keeps 1 - deltaTime*smoothTime of the velocity; at 60 frames per second
            // and smoothTime 2 that is about 97% per frame.
            velocityY = Mathf.Lerp(velocityY, 0, Time.deltaTime * smoothTime);
        }
    }
   
   # endregion
   

  
    public Transform target;

    private float rotationYAxis;
    private float rotationXAxis;
    private float velocityX;
    private float velocityY;
        
    /// <summary>
    /// Wraps the angle by a single 360 step when it lies outside ±360, then clamps it; 370 becomes
    /// 10, and 25 with limits ±20 becomes 20.
    /// </summary>
    public static float ClampAngle (float angle, float min, float max) {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp (angle, min, max);
    }


    
    #region Check if the direction of the slide from up and below and the Charge
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用于计算的四个点的坐标
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));

        //判断两指距离  
        if (leng1 < leng2)
        {
            return 1;
        }
        else if (leng1 > leng2)
        {
            return -1;

        }
        else
            return 0;
    }



    private string SlideCharge(float x, float y)
    {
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
    #endregion

    /// <summary>
    /// One zoom-in step, the same as one outward pinch frame.
    /// </summary>
    public void tets()
    {
        if (size > maxSize)
        {
            size -= sizeTime;
        }
    }

}
