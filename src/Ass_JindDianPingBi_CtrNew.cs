/*
 * Extends the base lesson controller with a powered-switch demo. YanShiDo swaps to moveCam and
 * plays the start clip on MainCtr. When MainEvent raises PlayWithElc, moveEvents shows a hint and
 * arms CanClick, and Update waits for a touch or the C key. It then turns the switch KAIGUAN one
 * degree per frame, after which dianjideshijian returns to the main camera and plays skill01 on
 * the outside figure two seconds later. A PlayWithElc from e separately freezes that figure and
 * shows NewLight. CloseAllWindow, the mode hooks and AddReset reset cameras, animators and visible
 * objects through ini2 and ReSetButton.
 */
using System;
using UnityEngine;

public class Ass_JindDianPingBi_CtrNew : Ass_JindDianPingBi_CtrBase
{
    //动画
    public Animator longziAni;
    //Debug
    public bool isDebug;

    //显示的物体
    public GameObject[] ObjShow;

    //背景音乐

    public AudioSource bgSounds;

    //文字
    public UnityEngine.UI.Text dianyuanqidong;


    //电源开关
    public GameObject KAIGUAN;

    //开关转动
    private bool canrotate;
    //电流声音
    public GameObject AudioOne;

    public Sprite UnClick;
    public Sprite Click;

    public UnityEngine.UI.Image[] mBtnParent;

    //是否通电的记数
    public int indexDian;



    //电路
    public bool isElectricty;
    public GameObject NewLight;

    //人动画

    public Animator WoAniOut;
    public Animator WoAniIn;
    public Ass_JindDianPingBi_EventHandle e;


    public string[] aniNames;



    //出现电流
    public Animator MainCtr;
    public Ass_JindDianPingBi_EventHandle MainEvent;

    //提示
    public GameObject hint;
    //title
    public GameObject title;

    //动画
    private bool CanClick;
    public GameObject moveCam;



    /// <summary>
    /// The demo hook swaps cameras and plays MainCtr's start clip, then locks the camera helper.
    /// The rest of the demo is driven by events and Update.
    /// </summary>
    public override void YanShiDo()
    {
        base.YanShiDo();
        Button();
        title.gameObject.SetActive(false);
        UnMo();
        CLoseOrOpenShowObj(true);
        if (isDebug == true)
            Debug.Log("点击了演示");
    }

    public override void GaiNianDo()
    {
        base.GaiNianDo();
        CLoseOrOpenShowObj(false);
        title.gameObject.SetActive(false);
        UnMo();
        if (isDebug == true)
            Debug.Log("点击了概念");
        // CloseAllWindow already ran ini2 before this hook. The remove-then-add in ini2 keeps the
        // second run to one subscription.
        Reset();
    }

    public override void FenXiDo()
    {
        base.FenXiDo();
        CLoseOrOpenShowObj(false);
        title.gameObject.SetActive(false);
        Debug.Log("点击了分析");
        Reset();
        UnMo();
    }

    public override void YingYongDo()
    {
        base.YingYongDo();
        CLoseOrOpenShowObj(false);
        title.gameObject.SetActive(false);
        if (isDebug == true)
            Debug.Log("点击了应用");
        Reset();
        UnMo();
    }

    /// <summary>
    /// Runs on every mode click before the hook, and on back. It hides ObjShow, returns the camera
    /// helper to 152, 24, 40 and unlocks it, resets the characters and shows the title.
    /// </summary>
    protected override void CloseAllWindow()
    {
        base.CloseAllWindow();
        CLoseOrOpenShowObj(false);
        Debug.Log("点击了返回");
        GuiWei();
        Reset();
        title.gameObject.SetActive(true);
    }
    // Use this for initialization
    protected override void Awake()
    {
        base.Awake();
    }
    protected override void Start()
    {
        // base.Start wires the buttons first. ini then starts the cage animation, and ini2 sets
        // the characters and hooks MainEvent.
        base.Start();
        ini();
        ini2();
    }
    private void ini()
    {
        OpenLongZi();
        isElectricty = false;
        // Overwrites whatever the inspector put in aniNames.
        aniNames = new string[] { "run", "atk01", "atk02", "atk03", "skill01", "skill02", "skill03" };
    }

    private void OnEnable()
    {
        // Hooked on each enable and taken off in OnDisable, so a re-enabled lesson still freezes
        // the outside figure.
        e.PlayWithElc += StopAniWoman;
        // bgSounds is checked with Unity's existence test, so a missing or destroyed source is
        // skipped.
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }

    private void CLoseOrOpenShowObj(bool bl)
    {
        if (ObjShow != null)
        {
            for (int i = 0; i < ObjShow.Length; i++)
            {
                ObjShow[i].SetActive(bl);
            }
        }
    }



    public void StateOne()
    {
        ClosesLongZi();
        GuiWei();
        ChangeSprite(1);
    }
    private void none() { }

    /// <summary>
    /// These three values are this lesson's home view, used on every reset.
    /// </summary>
    private void GuiWei()
    {
        LookObjHelper.SetGuiWei(152, 24, 40);
        LookObjHelper.SetCanDo(true);
    }

    private void UnMo()
    {
        LookObjHelper.SetCanDo(false);
    }
    public void OpenLongZi()
    {
        longziAni.Play("longzi");
    }

    public void ClosesLongZi()
    {
        longziAni.Play("longzinomove");
    }

    public void StateTwo()
    {
        ClosesLongZi();
        ChangeSprite(2);
    }


