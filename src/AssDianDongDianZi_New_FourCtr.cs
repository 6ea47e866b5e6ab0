/*
 * Controls a waveform demo. Two sliders stretch the square and triangle wave images vertically and
 * speed up the curve animation, and a test action shows the demo UI while turning off finger
 * camera control. Start wires the slider listeners, then runs the entry animation and the delayed
 * camera homing. Each frame the C callback is handed to BoxBtnHelper.BoxBtnDo, and C starts the
 * test only for an object named shiboqi, also hiding the title. Close stops the curve, hides the
 * UI, shows the title again and turns camera control back on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AssDianDongDianZi_New_FourCtr : MonoBehaviour
{
    #region 成员变量
    public Slider PinLv;
    //频率
    public Slider FuZhi;
    //幅值
    public Image FangBo;   //方波曲线
    public Image SanJiaoBo;//三角波曲线
    public Animator QuXianAni;
    //曲线动画
    public GameObject[] objShow;
    //显示的UI
    public GameObject MainCam;
    //主摄像头
    public GameObject MoveCam;
    //移动摄像头
    Animator mainCtr;
    //动画进场控制器
    public float time;
    //刷新时间
    //摄像机归位值
    public int guiweiY;
    public int guiweiX;
    public int guiweiF;
    public GameObject Title;   //标题
    public float FuDu = 0.5f;   //幅度
    public float speedF = 1.2f; //速度幅度
    public AudioSource bgSounds;  //背景音乐
    #endregion
    #region 生命周期函数
    void Awake()
    {
        mainCtr = GetComponent<Animator>();
    }
    void Start()
    {
        SliderCtr();
        AniStart();
    }
    #endregion
    #region 动画开始与刷新的方法
    /// <summary>
    /// 开始动画方法
    /// </summary>
    void AniStart()
    {
        if (mainCtr)
        {
            mainCtr.Play("startAni");
        }
        StartCoroutine(waitForTime());
    }
    /// <summary>
    /// 刷新动画方法
    /// </summary>
    /// <returns>The for time.</returns>
    IEnumerator waitForTime()
    {
        yield return new WaitForSeconds(time);
        change();
        LookObjHelper_DianGong.SetGuiWei(guiweiY, guiweiX, guiweiF);
    }
    /// <summary>
    /// 刷新摄像头方法
    /// </summary>
    void change()
    {
        MainCam.SetActive(true);
        MoveCam.SetActive(false);
    }
    #endregion
    #region 滑块事件
    void SliderCtr()
    {
        FuZhi.onValueChanged.AddListener(delegate (float p)
        {
            FuZhiCtr(p);
        });
        PinLv.onValueChanged.AddListener(delegate (float p)
        {
            PinLvCtr(p);
        });
    }
    /// <summary>
    /// 幅值方法
    /// </summary>
    /// <param name="p">幅值的 "0-1"</param>
    void FuZhiCtr(float p)
    {
        // Only the Y scale changes: with FuDu 0.5, a slider value of 1 gives a height of 1.5 and 0
        // keeps the original 1.
        FangBo.rectTransform.localScale = new Vector3(1, 1 + FuDu * p, 1);
        SanJiaoBo.rectTransform.localScale = new Vector3(1, 1 + FuDu * p, 1);
    }
    /// <summary>
    /// 频率方法
    /// </summary>
    /// <param name="p">频率 0-1</param>
    void PinLvCtr(float p)
    {
        // With speedF 1.2, p = 0.5 gives a speed of 1.6; slider values of 0 or more never make the
        // curve slower than normal speed.
        QuXianAni.speed = 1 + p * speedF;
    }
    #endregion
    #region 电脑点击区域
    /// <summary>
    /// 电脑测试按钮
    /// </summary>
    public void CeShiBtn()
    {
        QuXianAni.Play("Start");
        open(true);
        // Camera dragging and zooming stay off until Close calls SetCanDo(true) or the
        // LookObjHelper_DianGong instance is destroyed.
        LookObjHelper_DianGong.SetCanDo(false);
    }
    /// <summary>
    /// 关闭方法
    /// </summary>
    public void Close()
    {
        QuXianAni.Play("None");
        open(false);
        Title.SetActive(true);
        LookObjHelper_DianGong.SetCanDo(true);
    }
    /// <summary>
    /// 显示方法
    /// </summary>
    /// <param name="fs">True OR False</param>
    public void open(bool fs)
    {
        if (objShow.Length > 0)
        {
            for (int i = 0; i < objShow.Length; i++)
            {
                objShow[i].SetActive(fs);
            }
        }
    }
    #endregion
    #region 真机点击区域
    public void C(GameObject obj)
    {
        if (obj.name == "shiboqi")
        {
            CeShiBtn();
            Title.SetActive(false);
        }
    }
    #endregion
    void OnEnable()
    {
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }
    void Update()
    {
        BoxBtnHelper.BoxBtnDo(C);
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }
}
