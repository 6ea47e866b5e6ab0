/*
 * Turns touch gestures into view changes. A one-finger swipe either rotates target about its own
 * position or, when canMove is set and Camtg is assigned, slides Camtg sideways or vertically. A
 * two-finger pinch steps size up or down. Update picks the swipe direction with SlideCharge and
 * the pinch direction with isEnlarge, then writes size every frame either to target's uniform
 * scale (isQiuFa) or to the main camera's orthographic size. OnEnable and OnDisable both reset
 * size to 1.5.
 */
using UnityEngine;

public class AssXianDaiGongChengTuXue_BallValveGesture : MonoBehaviour {

    private Vector3 pos;
    private Quaternion Qua;
    private Vector3 scale;
    public Transform target;
    /// <summary>
    /// Amount size changes per moved pinch frame; at 0.02 and 60 frames a second a held pinch
    /// shifts size by about 1.2 per second.
    /// </summary>
    public float sizeTime = 0.02f;
    public float size = 1;
    /// <summary>
    /// Lower limit for size despite the name: size is only decreased while above it, and because
    /// the check comes before the step it can end one step past, e.g. 0.81 - 0.02 = 0.79.
    /// </summary>
    public float maxSize = 0.8f;
    /// <summary>
    /// Upper limit for size: size is only increased while below this value.
    /// </summary>
    public float minSize = 1.5f;
    public bool canBigger = true;
    float x, y;
    /// <summary>
    /// Touch pair from the last moved pinch frame, compared against the current pair to tell
    /// spreading from pinching.
    /// </summary>
    Vector2 oldPosition1, oldPosition2;
    public bool canReset = false;
    public bool canMove = false;
    public GameObject Camtg;
    /// <summary>
    /// Per-frame swipe steps: degrees of rotation for target, or 0.01 units per step of Camtg
    /// movement when canMove is on.
    /// </summary>
    public float mleft = 5;
    public float mright = 5;
    public float mup = 5;
    public float mdown = 5;
    /// <summary>
    /// Flips the sign of every Camtg translation, so the camera moves with the finger or against
    /// it.
    /// </summary>
    public bool moveDirection;
    public bool isQiu3d = true;
    /// <summary>
    /// Chooses what size drives: target's localScale when true, the main camera's orthographicSize
    /// when false; it also reverses which pinch direction grows size.
    /// </summary>
    public bool isQiuFa = false;
    public bool is813 = false;
    public bool is813scale = false;
    Quaternion qua8;
    float sizabackup;
    Quaternion qiufaQua;
    private void Awake()
    {

        sizabackup = size;
        if (target)
        {
            qua8 = target.transform.rotation;
        }


    }
    private void OnEnable()
    {
        // Restores this object to a fixed pose and applies the size still held from before
        // enabling to target, since size is set to 1.5 only afterwards.
        if (canReset == true)
        {
            transform.position = new Vector3(1, 0.5f, -4);
            transform.rotation = Quaternion.Euler(285, 177, 344);
            transform.localScale = new Vector3(1, 1, 1);
            target.transform.localScale = new Vector3(size, size, size);
        }

        size = 1.5f;
    }
    private void OnDisable()
    {
        print("dis");
        size = 1.5f;
        // The camera is reset here whatever isQiuFa is.
        Camera.main.orthographicSize = size;
        print(size);
    }
    void Start()
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        if (!isQiuFa)
        {
            Camera.main.orthographicSize = size;
        }
        // Freezing rotation keeps physics from adding rotation to this object.
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // This frame's mouse-axis deltas decide the swipe direction; the angles Start put
                // into x and y are overwritten here.
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                // SlideCharge returns null when both deltas have equal size, including no
                // movement, which falls to default and does nothing.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(-0.01f * mleft, 0, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0.01f * mleft, 0, 0));
                            }
                        }
                        else
                        {
                            // Turns target about the world up axis through its own position by
                            // mleft degrees on every moved frame, e.g. 5 degrees.
                            target.RotateAround(target.position, Vector3.up, mleft);
                        }


                        break;
                    case "right":
                        if (canMove && Camtg)
                        {

                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0.01f * mright, 0, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(-0.01f * mright, 0, 0));
                            }
                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.up, -mright);
                        }


                        break;
                    case "up":
                        if (canMove && Camtg)
                        {

                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, 0.01f * mup, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.01f * mup, 0));
                            }
                        }
                        else
                        {
                            // Up and down both use the world left axis; up passes -mup and down
                            // +mdown, so the two swipes turn opposite ways.
                            target.RotateAround(target.position, Vector3.left, -mup);
                        }

                        break;
                    case "down":
                        if (canMove && Camtg)
                        {

                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.01f * mdown, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0, 0.01f * mdown, 0));
                            }
                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.left, mdown);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        if (Input.touchCount > 1)
        {
            // Reacts when either of the first two fingers moved this frame; further fingers are
            // ignored.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                if (canBigger)
                {
                 

                    Vector2 tempPosition1, tempPosition2;
                    tempPosition1 = Input.GetTouch(0).position;
                    tempPosition2 = Input.GetTouch(1).position;

                    // -1 means the fingers moved closer: for the camera that raises
                    // orthographicSize so more of the scene shows, for the model it lowers the
                    // scale.
                    if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                    {
                        if (!isQiuFa)
                        {
                          

                            if (size < minSize)
                            {
                                size = size + sizeTime;
                            }
                        }
                        else
                        {

                            if (size > maxSize)
                            {
                                size = size - sizeTime;
                            }

                        }

                    }
                    else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                    {

                        // Fingers spread: the camera's orthographic size drops toward maxSize, or
                        // the model's scale grows toward minSize.
                        if (!isQiuFa)
                        {
                           
                            if (size > maxSize)
                            {
                                size = size - sizeTime;
                            }
                        }
                        else
                        {
                            if (size < minSize)
                            {
                                size = size + sizeTime;
                            }

                        }
                    }
                    // Saved after every moved pinch frame; between pinches they keep the last pair
                    // of the previous pinch, and before the first pinch they are (0,0).
                    oldPosition1 = tempPosition1;
                    oldPosition2 = tempPosition2;
                }
            }
        }
        // Applied every frame, not only on pinch frames, so changes from MoveBttest or OnEnable
        // also reach the scale or camera here.
        if (isQiuFa)
        {
            target.transform.localScale = new Vector3(size, size, size);
        }
        else if (!isQiuFa)
        {
            Camera.main.orthographicSize = size;
        }
    }

    /// <summary>
    /// Steps size up once by sizeTime if below minSize; in camera mode the new size is applied by
    /// the next Update.
    /// </summary>
    public void MoveBttest()
    {
        if (size < minSize)
        {
            size = size + sizeTime;
        }
        if (isQiuFa)
        {
            target.transform.localScale = new Vector3(size, size, size);
        }
    }
    public void MoveBttest2()
    {
        // Gives the same turn as an up swipe with mup at 5.
        target.RotateAround(target.position, Vector3.left, -5);
    }

    /// <summary>
    /// Returns 1 if the current pair is farther apart than the old pair, -1 if closer, 0 if equal;
    /// e.g. old spacing 100 and new spacing 120 gives 1.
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

    string SlideCharge(float x, float y)
    {
        // The larger absolute delta wins: x = -0.3, y = 0.1 gives "left"; equal magnitudes give
        // null.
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
