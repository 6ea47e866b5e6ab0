/*
 * Turns touch input into rotation of a target and zoom of the main camera. One moving finger reads
 * the mouse axes, SlideCharge labels the dominant one as a direction, and the target spins 5
 * degrees per frame about the world up axis. Vertical slides rotate by 0. Two fingers compare the
 * current finger spread with the previous one, and the sign from isEnlarge steps size by 0.03.
 * Size is written to Camera.main every frame, including frames with no touch.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyValueGesture : MonoBehaviour {
    
    
    public Transform target;
    //鼠标滑动速度值
    float x;
    float y;
    //放大缩小参数
    Vector2 oldPosition1;
    Vector2 oldPosition2;
    //时间（每帧距离）
    float sizeTime = 0.03f;
    //相机缩放距离
    float size = 1.5f;
    //相机缩放最大值
    float maxSize = 0.3f;
    //相机缩放最小值
    float minSize = 2.0f;
    static Dictionary<string, int> sz;

    // Use this for initialization
    void Start () {
        
        Vector3 angle = transform.eulerAngles;
        x = angle.y;
        y = angle.x;
        // The camera starts at size 1.5, between the zoom limits 0.3 (closest) and 2.0 (farthest).
        Camera.main.orthographicSize = size;
        if(GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }
	// Update is called once per frame
	void Update () {
        #region 旋转
        //场景以中心点旋转控制
        if (Input.touchCount == 1)
        {
            //手指按下瞬间无法获取
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                // SlideCharge returns null when both magnitudes are equal, for example x = y = 0.
                // No case matches null, so nothing rotates.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        target.RotateAround(target.position, Vector3.up, 5);
                        break;
                    case "right":
                        target.RotateAround(target.position, Vector3.up, -5);
                        break;
                    case "up":
                        target.RotateAround(target.position, Vector3.left, 0);
                        break;
                    case "down":
                        target.RotateAround(target.position, Vector3.left, 0);
                        break;
                    default:
                        break;
                }
            }
            
        }
        #endregion
        #region 缩放
        if (Input.touchCount >1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                var tempPosition1 = Input.GetTouch(0).position;
                var tempPosition2 = Input.GetTouch(1).position;
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    // When the fingers move together, size grows toward 2.0 and zooms out. The
                    // check happens before the step, so the value can pass the limit by up to one
                    // step, for example 1.98 becomes 2.01.
                    if(size<minSize)size += sizeTime;
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    // When the fingers spread, size shrinks toward 0.3 and zooms in. It can
                    // likewise end just below the limit, for example 0.32 becomes 0.29.
                    if (size > maxSize) size -= sizeTime;
                }
                // Old positions are saved only here. The first moving frame of a new pinch is
                // therefore compared with the last pinch's end points, or with zero at startup.
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
        Camera.main.orthographicSize = size;
        #endregion

    }
    //检测是否放大或者缩小需要输入旧坐标和新坐标
    int isEnlarge(Vector2 oP1,Vector2 oP2,Vector2 nP1,Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势            
        var leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        // Squared distances are compared instead of distances, because the square root does not
        // change the ordering. For example, fingers 3 and 4 apart on the two axes give 25.
        var leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        if (leng1 < leng2)
        {
            //放大手势
            return 1;
        }
        if (leng1 > leng2)
        {
            //缩小手势
            return -1;
        }
        //双指落下或者双指没有松开任意一个
        return 0;
    }
    /// <summary>
    /// 返回滑动方向：left、right、up、down，无法判断时返回null
    /// </summary>
    string SlideCharge(float x,float y)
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
        //Mathf.Abs(x)==Mathf.Abs(y)时返回null
        return null;
    }

}
