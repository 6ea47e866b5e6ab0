/*
 * Orbits m_MainCamera around target and zooms it through the shared size value. CamCtr turns mouse
 * drag into a rotation velocity that fades over later calls, and places the camera on a sphere of
 * radius distance. Touch drags, clicks from other scripts and Reset all go through CamCtr.
 * ScaleView applies one sizeTime step per frame of a two-finger pinch and writes size to the field
 * of view every frame. OnDisable saves the current pose, and OnEnable either resets it or restores
 * the saved pose.
 */
using UnityEngine;

#pragma warning disable 0414
#pragma warning disable 168
public class AssDianGongDianZi_CameraCtrGai : MonoBehaviour
{
    public Camera m_MainCamera;

    /// <summary>
    /// Amount size changes per frame while a pinch or scroll is active.
    /// </summary>
    public float sizeTime = 0.03f;
    public float size = 1.5f;
    /// <summary>
    /// size only shrinks while above maxSize and only grows while below minSize, so with these
    /// defaults size moves between 55 and 65.
    /// </summary>
    public float maxSize = 55;
    public float minSize = 65;
    public float normalSize = 60;
    public float movespeed = 1;
    private float x, y;
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    public bool IsTest;
    public bool CanResetDis;
    private Vector3 angles2;
    private Vector3 angles3;
    /// <summary>
    /// Pose saved by OnDisable (or seeded by Awake) and restored by OnEnable when CanResetDis is
    /// set.
    /// </summary>
    private float rotationXAxisDis;
    private float rotationYAxisDis;
    private float ScaleDis;
    public bool CanResetInStart = true;

    public Transform target;
    public float rotationYAxis = 0;
    public float rotationYAxisRetset = 0;
    public float rotationXAxis = 0;
    public float rotationXAxisRetset;
    public float distance = 5.0f;
    public float xSpeed = 5f;
    public float ySpeed = 5f;
    public float yMinLimit = -20f;
    public float yMaxLimit = 20f;
    public float smoothTime = 2f;

    private float velocityX = 0f;
    private float velocityY = 0f;

    /// <summary>
    /// Used twice: as a world-space x offset of the orbit centre and as the viewport x of the
    /// camera rect.
    /// </summary>
    public float xMoveBond;
    public float yMoveBond;
    public float Height = 2f;
    public float WMoveBond = 1f;
    public float HMoveBond = 1f;


    /// <summary>
    /// Seeds the saved pose from the reset angles and the starting size, so an OnEnable that
    /// restores the saved pose before any OnDisable lands on the reset pose.
    /// </summary>
    void Awake()
    {
        angles2 = m_MainCamera.transform.eulerAngles;
        angles3 = m_MainCamera.transform.position;
        rotationXAxisDis = rotationXAxisRetset;
        rotationYAxisDis = rotationYAxisRetset;
        ScaleDis = size;
    }
    void Start()
    {
        ini();
    }
    /// <summary>
    /// Sets orthographicSize, but ScaleView writes fieldOfView each frame, so for a perspective
    /// camera only the field-of-view write shows.
    /// </summary>
    private void ini()
    {

        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    void OnDisable()
    {
        // Captures the pose at disable time so OnEnable can restore it when CanResetDis is set.
        rotationXAxisDis = rotationXAxis;
        rotationYAxisDis = rotationYAxis;
        ScaleDis = size;
    }
    void OnEnable()
    {
        size = normalSize;
        rotationXAxis = rotationXAxisRetset;
        rotationYAxis = rotationYAxisRetset;
        if (CanResetInStart)
        {
            CamCtr();
            print("reset_is_" + gameObject.name);
        }
       // Runs after CamCtr, so the restored angles reach the camera only at the next CamCtr call;
       // size takes effect on the next Update.
       if (CanResetDis)
       {
           rotationXAxis = rotationXAxisDis;
           rotationYAxis = rotationYAxisDis;
           size = ScaleDis;
       }

        
    }
    /// <summary>
    /// Returns to the reset angles and normalSize and applies the angles at once; velocity left
    /// from an earlier drag is still added on this call.
    /// </summary>
    public void Reset()
    {
        size = normalSize;
        rotationXAxis = rotationXAxisRetset;
        rotationYAxis = rotationYAxisRetset;
        CamCtr();
        
    }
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

        // Scroll up widens the view by one sizeTime step per frame; scroll down narrows it.
        if (Input.GetAxis("Mouse ScrollWheel") > 0 && size < minSize)
        {
            size += sizeTime;
        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0 && size > maxSize)
        {
            size -= sizeTime;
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
    /// <summary>
    /// A single-finger drag orbits through CamCtr; two fingers zoom.
    /// </summary>
    void ScaleView()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                CamCtr();
            }

        }



        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                // isEnlarge returns -1 when the fingers moved closer (pinch in), which grows size,
                // and 1 when they spread, which shrinks it.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    if (size < minSize)
                    {
                        size += sizeTime;
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    if (size > maxSize)
                    {
                        size -= sizeTime;
                    }
                }

