/*
 * Handles touch on a small model. A one-finger swipe rotates target when CanRotate is on, and a
 * two-finger pinch changes size, which Update writes every frame as this object's uniform local
 * scale. buttonEvent alternates between a move mode, where the clickmove component on the same
 * object may drag it and Cover shows, and a rotate mode. Awake captures the starting local
 * rotation for Angleback.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssXiaoMoXing_3DTool : MonoBehaviour {
    public Transform target;
    public float sizeTime = 0.03f;
    public float size = 1.5f;
    /// <summary>
    /// Lower bound for size despite the name: pinching only shrinks size while it is above 1.3.
    /// </summary>
    public float maxSize = 1.3f;
    /// <summary>
    /// Upper bound: spreading only grows size while it is below 2.
    /// </summary>
    public float minSize = 2;
    float x, y;
    Vector2 oldPosition1, oldPosition2;
    float clock;
    public Camera m_MainCamera;
    public float m_Left = 5;
    public float m_Right = 5;
    public float m_Up = 5;
    public float m_Down = 5;
    public bool CanRotate = false;
    private Vector3 angles;
    private AssXiaoMoXing_clickmove myMove;
    public Image Cover;
    void Awake()
    {
        myMove = GetComponent<AssXiaoMoXing_clickmove>();
        // Set only here, so Angleback always returns to the rotation this object had when it
        // loaded.
        angles = transform.localRotation.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (m_MainCamera != null)
        {
            // The camera gets the starting size once; later pinches change this object's scale,
            // not the camera.
            m_MainCamera.orthographicSize = size;
        }
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
    /// <summary>
    /// Counts buttonEvent presses; even counts enter move mode, odd counts rotate mode.
    /// </summary>
    int index = 0;
    public void buttonEvent()
    {
        // The first press (index 0) turns rotation off, lets clickmove drag the object and shows
        // Cover; the second press reverses all three.
        if (index % 2 == 0)
        {
            CanRotate = false;
            myMove.canMove = true;
            Cover.gameObject.SetActive(true);
        }
        else
        {
            CanRotate = true;
            myMove.canMove = false;
            Cover.gameObject.SetActive(false);
        }
        index++;
    }
    void OnEnable()
    {
        clock = 0;
    }
    void OnDisable()
    {
    }
    public void Angleback()
    {
        // Applies the captured local angles as a world rotation, so it matches the start pose only
        // when the parent is unrotated.
        transform.rotation = Quaternion.Euler(angles);
    }
    // Update is called once per frame
    void Update()
    {
        clock += Time.deltaTime;
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                // The dominant mouse-axis delta picks the direction; in rotate mode each moved
                // frame turns target 5 degrees by default, about world up for left and right and
                // world left for up and down.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        if (CanRotate)
                        {
                            target.RotateAround(target.position, Vector3.up, m_Left);
                        }
                        break;
                    case "right":
                        if (CanRotate)
                        {
                            target.RotateAround(target.position, Vector3.up, -m_Right);
                        }
                        break;
                    case "up":
                        if (CanRotate)
                        {
                            target.RotateAround(target.position, Vector3.left, -m_Up);
                        }
                        break;
                    case "down":
                        if (CanRotate)
                        {
                            target.RotateAround(target.position, Vector3.left, m_Down);
                        }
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

                Vector2 tempPosition1, tempPosition2;
                tempPosition1 = Input.GetTouch(0).position;
                tempPosition2 = Input.GetTouch(1).position;

                // Fingers closer (-1) shrink size by sizeTime, spreading (1) grows it; spreading
                // from 1.5 at 0.03 reaches about 2.01 after 17 frames, then stops.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {

                    if (size > maxSize)
                    {
                        size = size - sizeTime;
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    if (size < minSize)
                    {
                        size = size + sizeTime;
                    }

                }
                // Saved after every moved pinch frame; between pinches they keep the previous
                // pinch's last pair, and before the first pinch they are (0,0).
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;

            }
        }
        // Written every frame, so any other change to this object's scale is overridden by size.
        transform.localScale = new Vector3(size, size, size);
    }
    /// <summary>
    /// Returns 1 when the fingers are farther apart than last frame, -1 when closer, 0 when
    /// unchanged.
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
    /// Picks the larger absolute delta; ties, including no movement, give null and the switch does
    /// nothing.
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
}
