/*
 * Turns a two-finger twist into a frequency reading and drives a waveform object's jitter from it.
 * While enabled it subscribes to EasyTouch twist events. Each twist rotates this object, and
 * Caculate steps Hzvalue by 10 in coarse mode or 0.58 in fine mode. It then sets Hzvalue2,
 * snapping it to 498.58 inside the 480–520 window, and sends |Hzvalue2| to the shuzictr digits.
 * Every frame Update shows both values, chooses shake strength and spin speed from Hzvalue2, and
 * applies them to xian while it is active. Disabling unsubscribes and resets the reading to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ar_wulishiyan_twist : MonoBehaviour
{
    public shuzictr myctr;//数字控制类

    private tiaojie wodetiaojie;

    private Vector3 deltaPosition;
    private Vector3 rotation;
    private bool newPivot;

    //start
    private float baseRo;
    //end
    private float nowRo;

    /// <summary>
    /// Spin speed of xian around world Y, in degrees per second. Update sets it to 800 when
    /// Hzvalue2 is outside minRandge..maxRandge, and to 0 otherwise.
    /// </summary>
    public float Torotate = 0;

    public float Hzvalue = 0;
    public float Hzvalue2 = 0;
    public GameObject xian;

    public int zuoHua = 200;
    public int youHua = 250;

    int shakeID;

    public Text t1;
    public Text t2;

    private bool Canrotate = true;

    /// <summary>
    /// These are shake amplitudes: shake0 stops the jitter and resets xian's pose, shake1 is light
    /// and shake2 is strong.
    /// </summary>
    private float shake0 = 0;
    private float shake1 = 0.01f;
    private float shake2 = 0.02f;
    private float shakePara = 0.01f;

    //测试。。
    private bool test1;
    private bool test2;
    iTween tween;
    /// <summary>
    /// 切换到粗调
    /// </summary>
    public void cutiao()
    {
        ChangeTiaojie(tiaojie.cuotiao);
    }
    /// <summary>
    /// 微调，步长0.58
    /// </summary>
    public void weitiao()
    {
        ChangeTiaojie(tiaojie.weitiao);
    }

    public void ChangeTiaojie(tiaojie wode)
    {
        wodetiaojie = wode;
    }

    /// <summary>
    /// Hzvalue2 outside this band gets the strong shake plus spin.
    /// </summary>
    public float minRandge = 468f;
    public float maxRandge = 520f;
    private void start()
    {
    }

    void OnEnable()
    {
        //Subscribe to the EasyTouch event 旋转
        EasyTouch.On_Twist += On_Twist;
        EasyTouch.On_TwistEnd += On_TwistEnd;
        // If xian is already visible when enabled, jitter starts at once instead of waiting for
        // Update.
        if (xian.activeInHierarchy)
        {
            ItweenshakeAni();
        }

    }

    void OnDisable()
    {
        UnsubscribeEvent();
        Hzvalue = 0;
        Hzvalue2 = 0;
        // With zuixiao at 0, the digits show 000.00.
        myctr.CharToIntArray(Mathf.Abs(Hzvalue2));
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent()
    {
        EasyTouch.On_Twist -= On_Twist;
        EasyTouch.On_TwistEnd -= On_TwistEnd;
    }
    #region 旋转事件

    void On_Twist(Gesture gesture)//true旋转事件
    {
        transform.Rotate(new Vector3(0, 0, -gesture.twistAngle));//方向暂时不处理
        baseRo = gesture.twistAngle;
        Caculate(gesture);
        t1.text = Hzvalue.ToString("0.00");
        t2.text = Hzvalue2.ToString("0.00");


    }

    void On_TwistEnd(Gesture gesture)//true旋转结束事件，再触发//数值处理
    {
        nowRo = gesture.twistAngle;
        Debug.Log("nowRo=" + nowRo);
    }
    #endregion

    public void Caculate(Gesture gesture)
    {
        // Coarse example: 470 twisted forward gives 480, which is not above 480, so Hzvalue2 =
        // 480. The next forward twist gives 490, inside the window, so Hzvalue2 = 498.58 while
        // Hzvalue stays 490.
        if (wodetiaojie == tiaojie.cuotiao)
        {
            if (gesture.twistAngle > 0)
            {
                Hzvalue = Hzvalue + 10;
            }
            else if (Hzvalue > 0)
            {
                Hzvalue = Hzvalue - 10;
            }
            if (Hzvalue < 520 && Hzvalue > 480)
            {
                Hzvalue2 = 498.58f;
                print("qiangzhijiaozhun");
            }
            else
            {
                Hzvalue2 = Hzvalue;
            }
        }
        if (wodetiaojie == tiaojie.weitiao)
        {
            // In fine mode the window is checked before stepping, so once Hzvalue is inside
            // 480–520, fine twists no longer change it.
            if (Hzvalue < 520 && Hzvalue > 480)
            {
                Hzvalue2 = 498.58f;
                print("qiangzhijiaozhun");
            }
            else
            {
                if (gesture.twistAngle > 0)
                {
                    Hzvalue = Hzvalue + 0.58f;
                }
                else if (Hzvalue > 0)
                {
                    // Only the Hzvalue > 0 check guards this, so 0.3 becomes -0.28. Update then
                    // flips Hzvalue2's sign, and the display uses the absolute value.
                    Hzvalue = Hzvalue - 0.58f;
                }
                Hzvalue2 = Hzvalue;
            }


        }
        myctr.CharToIntArray(Mathf.Abs(Hzvalue2));
    }
    public void hah()
    {
        Hzvalue2 = 498.58f;
        myctr.CharToIntArray(Mathf.Abs(Hzvalue2));
    }
    public void Update()
    {
        // Only Hzvalue2 is forced non-negative, so the raw Hzvalue can stay negative.
        if (Hzvalue2 < 0)
        {
            Hzvalue2 = -Hzvalue2;
        }

        t1.text = Hzvalue.ToString("0.00");
        t2.text = Hzvalue2.ToString("0.00");
        if (xian.activeInHierarchy)
        {
            // While xian is active this runs every frame, so with a nonzero shakePara a new iTween
            // shake starts each frame.
            ItweenshakeAni();
            //用抖动方法了，先判断。。如果出猜想对应值，则不执行（否则就会出现抖动效果）

            if (Torotate != 0)
            {
                xian.transform.Rotate(new Vector3(0, 1, 0), Time.deltaTime * Torotate, Space.World);
            }
            else if (Hzvalue2 == 498.58 && Canrotate)
            {
                xian.transform.DORotate(new Vector3(0, 45, 0), 0.5f);
                Canrotate = false;
            }
        }


        test1 = Hzvalue2 < maxRandge;
        test2 = minRandge < Hzvalue2;


        // Example: exactly 498.58 gives no jitter and no spin, 500 gives a light shake, and 300
        // gives the strong shake plus 800°/s spin. Only Caculate, hah and the N key set the exact
        // 498.58.
        if (Hzvalue2 == 498.58f)
        {
            shakePara = shake0;
            Torotate = 0;
            print("第二阶段");
        }
        else if (Hzvalue2 > maxRandge || Hzvalue2 < minRandge)
        {
            print("第3阶段" + Hzvalue2 + "--" + maxRandge + "--" + minRandge + "-" + "Hzvalue2 > maxRandge=" + (Hzvalue2 > maxRandge) + "--" + "Hzvalue2 <minRandge=" + (Hzvalue2 < minRandge));
            Torotate = 800;
            shakePara = shake2;
        }
        else
        {
            print("第4阶段");
            shakePara = shake1;
            Torotate = 0;
        }
        // These are keyboard shortcuts that change Hzvalue2 directly without touching Hzvalue. V
        // both forces the spin and lowers the value by 10.
        if (Input.GetKey(KeyCode.V))
        {
            Torotate = 800;
        }
        if (Input.GetKey(KeyCode.C))
        {
            Hzvalue2 = Hzvalue2 + 10;
            myctr.CharToIntArray(Mathf.Abs(Hzvalue2));
        }
        if (Input.GetKey(KeyCode.V))
        {
            Hzvalue2 = Hzvalue2 - 10;
            myctr.CharToIntArray(Mathf.Abs(Hzvalue2));
        }
        if (Input.GetKey(KeyCode.B))
        {
            Hzvalue2 = Hzvalue2 + 0.58f;
            myctr.CharToIntArray(Mathf.Abs(Hzvalue2));
        }
        if (Input.GetKey(KeyCode.N))
        {
            Hzvalue2 = 498.58f;
            myctr.CharToIntArray(Mathf.Abs(Hzvalue2));
        }
    }

    //光圈
    void ItweenshakeAni()//该方法抖动会朝某一个方向移动、
    {
        if (shakePara != 0)
        {
            iTween.ShakePosition(xian.gameObject, iTween.Hash("x", shakePara, "y", shakePara, "z", shakePara, "time", 100, "looptype", true));
        }
        else
        {

            // iTween.Stop() with no target stops every iTween in the scene, and then xian is put
            // back at a fixed local pose.
            iTween.Stop();

            xian.transform.localEulerAngles = Vector3.zero;


            xian.transform.localPosition = new Vector3(-3.35f, 0.29f, -1.23f);
            print("stop-" + shakePara);


        }
    }
    void ShakeStop()
    {

        iTween.ShakePosition(xian.gameObject, iTween.Hash("x", shake2, "y", shake2, "z", shake2, "time", 100, "looptype", true));
    }
}
