/*
 * Plays two reference-frame scenes through public entry points. Ini resets everything to a stopped
 * state with the two choice buttons showing. XiaoCheCanKaoXi and DiMianCanKaoXi each hide those
 * buttons, show the reset button and start their own mix of Animator states. Each private helper
 * plays one named state or toggles objects. whells and humans need two entries and clocks needs
 * four.
 */
using UnityEngine;

public class ar_wuli_zhongman : MonoBehaviour
{
    public Animator bgani;

    public Animator[] whells;

    public Animator[] humans;

    public Animator arrow;

    public Animator clock;

    public Animator[] clocks;

    public Animator car;

    public GameObject[] twoBtns;

    public GameObject resetbtn;

    void Start()
    {
        Ini();
    }
    /// <summary>
    /// 大楼停止
    /// </summary>
    void BgStop()
    {
        bgani.Play("buildstop");
    }

    void BgStart()
    {
        bgani.Play("buildstartAni");
    }

    void wheelStop()
    {
        whells[0].Play("wheelStop");
        whells[1].Play("wheelStop");
    }

    void wheelStart()
    {
        whells[0].Play("wheelStart");
        whells[1].Play("wheelStart");
    }

    void humanStop()
    {
        humans[0].Play("carhumanstop");
        humans[1].Play("goundhumanstop");
    }

    /// <summary>
    /// The first person keeps animating while the second is hidden, as the car-based scene
    /// requires.
    /// </summary>
    void humanHide()
    {
        humans[0].Play("startCarhuman");
        humans[1].gameObject.SetActive(false);
    }

    void humenStart()
    {
        humans[0].Play("startCarhuman");
        humans[1].Play("start");
        humans[0].gameObject.SetActive(true);
        humans[1].gameObject.SetActive(true);
    }

    /// <summary>
    /// Both people are reactivated first because humanHide may have left the second one inactive.
    /// </summary>
    void humenIni()
    {
        humans[0].gameObject.SetActive(true);
        humans[1].gameObject.SetActive(true);
        humans[0].Play("carhumanstop");
        humans[1].Play("goundhumanstop");
    }

    void ClockGound4Stop()
    {
        clocks[0].Play("clockstop");
        clocks[1].Play("clockstop");
        clocks[2].Play("clockstop");
        clocks[3].Play("clockstop");
    }

    /// <summary>
    /// The clocks are activated before playing because Ini and XiaoCheCanKaoXi leave them hidden.
    /// </summary>
    void ClockGound4Start()
    {
        clocks[0].gameObject.SetActive(true);
        clocks[1].gameObject.SetActive(true);
        clocks[2].gameObject.SetActive(true);
        clocks[3].gameObject.SetActive(true);
        clocks[0].Play("clockstart");
        clocks[1].Play("clockstart");
        clocks[2].Play("clockstart");
        clocks[3].Play("clockstart");
    }

    void ClockGound4Hide()
    {
        clocks[0].gameObject.SetActive(false);
        clocks[1].gameObject.SetActive(false);
        clocks[2].gameObject.SetActive(false);
        clocks[3].gameObject.SetActive(false);
    }

    void ClockCarStop()
    {
        clock.Play("clockstop");
    }

    void ClockCarStart()
    {
        clock.Play("clockstart");
    }

    void arrowStop()
    {
        arrow.Play("stop");
    }

    void arrowZhiStart()
    {
        arrow.Play("tanzhistart");
    }

    void arrowWanStart()
    {
        arrow.Play("tanwanstart");
    }

    void carStart()
    {
        car.Play("carmove");
    }

    void carStop()
    {
        car.Play("carstop");
    }

    void carShake()
    {
        car.Play("carShake");
    }

    void resetHide()
    {
        resetbtn.gameObject.SetActive(false);
    }

    void resetOccur()
    {
        resetbtn.gameObject.SetActive(true);
    }

    void TwoBtnHide()
    {
        for (int i = 0; i < twoBtns.Length; i++)
        {
            twoBtns[i].SetActive(false);
        }
    }

    void TwoBtnOccur()
    {
        for (int i = 0; i < twoBtns.Length; i++)
        {
            twoBtns[i].SetActive(true);
        }
    }

    /// <summary>
    /// Returns every part to its stopped state, so it can follow either scene without calling
    /// anything else first.
    /// </summary>
    public void Ini()
    {
        TwoBtnOccur();
        resetHide();
        carStop();
        humenIni();
        ClockGound4Hide();
        arrowStop();
        ClockCarStop();
        BgStop();
        wheelStop();
    }

    /// <summary>
    /// Differs from DiMianCanKaoXi: the car shakes instead of moving, the ground person and ground
    /// clocks are hidden, the building background runs, and the arrow plays tanzhistart.
    /// </summary>
    public void XiaoCheCanKaoXi()
    {
        TwoBtnHide();
        carShake();
        humanHide();
        ClockGound4Hide();
        arrowZhiStart();
        ClockCarStart();
        BgStart();
        wheelStart();
        resetOccur();
    }

    /// <summary>
    /// The car moves while the building background stays stopped, all four ground clocks run, and
    /// the arrow plays tanwanstart; the wheels and car clock start in both scenes.
    /// </summary>
    public void DiMianCanKaoXi()
    {
        TwoBtnHide();
        carStart();
        humenStart();
        ClockGound4Start();
        arrowWanStart();
        ClockCarStart();
        BgStop();
        wheelStart();
        resetOccur();
    }

    void Update()
    {

    }
}
