/*
 * Drives a phase and amplitude demo in which an arrow rotates and its sine projection is drawn,
 * both controlled by two sliders. Every frame Update caches both sliders and refreshes the labels,
 * then checks the animator's progress. It then redraws the arrow, the projection lines and the
 * labels, taking the pose from the animated curve fill while isAniCtrQuXian is true and from the
 * slider phase otherwise. The play button cycles through start, pause and replay, depending on the
 * animator's state, whether the cover image is visible and the finished flag that SetProgressValue
 * sets. Moving a slider cancels playback and returns to the static preview.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AssDianGongDianZi_XuanZhuanYouXianCtr : MonoBehaviour {
    public Image Ima_curve;
    public Slider mSlider_amplitude;
    public Slider mSlider_phase;
    public Image myline;
    public Image YuanXuXian;
    public Image lineArrow;
    public Image lineVer;
    public Animator AniCtr;
    public Animator cebiankuaiAni;
    private float valueSlider_amplitude;
    private float valueSlider_phase;
    public Button PlayBtn;
    public Image Coverbtn;
    private int indexScale;
    public Image QuxianAni;
    private bool isAniCtrQuXian;
    public Text dushuResult;
    public Text dushuResult2;
    public Text Uword;
    public RectTransform content;
    AnimatorStateInfo info;
    /// <summary>
    /// Both factors stretch the animator's normalizedTime before it is compared with the phase:
    /// this one to detect the end of playback, the next one to fill the progress bar.
    /// </summary>
    public float Float_ValueAniStopCompensation = 1.3f;
    public float Float_ValueAniCompensation = 1.3f;
    public Image ArrowUp_Up;
    public Image ArrowUp_Down;
    public RectTransform wordULeft;
    public Image ArrowDown_Up;
    public Image ArrowDown_Down;
    public RectTransform TextRightwt;
    public Image lineRightActive;
    public Text RightDushu;
    public Text fuzhiDushu;
    public Image progressImg;

    public Image ratioDegree;
    public Image ratiodegreearrow;

    // Use this for initialization
    void Start () {
        ini();
    }
    /// <summary>
    /// Every flag starts false, so the first frames draw the static slider preview with the
    /// annotation arrows and labels hidden.
    /// </summary>
    private void ini()
    {
        isAniCtrQuXian = false;
        isBofangWanCheng = false;
        canBofang = false;
        indexScale = 0;
        PlayBtn.onClick.AddListener(() => { mBtPlayEvent3(); });
        mSlider_amplitude.onValueChanged.AddListener(Toggleevent);
        mSlider_phase.onValueChanged.AddListener(Toggleevent);
        MakeBiaoZhuDespear();
    }
    public void StartAni()
    {
        cebiankuaiAni.Play("AniStart");
    }
    /// <summary>
    /// Runs on any change to either slider. It sends the animator back to its idle state, stops the
    /// ten-second timer, empties the progress bar and hides the animated curve, so the next frames
    /// draw the static preview for the new values.
    /// </summary>
    void Toggleevent(float k)
    {
        AniCtr.Play("New State");
        isAniCtrQuXian = false;
        MakeBiaoZhuDespear();
        AniCtr.speed = 1;
        progressImg.fillAmount = 0;
        StopAllCoroutines();
        QuxianAni.gameObject.SetActive(false);
        print(mSlider_phase.value);
    }
    /// <summary>
    /// From idle, or from a pause (cover visible), this starts playback; while playing it pauses;
    /// once SetProgressValue has marked playback finished, it rebinds the animator and starts over.
    /// </summary>
    void mBtPlayEvent3()
    {
        QuxianAni.gameObject.SetActive(true);
        AniCtr.speed = 1;
        info = AniCtr.GetCurrentAnimatorStateInfo(0);
        if (!isBofangWanCheng)
        {
            if (info.IsName("New State"))
            {
                Coverbtn.gameObject.SetActive(false);
                AniBegin();
                AniCtr.speed = 1;
                print("动画播放");
                MakeBiaoZhuDespear();
                canBofang = false;
            }
            else 
            {
                if (Coverbtn.gameObject.activeInHierarchy)
                {
                    Coverbtn.gameObject.SetActive(false);
                    AniBegin();
                    AniCtr.speed = 1;
                    print("动画播放");
                    MakeBiaoZhuDespear();
                    canBofang = false;
                }
                else
                {
                    // Pausing freezes the animator and stops the timer coroutine, so
                    // isAniCtrQuXian stays true and Update keeps drawing from the frozen curve
                    // fill, with the stop annotations shown for that pose.
                    AniCtr.speed = 0;
                    Coverbtn.gameObject.SetActive(true);
                    StopAllCoroutines();
                    SetSomthingWhenAniStop();
                    print("动画暂停");
                }
            }

            
           
      
        }else
        {
            StopAllCoroutines();
            Coverbtn.gameObject.SetActive(false);
            // Rebind returns the animator to its default state before PlayAni starts again; the
            // MakeBiaoZhuDespear call after SetSomthingWhenAniStop hides the labels and arrows
            // that call just showed.
            AniCtr.Rebind();
            AniBegin();
            AniCtr.speed = 1;
            SetSomthingWhenAniStop();
            MakeBiaoZhuDespear();
            canBofang = false;
            print("动画重播");
            

        }
    
    }
    /// <summary>
    /// isBofangWanCheng marks playback as past its end point; canBofang makes the freeze at that
    /// point happen once per run, and every start path clears it.
    /// </summary>
    private bool isBofangWanCheng;
    private bool canBofang;
    void SetProgressValue()
    {
        AnimatorStateInfo info = AniCtr.GetCurrentAnimatorStateInfo(0);
        if (info.IsName("PlayAni"))
        {
            // Playback counts as finished once normalizedTime times 2 times the stop factor passes
            // phase + 1; with phase 0.25 and factor 1.3, that means normalizedTime above 1.25/2.6,
            // about 0.48.
            if (info.normalizedTime * 2 * Float_ValueAniStopCompensation > valueSlider_phase + 1)
            {
                isBofangWanCheng = true;
                print("播放完成");
                if (!canBofang)
                {
                    AniCtr.speed = 0;
                    progressImg.fillAmount = 0;
                    canBofang = true;
                    Coverbtn.gameObject.SetActive(true);                  
                   
                   
                }
            }else
                {
                    isBofangWanCheng = false;
                    print("aniState.normalizedTime" + info.normalizedTime);
                    print("mSlider_phase.value" + mSlider_phase.value);
                    // The bar fill is normalizedTime times the factor, minus the phase; it starts
                    // once that product passes the phase and stops updating at 0.99. With phase
                    // 0.25, factor 1.3 and normalizedTime 0.4, the fill is 0.27.
                    if (progressImg.fillAmount < 0.99f && info.normalizedTime * Float_ValueAniCompensation > mSlider_phase.value)
                    {
                        progressImg.fillAmount = info.normalizedTime * Float_ValueAniCompensation - mSlider_phase.value;
                    }
                    
                }
            
            
            
        }
        else
        {
            // Outside PlayAni, for example after a slider change sent the animator to idle, the
            // finished flag is cleared, so the play button starts playback instead of replaying.
            isBofangWanCheng = false;

        }
    }
    /// <summary>
    /// Turns curve mode on and starts the ten-second timer that turns it off; any StopAllCoroutines
    /// call therefore leaves curve mode on.
    /// </summary>
    private void AniBegin()
    {
        isAniCtrQuXian = true;
        AniCtr.Play("PlayAni");
        StartCoroutine(WaitForFalse());

    }
    IEnumerator WaitForFalse()
    {
        ratioDegree.fillAmount = 0;
        ratiodegreearrow.gameObject.SetActive(false);
        yield return new WaitForSeconds(10);
        isAniCtrQuXian = false;
        ratiodegreearrow.gameObject.SetActive(false);
    }
    public void ButtonScale()
    {
        // Odd presses tween content larger over 2 seconds and move it to (60,50); even presses
        // tween it back to 0.8 at the origin. The position jumps at once, while only the scale is
        // tweened.
        indexScale+=1;
        if (indexScale % 2 == 1)
        {
            iTween.ScaleTo(content.gameObject, new Vector3(1.15f, 1.12f, 1), 2);
            content.transform.localPosition = new Vector3(60, 50, 0);
        }
        else
        {
            iTween.ScaleTo(content.gameObject, new Vector3(0.8f, 0.8f, 0.8f), 2);
            content.transform.localPosition = new Vector3(0, 0, 0);
        }          

    }
    private int indexScale2;
    public Transform Content2;
    public void ButtonScaleTwo()
    {
        indexScale2+= 1;
        if (indexScale2 % 2 == 1)
        {
            iTween.ScaleTo(Content2.gameObject, new Vector3(1.5f, 1.5f, 1), 2);
            Content2.localPosition = new Vector3(60, 0, 0);
        }
        else
        {
            iTween.ScaleTo(Content2.gameObject, new Vector3(1f, 1f, 1), 2);
            Content2.localPosition = new Vector3(0, 0, 0);
        }

    }
    // Update is called once per frame
    void Update () {
        // Slider values are cached before the progress check and the drawing use them; exactly one
        // of the two drawing routines runs each frame.
        SetSomeValue();
        SetProgressValue();
        
        if (!isAniCtrQuXian)
            SetSomethingWithoutAniPlaying();
        if (isAniCtrQuXian)
            SetSomethingWhenAniPlaying();
	}
    void SetSomeValue()
    {
        valueSlider_amplitude = mSlider_amplitude.value;
        valueSlider_phase = mSlider_phase.value;
        // With phase 0.25 the labels read 90°, and with amplitude 1 the factor label reads 1.50.
        dushuResult.text = (valueSlider_phase * 360).ToString("0") + "°";
        dushuResult2.text = (valueSlider_phase * 360).ToString("0") + "°";
        RightDushu.text = (valueSlider_phase * 360).ToString("0") + "°";
        fuzhiDushu.text = (valueSlider_amplitude * 0.5f + 1.0f).ToString("0.00");
    }
    void MakeBiaoZhuDespear()
    {
        TextRightwt.gameObject.SetActive(false);
        wordULeft.gameObject.SetActive(false);
        ArrowUp_Up.gameObject.SetActive(false);
        ArrowUp_Down.gameObject.SetActive(false);
        ArrowDown_Up.gameObject.SetActive(false);
        ArrowDown_Down.gameObject.SetActive(false);
    }

    /// <summary>
    /// The sign test depends only on the sine, because the amplitude factor is positive for any
    /// amplitude above -2. A curve fill from 0 to 1 covers 4π, which is two full turns.
    /// </summary>
    void SetSomthingWhenAniStop()
    {
        TextRightwt.gameObject.SetActive(true);
        wordULeft.gameObject.SetActive(true);
        if ((Mathf.Sin(QuxianAni.fillAmount * Mathf.PI * 4) * (mSlider_amplitude.value * 0.5f + 1.0f)) * (0.5f) > 0)
        {
            ArrowUp_Up.gameObject.SetActive(true);
            ArrowUp_Down.gameObject.SetActive(false);
            ArrowDown_Up.gameObject.SetActive(false);
            ArrowDown_Down.gameObject.SetActive(true);
            wordULeft.transform.localPosition = new Vector3(-288, (370 * Mathf.Sin(QuxianAni.fillAmount * Mathf.PI * 4)) * (valueSlider_amplitude * 0.5f + 1.0f) * 0.25f, 0);
            lineRightActive.rectTransform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            ArrowUp_Up.gameObject.SetActive(false);
            ArrowUp_Down.gameObject.SetActive(true);
            ArrowDown_Up.gameObject.SetActive(true);
            ArrowDown_Down.gameObject.SetActive(false);
            lineRightActive.rectTransform.localScale = new Vector3(1, 1, 1);
            wordULeft.transform.localPosition = new Vector3(-288, (370 * Mathf.Sin(QuxianAni.fillAmount * Mathf.PI * 4)) * (valueSlider_amplitude * 0.5f + 1.0f) * (0.25f), 0);
        }
        // The right label moves 380 units per unit of (2·fill − phase). It hides when 370 times
        // that value exceeds 383, or while 2·fill is still below the phase. With phase 0.25 and
        // fill 0.5, it sits at x 652 and stays shown.
        TextRightwt.transform.localPosition = new Vector3(367 + 380 * (QuxianAni.fillAmount * 2 - valueSlider_phase), -22, 0);
        lineRightActive.fillAmount = Mathf.Abs(Mathf.Sin(QuxianAni.fillAmount * Mathf.PI * 4) * (valueSlider_amplitude * 0.5f + 1.0f)) * (0.175f);
        if (370 * (QuxianAni.fillAmount * 2 - valueSlider_phase) > 383 || QuxianAni.fillAmount * 2 < valueSlider_phase )
        {
            TextRightwt.gameObject.SetActive(false);
        }

    }
    void SetSomethingWhenAniPlaying()
    {
        QuxianAni.GetComponent<RectTransform>().localScale = new Vector3(0.56f, 1 + valueSlider_amplitude * 0.5f, 1);
        QuxianAni.GetComponent<RectTransform>().localPosition = new Vector3(189 - valueSlider_phase * 382, 2, 0);
        // Updates only while the fill lies between phase/2 and phase/2 + 0.501, just over one turn
        // of the angle fill·4π. With amplitude 0 and fill 0.1875, the angle is 0.75π, so myline
        // sits at 370·0.707·0.5 + 2.5 ≈ 133.
        if (QuxianAni.fillAmount > valueSlider_phase / 2 && QuxianAni.fillAmount < valueSlider_phase / 2 + 0.501f)
        {
            myline.GetComponent<RectTransform>().localPosition = new Vector3(0, (370 * Mathf.Sin(QuxianAni.fillAmount * Mathf.PI * 4)) * (valueSlider_amplitude * 0.5f + 1.0f) * (0.5f) + 2.5f, 0);
            YuanXuXian.GetComponent<RectTransform>().localScale = new Vector3(1 + valueSlider_amplitude * 0.5f, 1 + valueSlider_amplitude * 0.5f, 1);
            ratiodegreearrow.gameObject.SetActive(true);
            ratioDegree.fillAmount = (QuxianAni.fillAmount * 2 - 0.05f) % 1;
            ratiodegreearrow.rectTransform.localRotation = Quaternion.EulerAngles(new Vector3(0, 0, QuxianAni.fillAmount * 4 * Mathf.PI - 108 * Mathf.Deg2Rad));
            lineArrow.GetComponent<RectTransform>().localScale = new Vector3(1 + valueSlider_amplitude * 0.5f, 1, 1);
            lineArrow.GetComponent<RectTransform>().localRotation = Quaternion.EulerAngles(new Vector3(0, 0, QuxianAni.fillAmount * 4 * Mathf.PI));
            if ((Mathf.Sin(QuxianAni.fillAmount * Mathf.PI * 4) * (mSlider_amplitude.value * 0.5f + 1.0f)) * (0.5f) > 0)
            {
                // lineVer's width is the size of the projection; a negative sine is drawn by
                // mirroring with x scale -1 instead of using a negative width.
                lineVer.GetComponent<RectTransform>().sizeDelta = new Vector2(370*((Mathf.Sin(QuxianAni.fillAmount * Mathf.PI * 4)) * (valueSlider_amplitude * 0.5f + 1.0f)) * (0.5f), 5);
                lineVer.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            }
            else
            {
                lineVer.GetComponent<RectTransform>().sizeDelta = new Vector2((370 * -1)*(Mathf.Sin(QuxianAni.fillAmount * Mathf.PI * 4) * (valueSlider_amplitude * 0.5f + 1.0f) * (0.5f)) , 5);
                lineVer.GetComponent<RectTransform>().localScale = new Vector3(-1, 1, 1);
            }
            Uword.GetComponent<RectTransform>().localPosition = new Vector3(-535, (370 * Mathf.Sin(QuxianAni.fillAmount * Mathf.PI * 4)) * (valueSlider_amplitude * 0.5f + 1.0f) * (0.5f) + 20, 0);
        }
    }
    void SetSomethingWithoutAniPlaying()
    {
        // In the static preview the angle is phase·2π radians, which matches the phase·360 degree
        // label; the ratio arrow is hidden below phase 0.1.
        if (valueSlider_phase < 0.1f)
            ratiodegreearrow.gameObject.SetActive(false);
        else
            ratiodegreearrow.gameObject.SetActive(true);
        ratioDegree.fillAmount = valueSlider_phase / 1;
        ratiodegreearrow.rectTransform.localRotation = Quaternion.EulerAngles(new Vector3(0, 0, valueSlider_phase * 4 * Mathf.PI / 2 - 108 * Mathf.Deg2Rad));
        RightDushu.rectTransform.localPosition = new Vector3(245 - valueSlider_phase * 382.5f, -26f, 0);
        // The curve slides left 382.5 units per unit of phase; with phase 0.25 and amplitude 0, it
        // sits near x 408, and myline sits at 370·0.5 + 2.5 = 187.5.
        Ima_curve.GetComponent<RectTransform>().localPosition = new Vector3(504 - valueSlider_phase * 382.5f, -4, 0);
        Ima_curve.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 1 + valueSlider_amplitude * 0.5f, 1);
        myline.GetComponent<RectTransform>().localPosition = new Vector3(0, (370 * Mathf.Sin(valueSlider_phase * 4 * Mathf.PI / 2)) * (valueSlider_amplitude * 0.5f + 1.0f) * (0.5f) + 2.5f, 0);
        YuanXuXian.GetComponent<RectTransform>().localScale = new Vector3(1 + valueSlider_amplitude * 0.5f, 1 + valueSlider_amplitude * 0.5f, 1);
        lineArrow.GetComponent<RectTransform>().localScale = new Vector3(1 + valueSlider_amplitude * 0.5f, 1, 1);
        lineArrow.GetComponent<RectTransform>().localRotation = Quaternion.EulerAngles(new Vector3(0, 0, valueSlider_phase * 4 * Mathf.PI / 2));
        if ((Mathf.Sin(valueSlider_phase * 4 * Mathf.PI / 2) * (valueSlider_amplitude * 0.5f + 1.0f)) * (0.5f) > 0)
        {
            lineVer.GetComponent<RectTransform>().sizeDelta = new Vector2(370 * ((Mathf.Sin(valueSlider_phase * 4 * Mathf.PI / 2)) * (valueSlider_amplitude * 0.5f + 1.0f)) * (0.5f), 5);
            lineVer.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
        else
        {
            lineVer.GetComponent<RectTransform>().sizeDelta = new Vector2((370 * -1) * (Mathf.Sin(valueSlider_phase * 4 * Mathf.PI / 2) * (valueSlider_amplitude * 0.5f + 1.0f) * (0.5f)), 5);
            lineVer.GetComponent<RectTransform>().localScale = new Vector3(-1, 1, 1);

        }
        Uword.GetComponent<RectTransform>().localPosition = new Vector3(-540, 370 * Mathf.Sin(valueSlider_phase * 2 * Mathf.PI) * (valueSlider_amplitude * 0.5f + 1.0f) * (0.5f) + 20, 0);
    }
}
