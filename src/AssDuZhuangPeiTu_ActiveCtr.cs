/*
 * Drives an orthographic camera view from touch input. A one-finger swipe pans the Camtg object
 * along its own x or y axis, and a two-finger pinch changes size, which Update writes to
 * Camera.main.orthographicSize at the end of every frame. Panning depends on index, which click()
 * increments, so each call turns panning on or off. SlideCharge classifies a swipe by its dominant
 * axis, and isEnlarge compares finger spacing between frames; both feed Update's branches.
 * MoveBttest and MoveBttest2 step size by the same amount for buttons, and Update pushes the new
 * value to the camera on the next frame.
 */
using UnityEngine;

 public class AssDuZhuangPeiTu_ActiveCtr : MonoBehaviour
{

    Vector3 pos;
    Quaternion Qua;
    Vector3 scale;

    /// <summary>
    /// Amount size changes per pinch frame or button press. The bound is checked before the step,
    /// so size can pass a bound by up to this much: at 1.49 with minSize 1.5, one step gives 1.51.
    /// </summary>
    public float sizeTime = 0.02f;

    public Transform target;
    float x;
    float y;

    public float size = 1f;
    /// <summary>
    /// minSize is the upper bound that size grows toward, and maxSize is the lower bound it shrinks
    /// toward. With the defaults, size stays roughly within 0.8 to 1.5.
    /// </summary>
    public float maxSize = 0.8f;
    public float minSize = 1.5f;


    /// <summary>
    /// Finger positions from the last two-finger move frame. Before any pinch they are (0,0), so
    /// the first comparison is made against that pair.
    /// </summary>
    Vector2 oldPosition1;
    Vector2 oldPosition2;

    public bool canReset;

    public bool canMove;

    public GameObject Camtg;
    /// <summary>
    /// Flips the sign of every pan step, so the view can follow or oppose the swipe.
    /// </summary>
    public bool moveDirection;

    public bool canBigger = true;

    /// <summary>
    /// Per-direction multipliers on the 0.01 base pan step.
    /// </summary>
    public float mleft = 1f;
    public float mright = 1f;
    public float mup = 1f;
    public float mdown = 1f;


    /// <summary>
    /// Update leaves this false only in a frame where two or more touches exist and one of the
    /// first two is moving. Every other frame sets it true.
    /// </summary>
    public bool isCanActiveCtr;//能否操作模型

    float sizabackup;

    void Awake()
    {
       


    }
    void OnEnable()
    {

       

    
    }
    void OnDisable()
    {
 
    }
   
    void Start()
    {

        Vector3 angles = this.transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        // Applies the inspector size before the first Update, so the view matches from the start.
        Camera.main.orthographicSize = size;
        if (this.GetComponent<Rigidbody>())
        {
            // Keeps physics from rotating this object.
            this.GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    // Update is called once per frame

    void Update()
    {

        //单点操作
         
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // The axis deltas of this frame decide the direction; the touch itself is only
                // checked for movement.
                x = Input.GetAxis("Mouse X") ;
                y = Input.GetAxis("Mouse Y");
                // An even index means panning is on; each click() call flips the parity.
                if (index % 2 == 0)
                {
                    // Example: x = -0.3 and y = 0.1 give "left", so with mleft 1 and moveDirection
                    // true, Camtg moves -0.01 along its local x. A null result from a tie falls to
                    // default and nothing moves.
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(-0.01f * mleft, 0, 0));
                            }
                            else {
                                Camtg.transform.Translate(new Vector3(0.01f * mleft, 0, 0));
                            }
                            break;
                        case "right":
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0.01f * mright, 0, 0));

                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(-0.01f * mright, 0, 0));
                            }
                            break;

                        case "up":
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, 0.01f * mup, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.01f * mup, 0));
                            }
                            break;

                        case "down":
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.01f * mdown, 0));
                            }
                            else {
                                Camtg.transform.Translate(new Vector3(0, 0.01f * mdown, 0));
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

        }


        if (Input.touchCount > 1)
        {
            isCanActiveCtr = true;
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                if (canBigger)
                {

                    Vector2 tempPosition1 = Input.GetTouch(0).position;
                    Vector2 tempPosition2 = Input.GetTouch(1).position;

                    // A result of -1 means the fingers moved closer, so size grows toward minSize
                    // and the orthographic view widens. A spread (1) shrinks size toward maxSize.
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


                    // Stored for the next frame's comparison, but only while canBigger is on.
                    oldPosition1 = tempPosition1;
                    oldPosition2 = tempPosition2;
                }
            }


        }
        // This runs after the pinch block, so a moving two-finger frame ends with isCanActiveCtr
        // false.
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                isCanActiveCtr = false;
            }

        }
        else
        {
            isCanActiveCtr = true;
        }
        // Applied every frame, so changes made by MoveBttest or MoveBttest2 reach the camera here.
        Camera.main.orthographicSize = size;
    }

    public void MoveBttest() {
        if (size < minSize)
        {
            size += sizeTime;
        }
     }
    public void MoveBttest2()
    {
        if (size > maxSize)
        {
            size -= sizeTime;
        }
    }
    int index;
    /// <summary>
    /// Each call toggles panning through the parity of index.
    /// </summary>
    public void click() {
        index++;
    }
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)//函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
    {
        // leng1 and leng2 are the Euclidean distances between each finger pair. For example, old
        // (0,0),(3,4) gives 5 and new (0,0),(6,8) gives 10, so the result is 1.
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
        // Returns the sign of the axis with the larger magnitude; a tie, including both zero,
        // returns null.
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
