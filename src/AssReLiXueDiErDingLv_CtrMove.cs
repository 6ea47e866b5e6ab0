/*
 * Lets touch input steer a camera around a model. A one-finger drag either orbits m_MainCamera
 * around RotateObj while turning one and one2 by the same angle, or slides the camera up and down
 * within limits. A two-finger pinch changes size, which is written to the camera's fieldOfView at
 * the end of every Update. SlideCharge gives the drag direction, and isEnlarge gives the pinch
 * direction by comparing the current finger spacing with the spacing saved in oldPosition1 and
 * oldPosition2 on the previous pinch frame. The public rotate, rotate2 and rotate3 methods apply
 * fixed-size steps of the same camera moves.
 */
using UnityEngine;

public class AssReLiXueDiErDingLv_CtrMove : MonoBehaviour {

    public Animator CoreAni;
    public Transform target;									// 物体的transform
    public Camera m_MainCamera;                                 // 主相机
    public float sizeTime = 0.03f;                               // 调整的时间度量
    public float size = 1.5f;                                   // 物体缩放的值
    public float maxSize = 1.3f;
    public float minSize = 2;
    public float m_Left = 5;
    public float m_Right = 5;
    public float m_UpMax = 6;
    public float m_DownMax = 4;
    public float normalSize = 49.1f;

    public GameObject CameraParent;
    public GameObject RotateObj;
    public GameObject one;
    public GameObject one2;

    private float x;											//获取鼠标移动的位置
    private float y;                                    		//获取鼠标移动的位置
    private Vector2 oldPosition1;								//两点的位置
    private Vector2 oldPosition2;                               //两点的位置
    private static System.Collections.Generic.Dictionary<string, int> xb;
    // Use this for initialization
    void Start () {
        CoreAni.enabled = false;
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if(m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }

        if (GetComponent<Rigidbody>())										// 如果自身拥有刚体组件
            GetComponent<Rigidbody>().freezeRotation = true;				// 则刚体的rotation赋值为true
    }

    void OnEnable()
    {
        CoreAni.enabled = false;
        // OnEnable runs before Start on first activation, so Start's orthographicSize uses
        // normalSize and not the Inspector size. With the defaults, size becomes 49.1, which is
        // above minSize 2, so a pinch can only lower it, by 0.03 per frame, until it is no longer
        // above maxSize 1.3.
        size = normalSize;
    }

    // Update is called once per frame
    void Update () {
        if (Input.touchCount == 1)						// 判断目前触发的点
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // Reads this frame's Mouse X and Mouse Y axis deltas; they overwrite the angles
                // stored in Start.
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                // SlideCharge returns null when both deltas have equal magnitude, including both
                // zero; that falls to default and nothing moves.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        // Orbits the camera about the world up axis through RotateObj, and turns
                        // one and one2 about their own up axis by the same m_Left degrees on each
                        // drag frame.
                        m_MainCamera.transform.RotateAround(RotateObj.transform.position, Vector3.up, -1 * m_Left);
                        one.transform.Rotate(Vector3.up, -1 * m_Left);
                        one2.transform.Rotate(Vector3.up, -1 * m_Left);
                        break;
                    case "right":
                        m_MainCamera.transform.RotateAround(RotateObj.transform.position, Vector3.up, 1 * m_Right);
                        one.transform.Rotate(Vector3.up, 1 * m_Right);
                        one2.transform.Rotate(Vector3.up, 1 * m_Right);
                        break;
                    case "up":
                        // An "up" swipe lowers the camera by 0.03 local units per frame, only
                        // while its local y is above m_DownMax. The check comes before the step,
                        // so y can end up to one step below the limit.
                        if (m_MainCamera.transform.localPosition.y > m_DownMax)
                        {
                            m_MainCamera.transform.Translate(new Vector3(0, -0.03f, 0));
                            print(m_MainCamera.transform.localPosition.y);
                        }
                        break;
                    case "down":
                        // A "down" swipe raises the camera, at a tenth of the "up" step, only
                        // while local y is below m_UpMax.
                        if (m_MainCamera.transform.localPosition.y < m_UpMax)
                        {
                            m_MainCamera.transform.Translate(new Vector3(0, 0.003f, 0));
                            print(m_MainCamera.transform.localPosition.y);
                        }
                        break;
                    default: break;

                }
            }
           
           

        }


        //放大缩小
        if (Input.touchCount > 1)						// 判断目前触发的点
        {
            // The pinch runs when either of the first two touches moved this frame.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 p1 = Input.GetTouch(0).position;
                Vector2 p2 = Input.GetTouch(1).position;

                // Fingers closing (-1) raise size toward minSize, and fingers spreading (1) lower
                // it toward maxSize. For example, a spacing of 120 px last frame and 100 px now
                // gives -1, which adds sizeTime while size < minSize.
                if (isEnlarge(oldPosition1, oldPosition2, p1, p2) == -1)       	//当功能规定需要放大时
                {
                    if (size < minSize )
                    {
                        size = size + sizeTime;             	//当前值等于当前值加上时间的度量
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, p1, p2) == 1 && size > maxSize)
                {
                    size = size - sizeTime;             		//当前值等于当前值减去时间的度量
                }

                // Saved points make the next frame compare against this one. They persist between
                // gestures, so a new pinch's first frame compares with where the last pinch ended,
                // or with two zero vectors before any pinch.
                oldPosition1 = p1;                           //赋值为新的点
                oldPosition2 = p2;

            }
        }
       
       
        if (m_MainCamera != null)
        {
            // Written every frame, so size overrides any other change to fieldOfView.
            m_MainCamera.fieldOfView = size;				//这个物体的大小改变为相机的fieldOfView

        }    
	}

    //判断当前是的呢个进行了放大缩小
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //function isEnlarge returns 1 means bigger，-1 means narrow, 0 means the same
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        // Compares plain Euclidean distances of the old and new finger pairs; exact equality
        // returns 0 and leaves size unchanged.
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2) { return 1; }
        else if (leng1 > leng2) { return -1; }
        else { return 0; }
    }


    // 对场景整体进行上下左右滑动时，判断滑动的方向
    private string SlideCharge(float x, float y)
    {
        // The larger magnitude picks the axis and its sign picks the direction; for example, x =
        // -0.4 and y = 0.1 give "left".
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x<0)
            {  
                return "left";
            }
            else
            {
                return "right";
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            if (y <0)
            {                
                return "down";
            }
            else
            {                
                return "up";
            }
        }
        return null;
    }

    public void rotate()
    {
        // Raises the camera 0.1 local units per call while local y is below a fixed 6, independent
        // of m_UpMax.
        if (m_MainCamera.transform.localPosition.y < 6)
        {
            m_MainCamera.transform.Translate(new Vector3(0, 0.1f, 0));
            print(m_MainCamera.transform.localPosition.y);
        }
            
    }

    public void rotate3()
    {
        // Lowers the camera 0.1 per call while local y is above a fixed 4.
        if (m_MainCamera.transform.localPosition.y > 4)
        {
            m_MainCamera.transform.Translate(new Vector3(0, -0.1f, 0));
            print(m_MainCamera.transform.localPosition.y);

        }
    }

    public void rotate2()
    {
        // Orbits the camera a fixed 10 degrees but turns one and one2 by 2 × m_Left, which equals
        // 10 only while m_Left is 5.
        m_MainCamera.transform.RotateAround(RotateObj.transform.position, Vector3.up, -10f);
        one.transform.Rotate(Vector3.up, -2 * m_Left);
        one2.transform.Rotate(Vector3.up, -2 * m_Left);
    }

}
