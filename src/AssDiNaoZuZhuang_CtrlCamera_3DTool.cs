/*
 * Lets a touch user inspect a 3D object. A one-finger drag spins target2 in place by fixed degree
 * steps, and a two-finger pinch steps a shared scale factor that is applied to RotateObj. Update
 * reads the touches each frame. SlideCharge turns the drag delta into a direction, and isEnlarge
 * compares the finger spacing with the spacing stored from the previous moved frame. Public
 * methods meant for UI buttons orbit target around target2 or step the same scale factor, so
 * button zoom and gesture zoom add up together.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 电脑Ass的镜头控制脚本
/// </summary>
public class AssDiNaoZuZhuang_CtrlCamera_3DTool : MonoBehaviour {
        /// <summary>
        /// Only the button methods below move this transform, orbiting it around target2; touch
        /// input never moves it.
        /// </summary>
        public Transform target;//摄像机
        public Transform target2;//物体
        public Camera m_MainCamera;
        /// <summary>
        /// Degrees per step for each direction. A moved touch frame applies one step to target2,
        /// and each button call applies one step to target.
        /// </summary>
        public float m_Left = 5;
        public float m_Right = 5;
        public float m_Up = 5;
        public float m_Down = 5;
        public float m_MaxDown = 50;
        public float m_MinDown = 25;
        /// <summary>
        /// Bounds for ratio. Each bound is checked before the 0.1 step is applied, so with the
        /// defaults the scale can end up near 2.1 or near 0.5.
        /// </summary>
        public float m_MaxRatio = 2f;
        public float m_MinRatio = 0.6f;
        /// <summary>
        /// Current uniform scale factor, starting at 1. Pinch zooming and XIAO/DA share it, so both
        /// kinds of input accumulate.
        /// </summary>
        float ratio = 1f;
        float x, y;
        Vector3 targettf;
        /// <summary>
        /// Touch positions from the last two-finger moved frame. They start at zero and are kept
        /// between gestures, so the first moved frame of a pinch is compared with whatever was
        /// stored before.
        /// </summary>
        Vector2 oldPosition1;
        Vector2 oldPosition2;
        public float height;
        public float moveradio;
        Vector3 angles;
        Vector3 planescale;
        public GameObject RotateObj;//旋转的物体
         static Dictionary<string, int> ui;

        void Start()
        {
            // Snapshots the target's position and Euler angles; x and y are later overwritten by
            // axis readings in Update.
            targettf = target.transform.position;
            angles = target.transform.eulerAngles;
            x = angles.y;
            y = angles.x;
            // If this object has a Rigidbody, its rotation is frozen so physics cannot turn it.
            if (!!GetComponent<Rigidbody>())
            {
                GetComponent<Rigidbody>().freezeRotation = true;
            }
        }
        void Update()
        {
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // While one finger drags, this frame's Mouse X/Y axis deltas choose the swipe
                    // direction.
                    x = Input.GetAxis("Mouse X");
                    y = Input.GetAxis("Mouse Y");
                    // Example: x = -3 and y = 1 make x dominant and negative, giving "left", which
                    // spins target2 by +m_Left (5 by default) degrees about world up around its
                    // own centre. A tie returns null, falls to default, and nothing turns.
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            target2.RotateAround(target2.position, Vector3.up, m_Left);
                            break;
                        case "right":
                            target2.RotateAround(target2.position, Vector3.up, -m_Right);
                            break;
                        case "up":
                            target2.RotateAround(target2.position, Vector3.left, -m_Up);
                            break;
                        case "down":
                            target2.RotateAround(target2.position, Vector3.left, m_Down);
                            break;
                        default:
                            break;
                    }
                }
            }
       
            if (Input.touchCount > 1)
            {
                // A move by either of the first two fingers counts; any further fingers are
                // ignored.
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    Vector2 tempPosition1 = Input.GetTouch(0).position;
                    Vector2 tempPosition2 = Input.GetTouch(1).position;
                    //按比率调节模型大小
                    if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                    {
                        // Spreading fingers grow the scale by 0.1 on every moved frame while ratio
                        // is at most m_MaxRatio. Pinching in shrinks it the same way down to
                        // m_MinRatio.
                        if (ratio <= m_MaxRatio)
                        {
                            ratio += 0.1f;
                            if (RotateObj != null)
                            {
                                RotateObj.transform.localScale = new Vector3(ratio, ratio, ratio);
                            }
                        }
                    }
                    else
                        if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                        {
                            if (ratio >= m_MinRatio)
                            {
                                ratio -= 0.1f;
                                if (RotateObj != null)
                                {
                                    RotateObj.transform.localScale = new Vector3(ratio, ratio, ratio);
                                }
                            }
                        }
               
                    // Positions are stored only on moved frames, so the next comparison is made
                    // against the last frame in which a finger moved.
                    oldPosition1 = tempPosition1;
                    oldPosition2 = tempPosition2;
                
                }
            }
           
        }
        /// <summary>
        /// Compares the straight-line finger gap before and after. Example: old touches
        /// (0,0),(30,40) give 50 and new touches (0,0),(60,80) give 100, so the result is 1.
        /// </summary>
        private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
        { //function to check if you are zooming in/,out or rotating
            //calculate the distance between the touches in each of the 2 frames
            var leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
            var leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
            //if bigger then zoom in
            if (leng1 < leng2)
            {
                return 1;
            }
            //if smaller then zoom out
            else
                if (leng1 > leng2)
                {
                    return -1;
                }
            //if distance is the same, then return any int but 1 and -1
            return 0;
        }  
        /// <summary>
        /// Picks the axis with the larger magnitude: negative x gives "left", positive x "right",
        /// negative y "down", positive y "up". Equal magnitudes, including both zero, give null.
        /// </summary>
        private string SlideCharge(float x, float y)
        {
            if (Mathf.Abs(x) > Mathf.Abs(y))
            {
                if (x < 0)
                {
                    return "left";
                }
                else 
                    if(x > 0)
                {
                    return "right";
                }
            }
            else
                if (Mathf.Abs(x) < Mathf.Abs(y))
            {
                if (y < 0)
                {
                    return "down";
                }
                else
                    if (y > 0)
                {
                    return "up";
                }

            }
        return null;
        }

        public void turnup()
        {
            // Turns up as up() does.
            target.RotateAround(target2.position, Vector3.left, -m_Up);
        }
        /// <summary>
        /// Button handlers orbit target around target2's position, whereas the touch path spins
        /// target2 in place. RotateAround also turns target, so its facing relative to the pivot is
        /// kept.
        /// </summary>
        public void left()
        {
            target.RotateAround(target2.position, Vector3.up, m_Left);
        }
        public void right()
        {
            target.RotateAround(target2.position, Vector3.up, -m_Right);
        }
        public void up()
        {
            target.RotateAround(target2.position, Vector3.left, -m_Up);
        }
        public void down()
        {
            target.RotateAround(target2.position, Vector3.left, m_Down);
        }

        /// <summary>
        /// 缩小
        /// </summary>
        public void XIAO()
        {
            // Same 0.1 shrink rule as pinching in. ratio changes even when RotateObj is unset, so
            // an object assigned later gets the accumulated value on the next step.
            if (ratio >= m_MinRatio)
            {
                ratio -= 0.1f;
                if (RotateObj != null)
                {
                    RotateObj.transform.localScale = new Vector3(ratio, ratio, ratio);
                }
            }
        }
        /// <summary>
        /// 放大
        /// </summary>
        public void DA()
        {
            // Mirror of XIAO: one 0.1 step up while ratio is at most m_MaxRatio.
            if (ratio <= m_MaxRatio)
            {
                ratio += 0.1f;
                if (RotateObj != null)
                {
                    RotateObj.transform.localScale = new Vector3(ratio, ratio, ratio);
                }
            }
        }
	
}
