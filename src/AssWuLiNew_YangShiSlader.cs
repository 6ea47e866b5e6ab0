/*
 * Drives the same rotation display from a Scrollbar instead of touches. Each value change P in 0–1
 * turns zhenzhi and RotateJingPian by P*360 degrees and sets Guangban's colour and alpha from the
 * curve chosen by myChar. The listener is added in Start and relies on myScroll, which Awake
 * fetches from this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssWuLiNew_YangShiSlader : MonoBehaviour
{
    private Scrollbar myScroll;
    public Image Guangban;
    private float ratio;
    public LineCharacter myChar;
    public GameObject RotateJingPian;
    public Transform zhenzhi;

    void Awake()
    {

        myScroll = GetComponent<Scrollbar>();
    }

    void Start()
    {
        myScroll.onValueChanged.AddListener((P) =>
        {
            // The computed alpha is also stored in ratio through the out parameter.
            CanCulate(myChar, out ratio, P);
            print("参数为："+P);
            zhenzhi.localEulerAngles = new Vector3(0, 0, P * 360);
            // RotateJingPian turns opposite to zhenzhi and is offset by 90 degrees; at P 0.25 its
            // z is 0 while zhenzhi's is 90.
            RotateJingPian.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, -P * 360+90));
        });
    }

    private void CanCulate(LineCharacter myChar, out float p, float value)
    {
        switch (myChar)
        {
            case LineCharacter.PianZhenGuang:
                p = CaCulateTwo(value);
                Guangban.color = new Color(1, 1, 0, p);
                break;
            case LineCharacter.XianPianZhenGuang:
                p = CaCulateOne(value);
                Guangban.color = new Color(1, 0, 0, p);
                break;
            case LineCharacter.ZiRanGuang:
                p = CaCulateThree(value);
                Guangban.color = new Color(1, 1, 1, p);
                break;
            // Keeps p definitely assigned, as out requires, by passing the raw value through for
            // any other enum value.
            default:
                p = value;
                break;
        }
    }

    /// <summary>
    /// Triangle wave 1-4v, 4v-1, 3-4v, 4v-3: 1 at 0, 0 at 0.25; for example 0.3 gives 0.2.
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
    /// Sawtooth in which each quarter falls from 1 toward 0 and then jumps back, clamped to [0.2,
    /// 1]. For example, 0.3 gives 2 - 1.2 = 0.8, 0.45 gives 0.2 after clamping, and 1 gives 0,
    /// raised to 0.2.
    /// </summary>
    float CaCulateTwo(float value)
    {
        if (value < 0.25f)
        {
            return Mathf.Clamp(1 - 4 * value, 0.2f, 1);
        }
        else if (value < 0.5f)
        {
            return Mathf.Clamp(2 - 4 * value, 0.2f, 1);
        }

        else if (value < 0.75f)
        {
            return Mathf.Clamp(3 - 4 * value, 0.2f, 1);
        }

        else
        {
            return Mathf.Clamp(4 - 4 * value, 0.2f, 1);
        }
    }
    float CaCulateThree(float value)
    {
        return 1;
    }
    void Update()
    {

    }
}
