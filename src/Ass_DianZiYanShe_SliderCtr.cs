/*
 * Turns a slider value from 0 to 1 into the demo's readout. I(p) gives a current value that sets
 * the needle angle. The slider also drives the curve fill, particle speed, lifetime, emission and
 * cone angle, and the spot interval that Ass_DianZiYanShe_CtrBase reads through TeXiao. Start
 * resets the needle and curve, caches myParTwo's shape module and then listens for slider changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ass_DianZiYanShe_SliderCtr : MonoBehaviour
{
    public Slider mySlider;
    public ParticleSystem myParOne;
    public ParticleSystem myParTwo;
    /// <summary>
    /// Unity's shape module is a handle that writes through to myParTwo, so caching it once in Ini
    /// is enough.
    /// </summary>
    ParticleSystem.ShapeModule shape;

    public Text myText;

    public Image Curve;
    private float CurveFillAmount;

    public Transform zhizhen;

    public Ass_DianZiYanShe_NewCtrModel mymove;

    public float SpriteRate = 0.02f;
    private float IValue;

    private void Start()
    {
        Ini();
        mySlider.onValueChanged.AddListener((float p) =>
        {
            // IValue has to be set before ParTwo runs, because ParTwo's emission rate reads it.
            IValue = I(p);
            ParOne(p);
            ParTwo(p);
            CurveFillAmount = p;
            Curve.fillAmount = CurveFillAmount;
            zhizhen.localEulerAngles = new Vector3(0, 0, I(p));
        });
    }

    private void Ini()
    {
        IValue = 0;
        zhizhen.localEulerAngles = Vector3.zero;
        shape = myParTwo.shape;

        CurveFillAmount = 0;
        Curve.fillAmount = CurveFillAmount;
    }

    public void ZhiZhenClear()
    {
        zhizhen.localEulerAngles = Vector3.zero;
    }

    private float I(float v)
    {
        //佛系公式
        if (v < 0.2f)
        {
            // The value zigzags across the slider: 0.1 gives 35, 0.2 gives 55, 0.38 gives 10, 0.5
            // gives 34, 0.76 gives 15 and 0.95 gives 26.5.
            return v * 250f + 10;
        }

        if (v < 0.38f)
        {
            return (0.38f - v) * 250 + 10;
        }

        if (v < 0.57f)
        {
            return (v - 0.38f) * 200 + 10;
        }

        if (v < 0.76f)
        {
            return (0.76f - v) * 200 + 10;
        }

        if (v < 0.87f)
        {
            return (v - 0.76f) * 150 + 10 + 5;
        }

        return (1 - v) * 230f + 10f + 5f;
    }

    public float TeXiao(float p)
    {
        // The argument is ignored; the interval depends only on IValue. Below 20 it is SpriteRate
        // (0.02), below 40 it is 0.01, below 61 it is 0.004, and otherwise it is 0.2.
        if (IValue < 20f)
        {
            return SpriteRate;
        }
        else if (IValue < 40f)
        {
            return SpriteRate * 0.5f;
        }
        else if (IValue < 61f)
        {
            return SpriteRate * 0.2f;
        }
        return 0.2f;
    }


    /// <summary>
    /// 粒子反馈
    /// </summary>
    /// <param name="a"></param>
    private void ParOne(float a)
    {
        //0开始
        //1结束
        myParOne.startSpeed = (a * 0.4f + 0.6f) * 0.4f;
        // At a = 0 the speed is 0.24 and the lifetime 1.5; at a = 1 they are 0.4 and 0.9.
        myParOne.startLifetime = (-a * 0.4f + 1) * 1.5f;
    }

    private void ParTwo(float p)
    {
        myParTwo.startSpeed = (p * 0.2f + 0.8f) * 1;

        //粒子数量
        float Rate = Mathf.Clamp(IValue * 0.5f, 10f, 80f);
        // For example, IValue 55 gives 27.5 per second, while IValue 15 gives 7.5, which the clamp
        // raises to 10.
        myParTwo.emissionRate = Rate;

        //发射线
        shape.angle = -p*5 + 30;

    }
}