    protected override void Update()
    {
        base.Update();
        // Once the switch is armed, it turns each frame until KaiAni stops it.
        if (canrotate == true)
        {
            dianji();
        }

        // Set by moveEvents. The first touch or C key afterwards starts the switch and clears the
        // flag, so further input is ignored until the next event.
        if(CanClick==true)
        {
            if (Input.touchCount > 0 || Input.GetKeyDown(KeyCode.C))
            {
                canrotate = true;
                CanClick = false;
            }
        }


        // These keys restart the background music from the beginning.
        if(Input.GetKeyDown(KeyCode.LeftAlt)||Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.Pause))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }

    }
    //开关滑动左右
    private void KaiAni()
    {
        // Rotates one degree about local x per frame, so the speed depends on frame rate. When the
        // reported x drops below 2, the turn stops and dianjideshijian runs once. AudioOne is
        // activated on every call.
        KAIGUAN.transform.Rotate(Vector3.right);
        if (KAIGUAN.transform.localEulerAngles.x < 2f)
        {
            canrotate = false;
            dianjideshijian();
        }
        AudioOne.gameObject.SetActive(true);
    }

    private void KaiGuanBack()
    {
        // Puts the switch back to its start angle for the next run.
        KAIGUAN.transform.localEulerAngles = new Vector3(45f, 90, 0);
    }

    private void dianji()
    {
        KaiAni();
    }


    /// <summary>
    /// Ends the switch step: it returns to the main camera, resets MainCtr and the switch, hides
    /// the hint and schedules skill1.
    /// </summary>
    private void dianjideshijian()
    {
        m_MainCamera.gameObject.SetActive(true);
        moveCam.SetActive(false);
        MainCtr.Play("New State");
        KaiGuanBack();
        hint.gameObject.SetActive(false);
        StartCoroutine(skillStart());
    }


    private System.Collections.IEnumerator skillStart()
    {
        // Waits 2 seconds of scaled game time.
        yield return new WaitForSeconds(2);
        skill1();
    }

    public void ChangeSprite(int index)
    {
        // Highlights only mBtnParent[index]. An index outside the array leaves every image on
        // UnClick.
        for (int i = 0; i < mBtnParent.Length; i++)
        {
            if (index == i)
            {
                mBtnParent[i].sprite = Click;
            }
            else
            {
                mBtnParent[i].sprite = UnClick;
            }
        }
    }




    public void IsTongDian()
    {
        // The parity of the call count gives the power state. The 1st call (count 1) turns it on,
        // the 2nd (count 2) turns it off, and the 3rd turns it on again.
        indexDian++;
        if (indexDian % 2 == 1)
        {
            isElectricty = true;
             dianyuanqidong.text = "电源启动";
        }
        else
        { 
            isElectricty = false;
           dianyuanqidong.text = "电源关闭";
        }
        ChangeSprite(0);
    }


    //人动画

    private void skill1()
    {
        // Rebind resets the animator state, and speed is set back to 1 because StopAniWoman may
        // have left it at 0.
        NewLight.gameObject.SetActive(false);
        WoAniOut.Rebind();
        WoAniOut.speed = 1f;
        WoAniOut.Play("skill01");
        WoAniOut.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0));
    }



    private void ini2()
    {

        NewLight.gameObject.SetActive(false);
        WoAniOut.speed = 1f;
        WoAniOut.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        WoAniOut.Play("idle");
        WoAniIn.Play("idle");


        // Runs on every Reset, so the handler is taken off before it is added again.
        MainEvent = MainCtr.GetComponent<Ass_JindDianPingBi_EventHandle>();
        MainEvent.PlayWithElc -= moveEvents;
        MainEvent.PlayWithElc += moveEvents;
    }


    /*接受开始人物动画的指令*/

    private void StartAni()
    {
        MainCtr.Play("start");
        hint.gameObject.SetActive(false);

    }





    /// <summary>
    /// Handler for MainEvent.PlayWithElc. It shows the hint and arms CanClick, so Update waits for
    /// the tap that turns the switch.
    /// </summary>
    private void moveEvents()
    {
        hint.gameObject.SetActive(true);
        Debug.Log("events");
        CanClick = true;
    }



    public void Button()
    {
        CamChange();
        StartAni();

    }

    /// <summary>
    /// Called by the base back handler only when leaving a mode. It undoes the demo's camera swap
    /// and hint, and turns AudioOne off.
    /// </summary>
    public override void AddReset()
    {
        ReSetButton();
        AudioOne.gameObject.SetActive(false);
    }

    private void ReSetButton()
    {
        m_MainCamera.gameObject.SetActive(true);
        moveCam.SetActive(false);
        MainCtr.Play("New State");
        hint.gameObject.SetActive(false);
    }

    private void CamChange()
    {
        m_MainCamera.gameObject.SetActive(false);
        moveCam.SetActive(true);
    }



    private void Reset()
    {
        ini2();
    }





    /// <summary>
    /// Handler for e.PlayWithElc. It freezes the outside figure with speed 0, shows NewLight and
    /// plays run on the inside figure.
    /// </summary>
    public void StopAniWoman()
    {
        WoAniOut.speed = 0;
        NewLight.gameObject.SetActive(true);
        int index = UnityEngine.Random.Range(0, 6);
        WoAniIn.Play("run");
    }
    private void OnDisable()
    {
        // Matches the subscription in OnEnable, so disable and enable cycles never stack handlers.
        e.PlayWithElc -= StopAniWoman;
    }





}
