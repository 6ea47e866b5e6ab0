/*
 * Pans and zooms a camera by touch. A one-finger drag moves m_MainCamera in steps of movespeed
 * inside a box around its world position from Start, and a two-finger pinch changes size, which is
 * applied to fieldOfView every frame. SlideCharge turns the axis deltas into a direction string.
 * isEnlarge compares the finger spacing with the spacing stored in oldPosition1 and oldPosition2
 * on the last pinch frame. The pan limits depend on camertf, so Start must run before Update can
 * use them.
 */
using UnityEngine;

public class AssTongShiDeXiangDuiXing_CameraCtr : MonoBehaviour
{

    public Transform target;									// 物体的transform
    public Camera m_MainCamera;                                 // 主相机

    private float x;											//获取鼠标移动的位置
    private float y;                                    		//获取鼠标移动的位置
    /// <summary>
    /// Camera world position when Start ran; every pan limit is measured from it.
    /// </summary>
    private Vector3 camertf;
    private Vector2 oldPosition1;								//两点的位置
    private Vector2 oldPosition2;
    private static System.Collections.Generic.Dictionary<string, int> xc;

    public float sizeTime = 0.4f;                               // 调整的时间度量
    public float size = 45;                                   // 物体缩放的值
    public float maxSize = 40;
    public float minSize = 50;
    public float movespeed = 1;
    public float wide = 5;
    public float height = 5;
    /// <summary>
    /// Scales vertical pan steps; with movespeed 1 and radio 0.5, an up or down swipe moves 0.5
    /// units per frame.
    /// </summary>
    public float radio = 0.5f;

    // Use this for initialization
    void Start()
    {
        camertf = m_MainCamera.transform.position;
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }

        if (GetComponent<Rigidbody>())										// 如果自身拥有刚体组件
            GetComponent<Rigidbody>().freezeRotation = true;				// 则刚体的rotation赋值为true
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 1)						// 判断目前触发的点
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                // A null from SlideCharge, when both deltas have equal size, reaches default and
                // nothing moves.
                switch (SlideCharge(x, y))
                {
                    // Translate moves along the camera's own axes, while the limits test
                    // world-space x and y.
                    case "left":
                        // "left" moves +x, so it stops at camertf.x + height; "right" at camertf.x - height.
                        if (m_MainCamera.transform.position.x < camertf.x + height)
                            m_MainCamera.transform.Translate(new Vector3(movespeed, 0, 0));
                        break;
                    case "right":
                        if (m_MainCamera.transform.position.x > camertf.x - height)
                            m_MainCamera.transform.Translate(new Vector3(-movespeed, 0, 0));
                        break;
                    case "up":
                        // Vertical swipes are inverted too: "up" moves the camera down to
                        // camertf.y - height and "down" moves it up to camertf.y + height. Each
                        // check comes before the step, so the camera can pass a limit by one step.
                        if (m_MainCamera.transform.position.y > camertf.y - height)
                            m_MainCamera.transform.Translate(new Vector3(0, -movespeed * radio, 0));
                        break;
                    case "down":
                        if (m_MainCamera.transform.position.y < camertf.y + height)
                            m_MainCamera.transform.Translate(new Vector3(0, movespeed * radio, 0));
                        break;
                    default: break;

                }
            }


        }


        //放大缩小
        if (Input.touchCount > 1)						// 判断目前触发的点
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 p1 = Input.GetTouch(0).position;
                Vector2 p2 = Input.GetTouch(1).position;

                // Closing fingers (-1) raise size and spreading fingers (1) lower it. With size 45
                // and step 0.4, size stays between 40 and 50, up to one step past either bound;
                // for example, 49.8 < 50 steps to 50.2 and then stops.
                if (isEnlarge(oldPosition1, oldPosition2, p1, p2) == -1)       	//当功能规定需要放大时
                {
                    if (size < minSize)
                    {
                        size = size + sizeTime;             	//当前值等于当前值加上时间的度量
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, p1, p2) == 1 && size > maxSize)
                {
                    size = size - sizeTime;             		//当前值等于当前值减去时间的度量
                }

                // Stored points carry over between gestures, so a new pinch's first frame compares
                // with the last pinch's final points, or with two zero vectors before any pinch.
                oldPosition1 = p1;                           //赋值为新的点
                oldPosition2 = p2;

            }
        }


        if (m_MainCamera != null)
        {
            // Applied each frame, so size alone decides the field of view.
            m_MainCamera.fieldOfView = size;				//这个物体的大小改变为相机的fieldOfView

        }
    }

    //判断当前是的呢个进行了放大缩小
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //function isEnlarge returns 1 means bigger，-1 means narrow, 0 means the same
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        // Returns 1 when the fingers are farther apart than last frame, -1 when closer, and 0 when
        // the distances are exactly equal.
        if (leng1 < leng2) { return 1; }
        else if (leng1 > leng2) { return -1; }
        else { return 0; }
    }


    // 对场景整体进行上下左右滑动时，判断滑动的方向
    private string SlideCharge(float x, float y)
    {
        // The axis with the larger magnitude wins and its sign gives the direction; equal
        // magnitudes return null.
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x < 0)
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
            if (y < 0)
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
}
