/*
 * Turns single-finger swipes into a rotation angle for neihuan and shows the result as the alpha
 * of a coloured image. Update polls CamCtr every frame. A swipe's direction, together with where
 * the finger is on screen, decides whether dushu grows or shrinks by DuShuDetal. TEST then rotates
 * neihuan, folds the angle into a 0–1 fraction and maps that fraction through the curve picked by
 * myChar. OnEnable resets the angle to zero each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Selects which alpha curve and colour the rotation scripts use; both AssWuLiNew_XuanZhuanKongZhi
/// and AssWuLiNew_YangShiSlader switch on it.
/// </summary>
public enum LineCharacter
{
    PianZhenGuang, XianPianZhenGuang, ZiRanGuang
}

public class AssWuLiNew_XuanZhuanKongZhi : MonoBehaviour
{
    public Transform neihuan;

    public Image Guangban;

    public Text mm;
    public Text t1;
    public Text t2;
    public Text t3;
    private float x;

    private float y;

    private float dushu;
    private float dushuchuli;
    private float p;
    public LineCharacter myChar;
    public float m_Left = 5;
    public float m_Right = 5;
    public float m_Up = 5;
    public float m_Down = 5;
    public float DuShuDetal = 0.2f;

    void Start()
    {
        Vector3 r = transform.eulerAngles;
        x = r.y;
        y = r.x;
    }

    private void OnEnable()
    {
        dushu = 0;


        dushuchuli = 0;
        // A zero angle leaves neihuan at z = 90, the same 90 - dushu mapping TEST applies.
        neihuan.transform.localEulerAngles = new Vector3(0, 90, 90 - dushu);
    }

    private void CamCtr()
    {
        // Only a single touch in the Moved phase counts; taps, stationary fingers and multi-touch
        // leave the angle unchanged.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // The mouse axes supply the swipe delta here; SlideCharge uses only their signs
                // and relative sizes.
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                // mm shows the angle from before this step is applied.
                mm.text = dushu.ToString();
                switch (SlideCharge(x, y))
                {
                    case "left":
                        // The touch position flips the sign, so the same swipe direction turns the
                        // ring either way. For example, a left swipe below y=500 adds 0.2 with the
                        // default step, while above it subtracts 0.2. The 500 and 600 pixel
                        // thresholds are fixed and do not depend on screen size.
                        if (Input.GetTouch(0).position.y < 500)
                            dushu += DuShuDetal;
                        else
                            dushu -= DuShuDetal;
                        TEST();
                        break;
                    case "right":
                        if (Input.GetTouch(0).position.y > 500)
                            dushu += DuShuDetal;
                        else
                            dushu -= DuShuDetal;
                        TEST();
                        break;
                    case "up":
                        if (Input.GetTouch(0).position.x <600)
                            dushu += DuShuDetal;
                        else
                            dushu -= DuShuDetal;
                        TEST();
                        break;
                    case "down":
                        if (Input.GetTouch(0).position.x>600)
                            dushu += DuShuDetal;
                        else
                            dushu -= DuShuDetal;
                        TEST();
                        break;
                    default:
                        break;
                }
            }
        }
    }


    private string SlideCharge(float x, float y)
    {
        // Picks the dominant axis. A tie, including no movement at all, returns null, which the
        // caller's switch sends to default and ignores.
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x < 0)
                return "left";
            if (x > 0)
                return "right";
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            if (y < 0)
                return "down";
            if (y > 0)
                return "up";
        }
        return null;
    }
    public void TEST()
    {
        dushuchuli = SheZhengZhi(dushuchuli);
        // dushu % 360 keeps the sign of dushu, so the fraction lies strictly between -1 and 1;
        // SheZhengZhi then lifts negatives into (0, 1]. For example, dushu -90 gives -0.25, which
        // becomes 0.75.
        dushuchuli = dushu % 360 / 360;
        
        neihuan.transform.localEulerAngles = new Vector3(0, 90, 90 - dushu);
        
        switch (myChar)
        {
            // At fraction 0.25, CaCulateTwo computes 4*0.25-1 = 0 and clamps it up to 0.5, so the
            // yellow image never drops below half alpha.
            case LineCharacter.PianZhenGuang:
                p = CaCulateTwo(SheZhengZhi(dushuchuli));
                Guangban.color = new Color(1, 1, 0, p);
                break;
            case LineCharacter.XianPianZhenGuang:
                // CaCulateOne can reach zero alpha; at fraction 0.75 its last branch gives 0.
                p = CaCulateOne(SheZhengZhi(dushuchuli));
                Guangban.color = new Color(1, 0, 0, p);
                break;
            // CaCulateThree returns 1 for any input, so this case stays fully opaque white
            // whatever the angle.
            case LineCharacter.ZiRanGuang:
                p = CaCulateThree(SheZhengZhi(dushuchuli));
                Guangban.color = new Color(1, 1, 1, p);
                break;
        }
        // t1 shows 90 - dushu rounded to a whole number; t3 shows the fraction after SheZhengZhi.
        t1.text ="进入"+(90-dushu).ToString("f0");
        t2.text ="dushuchuli是"+ dushuchuli;
        t3.text ="p是"+SheZhengZhi(dushuchuli);
    }

    /// <summary>
    /// Adds 1 until the value is positive: 0 becomes 1, -0.25 becomes 0.75, and positive values
    /// pass through unchanged. Since TEST's fraction is above -1, the recursion goes at most one
    /// level deep there.
    /// </summary>
    private float SheZhengZhi(float t)
    {
        if (t > 0)
            return t;
        t++;
        return SheZhengZhi(t);
    }


    /// <summary>
    /// Steps the angle up by DuShuDetal and refreshes the display without any touch input.
    /// </summary>
    public void text1()
    {
        dushu += DuShuDetal;
        TEST();
    }


    /// <summary>
    /// Triangle wave with alpha 1 at 0, 0.5 and 1, and 0 at 0.25 and 0.75; for example, 0.6 gives 3
    /// - 2.4 = 0.6.
    /// </summary>
    float CaCulateOne(float value)
    {
        if (value < 0.25f)
        {
            return 1 - 4 * value;
        }

        else if (value < 0.5f)
        {
            return 4 * value - 1;
        }

        else if (value < 0.75f)
        {
            return 3 - 4 * value;
        }

        else
        {
            return 4 * value - 3;
        }
    }
    /// <summary>
    /// Same triangle shape clamped to [0.5, 1]: 0.1 gives 0.6, while 0.3 gives 0.2, which is raised
    /// to 0.5.
    /// </summary>
    float CaCulateTwo(float value)
    {
        if (value < 0.25f)
        {
            return Mathf.Clamp(1 - 4 * value, 0.5f, 1);
        }
        else if (value < 0.5f)
        {
            return Mathf.Clamp(4 * value - 1, 0.5f, 1);
        }

        else if (value < 0.75f)
        {
            return Mathf.Clamp(3 - 4 * value, 0.5f, 1);
        }

        else
        {
            return Mathf.Clamp(4 * value - 3, 0.5f, 1);
        }
    }
    float CaCulateThree(float value)
    {
        return 1;
    }
    void Update()
    {
        CamCtr();
    }
}