                // Positions are stored only on two-finger move frames, so the first comparison of
                // a new pinch uses the last positions of the previous one (zero before any pinch).
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;

            }
        }

        // size is written as the field of view every frame, so changes to size from any method
        // appear here.
        if (m_MainCamera != null)
        {
            m_MainCamera.fieldOfView = size;
        }

      
    }
    /// <summary>
    /// Does nothing without a target, and assumes m_MainCamera is assigned.
    /// </summary>
    public void CamCtr()
    {
        if (target)
        {
            if (Input.GetMouseButton(0))
            {

                // Drag adds to the velocity rather than setting it, and horizontal speed scales
                // with distance: xSpeed 5, Mouse X 1, distance 5 gives 5*1*5*0.02 = 0.5 degrees
                // per call.
                velocityX += xSpeed * Input.GetAxis("Mouse X") * distance * 0.02f;
                velocityY += ySpeed * Input.GetAxis("Mouse Y") * 0.02f;
            }
            rotationYAxis += velocityX;
            rotationXAxis -= velocityY;
            // Only the pitch is limited, to yMinLimit..yMaxLimit (default -20..20); yaw grows
            // without bound.
            rotationXAxis = ClampAngle(rotationXAxis, yMinLimit, yMaxLimit);
            Quaternion fromRotation = Quaternion.Euler(rotationXAxis, rotationYAxis, 0);
            Quaternion toRotation = fromRotation;
            Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
            // The camera sits distance units behind target along the rotated forward axis, raised
            // by Height and shifted by xMoveBond.
            Vector3 position = toRotation * negDistance + target.position + new Vector3(xMoveBond, Height, 0);

            m_MainCamera.transform.rotation = toRotation;
            m_MainCamera.transform.position = position;
           m_MainCamera.rect = new Rect(xMoveBond, yMoveBond, WMoveBond,HMoveBond);

            // Decay runs only when CamCtr is called: with deltaTime 0.02 and smoothTime 2 each
            // call keeps 96% of the velocity, so the camera keeps drifting on later calls.
            velocityX = Mathf.Lerp(velocityX, 0, Time.deltaTime * smoothTime);
            velocityY = Mathf.Lerp(velocityY, 0, Time.deltaTime * smoothTime);
        }
    }

    /// <summary>
    /// Wraps by one turn at most, then clamps: 370 becomes 10, and with limits -20..20 stays 10.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F) angle += 360F;
        if (angle > 360F) angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
    /// <summary>
    /// Compares finger spacing before and after: 1 when it grew, -1 when it shrank, 0 when equal.
    /// </summary>
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            //放大手势  
            return 1;
        }
        else if (leng1 > leng2)
        {
            return -1;
        }
        return 0;
    }
    /// <summary>
    /// Maps a swipe vector to its dominant direction; returns null for equal magnitudes, including
    /// a zero vector.
    /// </summary>
    string SlideCharge(float x, float y)
    {
        //传入值为开始点及结束点坐标，计算滑动向量  
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            //水平滑动检测  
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
            //垂直滑动检测  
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
    /// Applies one zoom-in step of sizeTime when size is above maxSize.
    /// </summary>
    public void tets()
    {
        if (size > maxSize)
        {
            size -= sizeTime;
        }
    }
}
