/*
 * Orbits a camera around a target Transform and zooms it. While CanRotate is true, Update runs
 * ScaleView every frame, and runs Test first when IsTest is set. A single moving touch calls
 * CamCtr, which turns mouse-axis motion into decaying angular velocity, clamps the pitch and
 * places the camera on a sphere of radius distance around the target plus an offset. A two-finger
 * pinch nudges size by sizeTime, and size is then written to the camera's fieldOfView. Awake and
 * OnDisable record the orbit angles and size so OnEnable can restore them when CanResetDis is set;
 * otherwise Reset and OnEnable return to the ...Retset angles and normalSize.
 */
using UnityEngine;

public class AssWuLiNew_CameraCtrGai : MonoBehaviour
{
    public Camera m_MainCamera;
    public float sizeTime = 0.5f;//焦距的执行速度
    float x;
    float y;
    Vector2 oldPosition1;
    Vector2 oldPosition2;
    public float size = 40;//大小
    /// <summary>
    /// size only shrinks while above maxSize and only grows while below minSize, so with the
    /// defaults it stays near 35 to 45 but can overshoot by one sizeTime step, e.g. 44.8 grows to
    /// 45.3.
    /// </summary>
    public float maxSize = 35;//最大调进距离
    public float minSize = 45;//最大调出距离
    public float normalSize = 40;//普通距离
    public float movespeed = 1;
    public bool IsTest;
    public bool CanResetInStart = true;//初始化重置三个参数
    public bool CanRotate = true;
    public bool CanResetDis = false;//运动重置三个角度
    Vector3 angles2;
    Vector3 angles3;
    /// <summary>
    /// 运动重置三个角度
    /// </summary>
    float rotationXAxisDis;
    /// <summary>
    /// 运动重置三个角度
    /// </summary>
    float rotationYAxisDis;
    /// <summary>
    /// 运动重置三个角度
    /// </summary>
    float ScaleDis;

    private void Awake()
    {
        angles2 = m_MainCamera.transform.eulerAngles;
        angles3 = m_MainCamera.transform.position;
        // Seeds the remembered pose with the reset angles and the current size, so OnEnable with
        // CanResetDis has values even before the first OnDisable.
        rotationXAxisDis = rotationXAxisRetset;
        rotationYAxisDis = rotationYAxisRetset;
        ScaleDis = size;
    }

    void Start()
    {
        ini();
    }

    void ini()
    {
        // x and y come from this object's own rotation, not the camera's, with the yaw stored in x
        // and the pitch in y.
        var temp_Angle = this.transform.eulerAngles;
        x = temp_Angle.y;
        y = temp_Angle.x;
        if (m_MainCamera != null)
        {
            // Sets orthographicSize once here, whereas ScaleView writes size into fieldOfView
            // every frame it runs.
            m_MainCamera.orthographicSize = size;//赋予相机大小
        }
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }

    private void OnDisable()
    {
        // Saves the current orbit angles and size for a later OnEnable with CanResetDis, and puts
        // both drag speeds back to SpeedBack.
        rotationXAxisDis = rotationXAxis;
        rotationYAxisDis = rotationYAxis;
        ScaleDis = size;
        xSpeed = SpeedBack;
        ySpeed = SpeedBack;
    }

    private void OnEnable()
    {
        // Order matters: the defaults are applied and CamCtr places the camera first, then
        // CanResetDis overwrites the angles and size with the saved ones, which reach the camera
        // only on the next CamCtr call.
        size = normalSize;
        rotationXAxis = rotationXAxisRetset;
        rotationYAxis = rotationYAxisRetset;
        if (CanResetInStart)
        {
            CamCtr();
            print("reset_is_" + this.gameObject.name);
        }
        if (CanResetDis)
        {
            rotationXAxis = rotationXAxisDis;
            rotationYAxis = rotationYAxisDis;
            size = ScaleDis;
        }
    }

    public void Reset()
    {
        size = normalSize;
        rotationXAxis = rotationXAxisRetset;
        rotationYAxis = rotationYAxisRetset;
        CamCtr();
    }


    /// <summary>
    /// Desktop path: calls CamCtr every frame so the inertia keeps decaying and a mouse drag
    /// rotates; scrolling up grows size and scrolling down shrinks it by sizeTime per frame, within
    /// the same bounds as the pinch.
    /// </summary>
    void Test()
    {
        CamCtr();

        if (Input.GetAxis("Mouse ScrollWheel") > 0)//滚轮
        {
            if (size < minSize)
                size += sizeTime;
        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            if (size > maxSize)
                size -= sizeTime;
        }
    }


    public void CtrOpenOrNot(bool mb)//控制鼠标事件
    {
        CanRotate = mb;
    }

