/*
 * Drives a lesson scene by flying the main camera with iTween between three poses recorded at
 * Start: its own start pose, the blackcamera pose and the applycamera pose, with each flight
 * taking t seconds. The public mode methods for apply, analysis and demo set the canVoices and
 * canShouText flags, reset the angle i on the shared AssGuangDePianZhen_GameCtr, restart the
 * applied Animator and schedule the concept panel to close. Update then ties the UI to where the
 * camera is: the concept button appears only at the blackboard pose, and Inum is hidden whenever
 * the camera is away from its start pose.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using UnityEngine.UI;

public class AssGuangDePianZhen_GameCore : MonoBehaviour
{
   /// <summary>
    /// 出来什么东西
    /// </summary>
    public AssGuangDePianZhen_GameCtr myctr;

    #region camera
    public Camera main;
    public GameObject blackcamera;
    public GameObject applycamera;
    /// <summary>
    /// mian
    /// </summary>
    private Vector3 mainPos;
    /// <summary>
    /// black
    /// </summary>
    private Vector3 blackcameraPos;
    private Vector3 applycameraPos;
    //偏振棱镜的示数
    private Vector3 yanjingtargetPos;
    //偏振棱镜的四元数
    private Quaternion yanjingtargetRot;
    //摄像机的四元数
    private Quaternion mainRota;
    private Quaternion blackcameraRot;
    private Quaternion applycameraRot;
    #region moveTo的位置和旋转
    //小球的位置
    private Vector3 pukePos;

    //小球毛笔头的位置
    private Vector3 maobiPos;

    //小球的四元数
    private Quaternion pukeRot;
    //小球毛笔头的四元数
    private Quaternion maobiRot;
    //晶架旋转的四元数
    private Quaternion jingjia1Rot;
    private Quaternion jingjia2Rot;
    #endregion

    #endregion

    #region 知识点
    public GameObject gainian;
    //声音
    public AudioSource myaudio;
    public AudioClip clip1;
    /// <summary>
    /// 知识点文字
    /// </summary>
    private string GainianWord;
    private string GainianWord2;
    private char[] GainianTemp;

    public Text GainianText;
    private StringBuilder Gainianbuild1;
    /// <summary>
    /// 控制文字是不能跳转的开关
    /// </summary>
    private bool CanAppand;//不能叠加

   public GameObject m_buttonGainian;
   
    public GameObject MyapplyObj;
   /// <summary>
    /// 是否能出现出现文字
    /// </summary>
    public bool canShouText;
    /// <summary>
    /// 是否能出现声音
    /// </summary>
    private bool canVoices;
    #endregion 
    /// <summary>
    /// 触发角度的物体
    /// </summary>
    public GameObject Inum;
    //飞行时间
    public float t;
    bool showGainian=false;
    
    private float index;
    public GameObject[] applyObj;
    //应用的时候调用

    //偏振棱镜
    public GameObject yanjing;
    public GameObject yanjingtarget;
    //毕节
    public GameObject puke;
    public GameObject maobi;
    //晶架
    public GameObject jingjia1;
    public GameObject jingjia2;
    Animator myani;
    /// <summary>
    /// ini must come first because it fetches the Animator that the apply and reset methods play.
    /// recordPos then stores the start transforms that later flights use as their destinations.
    /// </summary>
    void Start()
    {
        ini();
        recordPos();
    }
    void ini()
    {
        myani = MyapplyObj.GetComponent<Animator>();
        #region 知识点
        GainianWord = "1、自然光与偏振光：光是横波，具有偏振性。在垂直于光传播方向的平面内，光振动各方向振幅都相等的为自然光；只在某一方向有光振动的为线偏振光；各方向光振动都有，但振幅不同的光叫部分偏振光。2、起偏与检偏：自然光通过某种装置后转变成偏振光的这一过程叫做起偏。起偏方法通常有两种，一种是通过3、马吕斯定律：光强为I0的线偏振光，当其振动方向与偏振片的偏振化方向的成a角时，则透过偏振片的光强为：";
        #endregion

    }
    #region 初始值记录
    /// <summary>
    /// 记录初始位置
    /// </summary>
    void recordPos()
    {
        // Recorded once, so moving these reference objects later in play does not change where the
        // camera flies. mainPos is also the point that Update and InumOccer test against.
        mainPos = main.transform.position;
        blackcameraPos = blackcamera.transform.position;
        mainRota = main.transform.rotation;
        blackcameraRot = blackcamera.transform.rotation;
        applycameraPos = applycamera.transform.position;
        applycameraRot = applycamera.transform.rotation;
        yanjingtargetPos = yanjingtarget.transform.position;
        yanjingtargetRot = yanjingtarget.transform.rotation;
        pukePos = puke.transform.position;
        maobiPos = maobi.transform.position;
        pukeRot = puke.transform.rotation;
        maobiRot = maobi.transform.rotation;
        jingjia1Rot = jingjia1.transform.rotation;
        jingjia2Rot = jingjia2.transform.rotation;
    }
    #endregion
   
    #region 示数归零
    /// <summary>
    /// i=0 只能通过0的线与波片上下重叠平面振动方片振动面重合的线得到光
    /// </summary>
    public void SetIToZero()
    {
        // The GameCtr reads angle 0 as full transmittance: getNum(0) is 0, so GetXianPianZhenGuang
        // gives |180 - 0| - 90 = 90, divided by 90 = 1.
        myctr.i = 0;
    }
    #endregion

    #region 黑板
    /// <summary>
    /// 去黑板
    /// </summary>
    public void moveToBlackBoard()
    {
        // The position and rotation tweens share the duration t, so the camera reaches both
        // together. Once it is within 0.05 of blackcameraPos, Update turns on the concept button.
        iTween.MoveTo(main.gameObject, blackcameraPos, t);
        iTween.RotateTo(main.gameObject, blackcameraRot.eulerAngles, t);//应该是自身的旋转
    }

    #endregion
    #region 转到应用摄像机位置
    /// <summary>
    /// 转到操作位置
    /// </summary>
    public void moveToApplycamera()
    {
        iTween.MoveTo(main.gameObject, applycameraPos, t);
        iTween.RotateTo(main.gameObject, applycameraRot.eulerAngles, t);//应该是自身的旋转
    }
    #endregion
    /// <summary>
    /// 可以显示知识点
    /// </summary>
    public void gainianActive()
    {
        // Update turns gainian off again on any frame the camera is away from the blackboard pose,
        // so the panel only stays up there.
        StartCoroutine(Active(gainian, 0, true));
    }
    /// <summary>
    /// 判断是否回到目的地
    /// </summary>
    /// <returns></returns>
    bool judgePos(Vector3 blackborad, Vector3 des)
    {
        float distance = Vector3.Distance(blackborad, des);
        // The camera counts as arrived within 0.05 world units: a camera 0.03 from the target
        // passes, one 0.06 away does not.
        if (distance < 0.05f)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 方法中调用的函数
    /// </summary>
    public void fenxiActive()
    {
       canShouText = false;
    }
    /// <summary>
    /// 协程
    /// </summary>
    IEnumerator Active(GameObject obj, float time, bool canShouText1)
    {
        yield return new WaitForSeconds(time);
        if (obj && canShouText1)
        {
            obj.SetActive(true);
        }
    }

    /// <summary>
    /// 当且仅当固定视角时触发
    /// </summary>
    public void InumOccer()
    {
        // At the start pose Inum is shown with no delay. Elsewhere the show waits t, the length of
        // the flight back, because Update hides Inum on every frame the camera is not at mainPos.
        if (judgePos(main.transform.position, mainPos))
        {
            StartCoroutine(Active(Inum, 0, true));
            print(t + "__" + true);
        }
        else {
            StartCoroutine(Active(Inum, t, true));
            print(0 + "__" + true);
        }
            
    }
    /// <summary>
    /// 回到mainCamera
    /// </summary>
    public void moveToMainCamera()
    {
        iTween.MoveTo(main.gameObject, mainPos, t);
        // The rotation target is a fixed Euler angle, not the recorded mainRota.
        iTween.RotateTo(main.gameObject, new Vector3(9.8333f, 49.9146f, 0), t);//应该是自身的旋转
    }
    /// <summary>
    /// 飞到固定视角
    /// </summary>
    public void fenxiBegin()
    {
        SetIToZero();//开始自然光
        if (clip1)
        {
            myaudio.clip = clip1;
        }
        // Only fenxiFinalCtr sets canVoices to true, and the apply and demo methods set it back to
        // false, so the clip plays in analysis mode.
        if (canVoices)
        {
            myaudio.Play();
        }
           
    }
    /// <summary>
    /// 禁止应用的游戏物体
    /// </summary>
    void applyCtr()
    {
        foreach (GameObject obj in applyObj)
        {
            obj.SetActive(false);
        }
        StartCoroutine(applyAni());
    }
    void pukeAni()
    {
        myani.Play("pukeAnimation");
    }
    /// <summary>
    /// 应用
    /// </summary>
    public void applyFinalCtr()
    {
        canVoices = false;
        canShouText = false;
        applyCtr();
        StartCoroutine(fenxiClose());
    }
    /// <summary>
    /// 分析
    /// </summary>
    public void fenxiFinalCtr()
    {
        // Order matters: the Animator is reset and the flight to mainPos starts before InumOccer
        // runs. InumOccer therefore normally sees the camera still away and delays Inum by t.
        canVoices = true;
        canShouText = false;
        Applyplaynone();
        moveToMainCamera();
        SetIToZero();
        InumOccer();
        StartCoroutine(fenxiClose());
    }
    /// <summary>
    /// 演示
    /// </summary>
    public void yanshiFinalCtr()
    {
        canVoices = false;
        canShouText = false;
        moveToMainCamera();
        Applyplaynone();
    }
    /// <summary>
    /// 关闭知识点
    /// </summary>
    /// <returns></returns>
    IEnumerator fenxiClose()
    {
        yield return new WaitForSeconds(t);
        gainian.SetActive(false);
    }


    /// <summary>
    /// 动画结束后关闭
    /// </summary>
    IEnumerator applyAni()
    {
        StartCoroutine(fenxiClose());
        // If the camera already sits at the apply pose, the puke animation plays at once.
        // Otherwise the camera flies there and waits t, so the animation starts when it lands.
        if (judgePos(main.transform.position, applycameraPos))
        {
            pukeAni();
        }
        else
        {
            moveToApplycamera();
            yield return new WaitForSeconds(t);
            pukeAni();
        }
    }
    /// <summary>
    /// 动画播放空
    /// </summary>
    IEnumerator applynone()
    {
        // With t = 2 the state is replayed at about 1.82 s and again at about 3.82 s after the
        // call, on top of the immediate Play in Applyplaynone.
        yield return new WaitForSeconds(t / 1.1f);
        myani.Play("New State");
        yield return new WaitForSeconds(t);
        myani.Play("New State");
        yield return new WaitForSeconds(t / .9f);
    }
    /// <summary>
    /// 同步播放空
    /// </summary>
    public void Applyplaynone()
    {
        myani.Play("New State");
        StartCoroutine(applynone());
    }
    void Update()
    {
        if (judgePos(main.transform.position, blackcameraPos))
        {
            m_buttonGainian.gameObject.SetActive(true);
        }
        else
        {
            m_buttonGainian.gameObject.SetActive(false);
            gainian.SetActive(false);
        }
        if (!judgePos(main.transform.position, mainPos))
        {
            Inum.SetActive(false);
        }
    }
}
