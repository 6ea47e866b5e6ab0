/*
 * Turns touch input into view changes: a one-finger drag rotates the target about its own position
 * in fixed steps, and a two-finger pinch widens or narrows the camera's field of view by one
 * degree per moved frame. SlideCharge reduces each drag to a single direction, and isEnlarge
 * compares the finger spacing with the last moved pinch frame, kept in oldPosition1 and
 * oldPosition2. Three static flags, shared by every instance, switch off horizontal turns,
 * vertical turns or pinching. The camera's orthographic size is also set from size on start and
 * every frame.
 */
using UnityEngine;

public class CtrlCamera_3DToole : MonoBehaviour
{
    public Transform target;
    public Camera m_MainCamera;

    public float sizeTime = 0.03f;
    public float size = 1.5f;
    public float maxSize = 1.3f;
    public float minSize = 2;
    /// <summary>
    /// Degrees turned per moved frame for each drag direction; left and up are applied negated.
    /// </summary>
    public float m_Left = 2;
    public float m_Right = 2;
    public float m_Up = 2;
    public float m_Down = 2;
    /// <summary>
    /// Field-of-view bounds for pinching; each is checked before a one-degree step, so with 50 and
    /// 25 the view can reach 51 and 24.
    /// </summary>
    public float m_MaxDown = 50;
    public float m_MinDown = 25;

    public static bool m_LeftRightIsNoUse = false;
    public static bool m_UpDownIsNoUse = false;
    public static bool m_MaxMinIsNoUse = false;

    private float x;
    private float y;
    void Start()
    {
        Vector3 angels = transform.eulerAngles;
        x = angels.y;
        y = angels.x;
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = this.size;
        }
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
    /// <summary>
    /// Finger positions from the last two-finger moved frame; only the pinch branch updates them.
    /// </summary>
    Vector2 oldPosition1 = new Vector2();
    Vector2 oldPosition2 = new Vector2();
    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                if (!m_LeftRightIsNoUse)
                {
                    // The same axes give the same answer in both switches, so one drag turns
                    // either horizontally or vertically, never both.
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            target.RotateAround(target.position, Vector3.up, -m_Left);
                            break;
                        case "right":
                            target.RotateAround(target.position, Vector3.up, m_Right);
                            break;
                        default:
                            break;
                    }
                }
                if (!m_UpDownIsNoUse)
                {
                    switch (SlideCharge(x, y))
                    {
                        case "up":
                            target.RotateAround(target.position, Vector3.left, -m_Up);
                            break;
                        case "down":
                            target.RotateAround(target.position, Vector3.left, m_Down);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        if (!m_MaxMinIsNoUse)
        {
            if (Input.touchCount > 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    Vector2 tmpPosition1 = Input.GetTouch(0).position;
                    Vector2 tmpPosition2 = Input.GetTouch(1).position;
                    // Fingers closer than last frame (-1) widen the view, fingers farther apart
                    // (1) narrow it, and equal spacing (0) changes nothing.
                    if (isEnlarge(oldPosition1, oldPosition2, tmpPosition1, tmpPosition2) == -1)
                    {
                        if (m_MainCamera != null && m_MainCamera.fieldOfView <= m_MaxDown)
                        {
                            m_MainCamera.fieldOfView += 1;
                        }

                    }
                    else if (isEnlarge(oldPosition1, oldPosition2, tmpPosition1, tmpPosition2) == 1)
                    {
                        if (m_MainCamera != null && m_MainCamera.fieldOfView >= m_MinDown)
                        {
                            m_MainCamera.fieldOfView -= 1;
                        }
                    }
                    // Stored even when the spacing is unchanged, so the next frame compares
                    // against this one.
                    oldPosition1 = tmpPosition1;
                    oldPosition2 = tmpPosition2;
                }
            }
        }
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = this.size;
        }
    }

    /// <summary>
    /// Compares squared distances, which order the same as real ones without a square root; old
    /// fingers 3 and 4 pixels apart on each axis give 25, new ones 6 and 8 apart give 100, so it
    /// returns 1.
    /// </summary>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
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
    /// Picks the axis with the larger magnitude and reports its sign; equal magnitudes, including
    /// both zero, give null, which the callers' switches ignore. For x = -0.4, y = 0.1 it returns
    /// "left".
    /// </summary>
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
            else
            {
                return null;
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
            else
            {
                return null;
            }
        }
        return null;
    }
}
