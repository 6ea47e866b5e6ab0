/*
 * Turns raw touch input into direction and pinch callbacks through one shared, lazily created
 * instance. OneFinger reads the pointer axes while a single touch moves and passes the stronger
 * direction to one of four callbacks. TwoFinger compares the gap between the first two touches
 * with the gap it saw last time, then calls the grow or shrink callback. The pinch baseline lives
 * in the instance, so every caller of Instance shares it, and both methods must be called every
 * frame to catch each movement.
 */
using UnityEngine;

/// <summary>
/// Finger控制脚本助手
/// </summary>
public class FingerCtrlHelper
{
    //signal fingers variable
    private float x;
    private float y;

    //twin fingers variables
    private Vector2 oldPosition1;
    /// <summary>
    /// Touch positions from the last moving two-finger frame. They start at (0,0), so the first
    /// pinch compares against a zero gap and reports growth.
    /// </summary>
    private Vector2 oldPosition2;
    
    //创建单列
    private static FingerCtrlHelper instance;
    public static FingerCtrlHelper Instance
    {
        get
        {
            if (instance == null)
            {
                // Created on first access and never replaced. The class is not a MonoBehaviour, so
                // it needs no scene object.
                instance = new FingerCtrlHelper();
            }
            return instance;
        }
    }

    //代理属性
    #region 
    /// <summary>
    /// 单指代理
    /// </summary>
    public delegate void OneFingerLeft();
    public delegate void OneFingerRight();
    public delegate void OneFingerUp();
    public delegate void OneFingerDown();

    public delegate void TwoFingerMax();
    public delegate void TwoFingerMin();
    #endregion
    /// <summary>
    /// 单指控制
    /// </summary>
    public void OneFinger(OneFingerLeft m_OneFingerLeft, OneFingerRight m_OneFingerRight, OneFingerUp m_OneFingerUp, OneFingerDown m_OneFingerDown)
    {
        /******自转******/
        //signal finger to trigger the transform
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                // SlideCharge returns null when neither axis is stronger. Null matches no case, so
                // no callback runs that frame.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        m_OneFingerLeft();
                        break;
                    case "right":
                        m_OneFingerRight();
                        break;
                    case "up":
                        m_OneFingerUp();
                        break;
                    case "down":
                        m_OneFingerDown();
                        break;
                }
            }

        }
    }
    /// <summary>
    /// 两指控制
    /// </summary>
    public void TwoFinger(TwoFingerMax m_TwoFingerMax,TwoFingerMin m_TwoFingerMin)
    {
        /****缩放****/
        //twin fingers trigger the shear
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    // Fingers closer together: shrink.
                    m_TwoFingerMin();
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    m_TwoFingerMax();
                }
                // The baseline moves only on frames where a touch moved, so the next comparison is
                // against the last moving frame.
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
    }
    /******判断方法******/

    //judge the twin fingers action: shrink or enlarge
    //use the math: distance
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //function: oldDistance - newDistance
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        // Squared distances keep the same order as real ones without a square root. Old points
        // (0,0) and (3,4) give 25, new points (0,0) and (6,8) give 100, so the result is 1.
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        if (leng1 < leng2)
        {
            //enlarge the object
            return 1;
        }
        else if (leng1 > leng2)
        {
            //shrink the object
            return -1;
        }
        else
            return 0;
    }

    //judge the signal finger's finger's action
    string SlideCharge(float x, float y)
    {
        // The larger absolute axis wins: x = -0.3 and y = 0.1 give "left". Equal magnitudes,
        // including both zero, fall through to null.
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
