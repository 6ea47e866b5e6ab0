/*
 * Lets touch input handle a model: a one-finger drag turns the target about its own position by a
 * fixed step per moved frame, and a two-finger pinch changes size, which is written to the
 * camera's orthographic size every frame. The drag and pinch helpers match the camera
 * controller's, but the horizontal turn signs are reversed and no flags switch any gesture off.
 */
using UnityEngine;

public class CtrlModel_3DTool : MonoBehaviour
{
    public Transform target;
    public Camera m_MainCamera;

    /// <summary>
    /// Pinch step added to or taken from size on each moved frame.
    /// </summary>
    public float sizeTime = 0.03f;
    public float size = 1.5f;
    /// <summary>
    /// maxSize is the floor size shrinks toward and minSize the ceiling it grows toward; each is
    /// checked before a step, so from a start of 1.5 size stops near 1.29 and 2.01.
    /// </summary>
    public float maxSize = 1.3f;
    public float minSize = 2;
    public float m_Left = 5;
    public float m_Right = 5;
    public float m_Up = 5;
    public float m_Down = 5;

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

                // One direction, or none, is chosen per frame, so a diagonal drag turns along its
                // stronger axis only.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        target.RotateAround(target.position, Vector3.up, m_Left);
                        break;
                    case "right":
                        target.RotateAround(target.position, Vector3.up, -m_Right);
                        break;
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
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tmpPosition1 = Input.GetTouch(0).position;
                Vector2 tmpPosition2 = Input.GetTouch(1).position;
                // Fingers closing in (-1) grow size and spreading them (1) shrinks it; with an
                // orthographic camera a larger size shows more of the scene.
                if (isEnlarge(oldPosition1, oldPosition2, tmpPosition1, tmpPosition2) == -1)
                {
                    if (size < minSize)
                        size += sizeTime;
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tmpPosition1, tmpPosition2) == 1)
                {
                    if (size > maxSize)
                        size -= sizeTime;
                }
                // Kept as the reference for the next pinch frame.
                oldPosition1 = tmpPosition1;
                oldPosition2 = tmpPosition2;
            }
        }

        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = this.size;
        }
    }

    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        // Squared spacings are compared directly since squaring keeps their order; equal spacing
        // returns 0 and leaves size alone.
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
    /// Returns "left", "right", "up" or "down" from the sign of the stronger axis, or null on a
    /// tie, which falls to the default case.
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
