/*
 * Shows an angle picked by vertical swipes on the left part of the screen. A single-touch drag
 * adds or subtracts MoveDetal to yDis, which wraps into 0 to under 100. The value is shown three
 * ways: as the fill of the quxian image, as degrees in dushu and as the handle's local y. One unit
 * equals 3.6 degrees, so 25 units read "90°". OnEnable resets the value to 0 on each activation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 消去进动曲线的目的 和进动曲线进行显示
/// </summary>
public class AssWuLiNew_QuXianShow : MonoBehaviour
{

    public Scrollbar myScroll;
    public Transform quxian;
    public Text dushu;
    public float MoveDetal = 2;
    private float num = 0;//进动曲线值
    private float value;
    private float x, y;
    private Vector3 pos;
    public Transform handle;
    private float yDis = 0;

    void Start()
    {
        pos = handle.transform.localPosition;
        // Logs two wrap results: 303 becomes 3, and -390 becomes 10 after adding 100 four times.
        Debug.Log("位置是" + ZhengShu(303));
        Debug.Log("位置是" + ZhengShu(-390));
        Vector3 euler = this.transform.eulerAngles;
        x = euler.y;
        y = euler.x;
    }

    void OnEnable()
    {
        yDis = 0;
        yDis = ZhengShu(yDis);
        quxian.GetComponent<Image>().fillAmount = yDis / 100;
        dushu.text = ((yDis * 3.6f).ToString("f0")) + "°";
        print("yDis" + yDis);
        print("dushu.text" + dushu.text);

        print("点击了重启");
    }
    void Update()
    {
        Ctr();
    }
    /// <summary>
    /// 移动指令
    /// </summary>
    void Ctr()
    {
        // Only a one-finger drag counts; a second finger stops all input.
        if (Input.touchCount == 1)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // The mouse axes are read as the swipe delta for this frame; only their signs and
                // relative size matter to SlideCharge.
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                switch (SlideCharge(x, y))
                {
                    case "left":
                        break;
                    case "right":
                       
                        break;
                    case "up":
                       
                        // Only touches with a screen x below 300 pixels change the value;
                        // horizontal swipes are ignored.
                        if (Input.GetTouch(0).position.x < 300)
                        {
                            UP();
                        }
                        break;
                    case "down":
                       
                        if (Input.GetTouch(0).position.x < 300)
                        {
                            Down();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// 总体度数增加
    /// </summary>
    public void UP()
    {
        // Wraps around: from 98 with MoveDetal 2, the value becomes 100, then 0, so the fill
        // empties and the text reads "0°".
        yDis += MoveDetal;
        yDis = ZhengShu(yDis);
        quxian.GetComponent<Image>().fillAmount = yDis / 100;
        dushu.text = ((yDis * 3.6f).ToString("f0")) + "°";
        handle.transform.localPosition = new Vector3(0, yDis, 0);
        Debug.Log("度数是" + yDis);
    }
    /// <summary>
    /// 总体度数减少
    /// </summary>
    public void Down()
    {
        yDis -= MoveDetal;
        yDis = ZhengShu(yDis);
        quxian.GetComponent<Image>().fillAmount = yDis / 100;
        dushu.text = ((yDis * 3.6f).ToString("f0")) + "°";
        handle.transform.localPosition = new Vector3(0, yDis, 0);
        Debug.Log("度数是" + yDis*3.6f);
    }
    /// <summary>
    /// 钳制 度数 0-100之间 不能负数
    /// </summary>
    private float ZhengShu(float t)
    {
        if (t >= 0)
        {
            if (t < 100)
            {
                return t;
            }
            else
            {
                return jianShu(t);
            }
        }
        else
        {
            t += 100;
            return ZhengShu(t);
        }
    }
    /// <summary>
    /// 钳制 度数不超过 100
    /// </summary>
    private float jianShu(float t)
    {
        if (t < 100)
        {
            return t;
        }
        else
        {
            t -= 100;
            return jianShu(t);
        }
    }
    /// <summary>
    /// 计算滑动方向
    /// </summary>
    private string SlideCharge(float x, float y)
    {
        // The dominant axis sets the direction. Equal magnitudes, including no movement, return
        // null, which the switch sends to default.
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