    /// <summary>
    /// 控制是否可以旋转
    /// </summary>
    void Update()
    {
            if (CanRotate)
            {
                if (IsTest)
                {
                    Test();
                }

                ScaleView();
            }   
    }

    void ScaleView()
    {
        // With one moving finger, CamCtr still reads the Mouse X/Mouse Y axes while mouse button 0
        // counts as held, and the velocity only decays on frames where CamCtr runs.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                CamCtr();//旋转相机
            }
        }
        if (Input.touchCount > 1)
        {
            // Fingers closing (isEnlarge -1) grow size and fingers spreading (1) shrink it;
            // oldPosition1/2 update only during a pinch, so the first frame of a pinch compares
            // against the last pinch's positions, initially (0,0).
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 newPosition1 = Input.GetTouch(0).position;
                Vector2 newPosition2 = Input.GetTouch(1).position;
                if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == -1)
                {
                    if (size < minSize)
                    {
                        size += sizeTime;
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == 1)
                {
                    if (size > maxSize)
                    {
                        size -= sizeTime;
                    }
                }
                oldPosition1 = newPosition1;
                oldPosition2 = newPosition2;
            }
        }

        if (m_MainCamera != null)
        {
            // Applied every frame ScaleView runs, even when no finger is down.
            m_MainCamera.fieldOfView = size;
        }
    }

    /// <summary>
    /// Does nothing without a target. Example with the defaults xSpeed 5 and distance 5: a Mouse X
    /// of 1 adds 5*1*5*0.02 = 0.5 degrees to velocityX; with deltaTime 0.02 and smoothTime 2 the
    /// Lerp keeps 96% of it per call, giving a glide after release.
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
            // Vertical drag is subtracted from the pitch, which is then held to
            // yMinLimit..yMaxLimit (-20..20 by default).
            rotationXAxis -= velocityY;
            rotationXAxis = ClampAngle(rotationXAxis, yMinLimit, yMaxLimit);

            //设置相机的角度
            Quaternion toRotation = Quaternion.Euler(rotationXAxis, rotationYAxis, 0);
            Quaternion rotation = toRotation;
            negDistance = new Vector3(0.0f, 0.0f, -distance);

            // The camera sits distance units back along the rotated forward axis from the target,
            // then is shifted by xMoveBond on world X and Height upward; xMoveBond is also reused
            // as the viewport x in the rect below.
            Vector3 position = rotation * negDistance + target.position +
                               new Vector3(xMoveBond, Height, 0);
            m_MainCamera.transform.rotation = rotation;
            m_MainCamera.transform.position = position;
            m_MainCamera.rect = new Rect(xMoveBond, yMoveBond, WMoveBond, HMoveBond);
            //设置滑动后物体立即停止
            velocityX = Mathf.Lerp(velocityX, 0, Time.deltaTime * smoothTime);
            velocityY = Mathf.Lerp(velocityY, 0, Time.deltaTime * smoothTime);
        }
    }
    //水平偏移量
    public float xMoveBond;
    //垂直偏移量
    public float yMoveBond;
    public float WMoveBond = 1;
    public float HMoveBond = 1;
    //目标水平缩进量：修改
    private float targetDist;
    //目标注视偏移量：修改
    private Vector3 targetLookAt;

    public Transform target;//目标位置
    public float distance = 5f;//距离
    public float xSpeed = 5f;//速度
    public float ySpeed = 5f;
    public float SpeedBack = 2f;
    public float yMinLimit = -20f;
    public float yMaxLimit = 20f;
    public float rotationYAxis = 0f;
    public float rotationXAxis = 0f;//当前的角度 -14 14
    public float rotationYAxisRetset = 1f;
    public float rotationXAxisRetset = 1f;//当前的角度 -14 14
    public float smoothTime = 2f;
    private float velocityX = 0f;
    private float velocityY = 0f;//速度
    private Vector3 negDistance;
    public float Height = 2f;//目标高度

    /// <summary>
    /// Wraps by only one turn before clamping: 370 becomes 10 and -400 becomes -40, so 370 with
    /// limits -20..20 returns 10.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// Compares the finger spacing before and after: an old spacing of 100 px and a new one of 120
    /// px returns 1, and equal spacing returns 0, which changes nothing.
    /// </summary>
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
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
    /// <summary>
    /// Picks the dominant axis, so (-3,1) gives "left"; equal magnitudes, including (0,0), return
    /// null.
    /// </summary>
    string SlideCharge(float x, float y)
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

    /// <summary>
    /// Applies one shrink step of size, the same as one frame of spreading fingers.
    /// </summary>
    public void tets()
    {
        if (size > maxSize)
        {
            size -= sizeTime;
        }
    }
}
