/*
 * Rotates a target model with one-finger swipes and zooms an optional orthographic camera with
 * two-finger pinches. Awake records this object's starting rotation, and Angleback restores it;
 * Angleback is called from OnEnable and from AssDuZhuangPeiTu_clickmove on a double-click. clock
 * counts seconds since the last enable, and when CanRotate is false, swipes rotate only after it
 * passes 10. SlideCharge picks the swipe direction by dominant axis and isEnlarge picks the pinch
 * direction by finger spacing. Update applies size to m_MainCamera each frame when one is set.
 */
using UnityEngine;

public class AssDuZhuangPeiTu_CtrlModel_3DTool : MonoBehaviour
{
    /// <summary>
    /// Euler angles are read from localRotation in Awake, but Angleback applies them as a world
    /// rotation, so the two agree only when the parent has no rotation.
    /// </summary>
    Vector3 angles;
    public Transform target;

    float x;
    float y;

    /// <summary>
    /// Degrees turned in each frame in which a finger moves in that direction; the value is not
    /// scaled by frame time.
    /// </summary>
    public float m_Left = 5f;
    public float m_Right = 5f;
    public float m_Up = 5f;
    public float m_Down = 5f;

    public Camera m_MainCamera;
    /// <summary>
    /// 是否进行旋转
    /// </summary>
    public bool CanRotate = true;

    public float sizeTime = 0.03f;

    /// <summary>
    /// Starting orthographic size. A pinch grows it toward minSize (2), and a spread shrinks it
    /// toward maxSize (1.3).
    /// </summary>
    public float size = 1.5f;
    public float maxSize = 1.3f;
    public float minSize = 2f;


    Vector2 oldPosition1;
    Vector2 oldPosition2;

    void Awake()
    {
        angles = this.transform.localRotation.eulerAngles;
        x = angles.y;
        y = angles.x;
        // The camera is optional; without one, size still changes but is never shown.
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }

        if (this.GetComponent<Rigidbody>())
        {
            this.GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
    void OnEnable()
    {
        Angleback();
        // Restarts the 10-second delay that applies when CanRotate is false.
        clock = 0f;
    }
    void OnDisable()
    {
    }

    public void Angleback() {
        this.transform.rotation = Quaternion.Euler(angles);
    }
    float clock;

    // Update is called once per frame
    void Update()
    {
        clock += Time.deltaTime;
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // The direction comes from this frame's axis deltas, not from the touch delta.
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                {
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            if (CanRotate)
                            {
                                // RotateAround through the target's own position spins it in place
                                // about world up. For example, a left swipe with m_Left 5 turns it
                                // 5 degrees.
                                target.RotateAround(target.position, Vector3.up, m_Left);
                            }
                            else {
                                if (clock > 10f)
                                {
                                    target.RotateAround(target.position, Vector3.up, m_Left);
                                    }


                            }
                            break;
                        case "right":
                            if (CanRotate)
                            {
                                target.RotateAround(target.position, Vector3.up, -m_Right);
                            }
                            else
                            {
                                if (clock > 10f)
                                {
                                    target.RotateAround(target.position, Vector3.up, -m_Right);

                                }
                            }
                            break;

                        case "up":
                            if (CanRotate)
                            {
                                // Up and down swipes turn about world left. An up swipe uses
                                // -m_Up, so up and down turn in opposite directions.
                                target.RotateAround(target.position, Vector3.left, -m_Up);
                            }
                            else {
                                if (clock > 10f)
                                {
                                    target.RotateAround(target.position, Vector3.left, -m_Up);
                                }
                            }
                            break;

                        case "down":
                            if (CanRotate)
                            {
                                target.RotateAround(target.position, Vector3.left, m_Down);
                            }
                            else {
                                if (clock > 10f)
                                {
                                    target.RotateAround(target.position, Vector3.left, m_Down);
                                }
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

            // Unlike the single-touch path, this runs regardless of CanRotate and clock.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {

                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;

                // A pinch (-1) adds sizeTime while size is below minSize. At 1.99 one step gives
                // 2.02, because the bound is checked before the step.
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


                // Kept as the reference pair for the next move frame; before any pinch both are
                // (0,0).
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }


        }

        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }
    }

    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)//函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
    {
        // Finger spacing before and after the move. Equal spacing returns 0 and changes nothing.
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
        // A tie in magnitude, including no motion at all, returns null, which Update's switch
        // sends to default.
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
