/*
 * Turns touch input and buttons into a polarizer angle i in degrees and, each frame, derives the
 * lesson visuals from it. A vertical one-finger swipe moves i by 2 per frame, a pinch moves the
 * camera's orthographic size by sizeTime, and text1, text2 and testbutton step i by 20 or 15.
 * Update then writes a reading to mytext, turns the xuanzhuan image to i, slides the quxian image
 * and sets the alpha of the light spot images from transmittance curves of i. i is public, so
 * AssGuangDePianZhen_GameCore can reset it.
 */
using UnityEngine;
using UnityEngine.UI;
public class AssGuangDePianZhen_GameCtr : MonoBehaviour 
{
    /// <summary>
    /// 此脚本挂载的对象
    /// </summary>
    public Transform target;
    /// <summary>
    /// 主摄像机对象
    /// </summary>
    public Camera m_MainCamera;
    /// <summary>
    /// 相机的旋转速度
    /// </summary>
    private float x = 0.0f;
    private float y = 0.0f;
    /// <summary>
    /// 缩放的速度因数
    /// </summary>
    public float sizeTime = 0.03f;
    /// <summary>
    /// 相机观察距离  视角大小
    /// </summary>
    public float size = 1.5f;
    /// <summary>
    /// size is kept between maxSize and minSize: zooming in lowers it toward 1.3 and zooming out
    /// raises it toward 2. A step is taken whenever size is still inside the range, so it can pass
    /// a bound by one step, e.g. 1.99 + 0.03 = 2.02.
    /// </summary>
    public float maxSize = 1.3f;
    public float minSize = 2f;
    public float m_Left=5;
    public float m_Right=5;
    /// <summary>
    /// 旋转速度
    /// </summary>
    public float m_Up = 5;
    public float m_Down = 5;
    private Vector2 oldPosition1;   //第一个手指按下去的位置  
    private Vector2 oldPosition2;   //第二个手指按下去的位置  

    #region 文字显示
    public Text mytext;
    /// <summary>
    /// Because C# % keeps the sign, i can be negative, so readers pass it through getNum first.
    /// </summary>
    public float i=0;
    public Image xuanzhuan;
    public Image quxian;
    public Image XianGuangBan;
    public Image BuFenGuangBan;
    public Image ZiRanGuangBan;
    public Image FenxiGuangBan;
    #endregion

    #region 声音
    public AudioSource myaudio;
    public AudioClip myclip;
    #endregion 
    public GameObject line;
    public GameObject camer;
	// Use this for initialization
	void Start () 
    {
        mytext.text = string.Empty;
        i = 0;
        Vector3 angles = this.transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        //相机的大小
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
	}

	// Update is called once per frame
	void Update () 
	{
        //只是一个手指触摸   平移操作
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                //1拿到坐标归一化
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                switch (SlideCharge(x, y))
                {
                    case "left":                                             
                        break;

                    case "right":                        
                        break;
                    // Swiping up from i = 0 gives -2, which getNum later reads as 358.
                    case "up":
                        i -= 2;
                        i %=360;
                        break;
                    case "down":
                        i += 2;
                        i %= 360;
                        break;
                    default:
                        break;
                }      
            }
        }
        //两个手指触摸次时    同时放大缩小
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPosition1 = Input.GetTouch(0).position;   //第0个手指触屏时  
                Vector2 tempPosition2 = Input.GetTouch(1).position;   //第1个手指触屏时  
                // isEnlarge compares the finger spacing with the stored positions. The first
                // comparison uses zeros or positions left from an earlier pinch.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) ==-1)
                {
                    if (size < minSize)
                        size += sizeTime;
                }
                else if(isEnlarge(oldPosition1,oldPosition2,tempPosition1,tempPosition2)==1)
                {
                    if (size > maxSize)
                        size -= sizeTime;
                }
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }

        #region 相机的相关操作
            if (m_MainCamera != null)
            {
                m_MainCamera.orthographicSize = size;
            }
        #endregion
        if (mytext)
        {
            // The reading is |180 - a| / 180 for a = getNum(i): a = 0 gives 1, 90 gives 0.5, 180
            // gives 0 and 270 gives 0.5.
            mytext.text = (Mathf.Abs(180 - getNum(i)) / 180).ToString();
        }
        rotateCtr();
        Guangxianctr();
	}
    #region 相关方法
    void rotateCtr()
    {
        if(xuanzhuan && xuanzhuan.gameObject.activeInHierarchy)
        xuanzhuan.transform.localRotation=Quaternion.Euler(new Vector3(0,0,i));
        // The offset is 0.2 * a / 360, e.g. a = 180 moves quxian to x = 0.1.
        quxian.transform.localPosition = new Vector3(0.2f*getNum(i)/360f, 0, 0);
    }
    void Guangxianctr()
    {
        XianGuangBan.color = new Color(1, 1, 1, GetXianPianZhenGuang(i));
        BuFenGuangBan.color = new Color(1, 1, 1, GetBufenPianZhenGuang(i));
        ZiRanGuangBan.color = new Color(1, 1, 1, GetZiRanGuang());
        FenxiGuangBan.color = new Color(1, 1, 1, GetXianPianZhenGuang(i));
    }
    /**
    * 判断双手指操作是放大还是缩小
    * return 1为放大，-1为缩小
    */
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x)
                + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x)
                + (nP1.y - nP2.y) * (nP1.y - nP2.y));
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
        return 0;
    }    
    /// <summary>
    /// 根据触点的坐标值来判断是那个方向滑动的
    /// </summary>
    /// <param name="x">鼠标的值p乘以time</param>
    /// <param name="y"></param>
    /// <returns></returns>
    private string SlideCharge(float x, float y)
    {
        // Equal magnitudes, including no movement, return null, which the switch treats as no
        // swipe.
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            //水平滑动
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
            //垂直滑动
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
    public void text1() 
    {
        i+= 20;
        i%= 360;
    }
    public void text2()
    {
        i -= 20;
        // Normalized into 0 to 360, e.g. i = 10 becomes -10 and then 350.
        i = getNum(i);
    }
    /// <summary>
    /// 获取线偏振透光率
    /// </summary>
    /// <returns></returns>
    float GetXianPianZhenGuang(float i)
    {
        // A triangle curve over a: 0 gives (180 - 90) / 90 = 1, 45 gives 0.5, 90 gives 0, 180
        // gives 1 and 270 gives 0.
        return Mathf.Abs(Mathf.Abs(180-getNum(i)) - 90) / 90;
    }
    float GetBufenPianZhenGuang(float i)
    {
        // Same curve with a floor of 0.1, so at a = 90 the partial spot keeps alpha 0.1 instead of
        // 0.
        if(Mathf.Abs(Mathf.Abs(180-getNum(i)) - 90) / 90>0.1f)
        return Mathf.Abs(Mathf.Abs(180 - getNum(i)) - 90) / 90;
        return 0.1f;
    }
    float GetZiRanGuang()
    {
        return 1;
    }
    float getNum(float i)
    {
        // Negative angles are shifted by 360 and retried until non-negative, e.g. -725 becomes
        // -365, then -5 via %, then 355.
        if (i < 0)
        {
            i += 360;
            i %= 360;
            return getNum(i);
        }
        i %= 360;
        return i;
    }
    public void testbutton()
    {

        i += 15;
        print(GetBufenPianZhenGuang(i));
    }
    public void button()
    {
        camer.SetActive(true);
        line.SetActive(true);
        XianGuangBan.gameObject.SetActive(true);
    }
    #endregion
}
