/*
 * Pinch zoom for the main camera's field of view: Update writes size to it every frame. While two
 * or more touches are down and either moves, size grows by sizeTime when the fingers close and
 * shrinks when they spread. Growth stops once size reaches minSize (2.0) and shrinking once it
 * reaches maxSize (1.3), so size can pass a bound by less than one sizeTime.
 */
using UnityEngine;

public class ar_niudunhuan_v1_2017_8_15 : MonoBehaviour
{
    public float sizeTime = 0.03f;
    public float size = 1.3f;
    public float maxSize = 1.3f;
    public float minSize = 2.0f;
    public Transform target;
    private float x, y;
    private Vector2 oldPosition1, oldPosition2;
    // Use this for initialization
    void Start ()
	{     
        Vector3 _temp = transform.eulerAngles;
        x = _temp.y;
        y = _temp.x;
        // The field of view starts at size, the closest view the pinch allows (maxSize, 1.3).
        Camera.main.fieldOfView = size;
    }
	
	// Update is called once per frame
	void Update ()
	{
	    //这里设置了最大最小值是为了调试方便在固定范围内控制视野，大家可以根据自己的需求修改大小
        Camera.main.fieldOfView = size;
        if (Input.touchCount > 1) // 触屏操作（伸缩放大模型）  
	    {
	        if (Input.GetTouch(0).phase == TouchPhase.Moved ||
	            Input.GetTouch(1).phase == TouchPhase.Moved) // 如果第一个触碰，或者第二个触碰，正在移动  
	        {
	            var tempPosition1 = Input.GetTouch(0).position; // 获取第一个触碰结束时的2D坐标_xp  
	            var tempPosition2 = Input.GetTouch(1).position; // 获取第二个触碰结束时的2D坐标_yp  
	            // The old positions keep their values between gestures and start at (0,0), so the
	            // first moving frame of a pinch compares against stale points; the very first one
	            // has an old distance of 0 and counts as spreading.
	            if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
	            {
	                // 如果双指在屏幕上的距离缩小了则 视野变大
	                if (size < minSize)
	                {
	                    size += sizeTime;
	                }
	            }
	            else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
	            {
	                // 如果双指在屏幕上的距离拉大了则 视野放大
	                if (size > maxSize)
	                {
	                    size -= sizeTime;
	                }
	            }
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
	        }
	    }
	}
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        // Squared distances keep the same order as distances, so no square root is needed.
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y ); 
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y ) * (nP1.y - nP2.y);
        if (leng1 < leng2)
        {
            //放大手势, 即两点间距离 变大
            return 1;
        }
        else if (leng1 > leng2)
        {
            //缩小手势, 即两点间距离 变小
            return -1;
        }
        else {
            //无变化
            return 0;
        }
    }

    /// <summary>
    /// 简易的判断上下左右  不扩充 就是最简单的  自己写的
    /// </summary>
    private string SlideCharge(float x, float y)
    {
        // Picks the axis with the larger magnitude, so (-3, 1) gives "left"; equal magnitudes,
        // including (0, 0), give null.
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
