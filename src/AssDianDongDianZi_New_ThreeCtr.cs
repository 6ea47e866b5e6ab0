/*
 * Plays an opening animation on this object's Animator. After time seconds it switches from the
 * moving camera to the main one, hides the outer shell and passes three integers to
 * LookObjHelper_DianGong.SetGuiWei. Two button handlers each play a sound clip and spin two parts
 * with iTween in opposite directions. Background audio restarts on enable and on Down, Up or
 * Escape presses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//描述：动电动电子三模型的整体控制：开启、定子围绕转子自转、背景音乐

public class AssDianDongDianZi_New_ThreeCtr : MonoBehaviour
{


    public Transform DingZi;
    public Transform ZhuangZi;
    public GameObject WaiKe;

    public Text myText;

    public GameObject MainCam;
    public GameObject MoveCam;

    Animator mainCtr;
    public float time;
    //旋转速度
    public float SpeedChange = 5;
    public float rotateSpeed = 1;

    /// <summary>
    /// Target Z angles in degrees for the spins. The sign follows the direction chosen in Text.
    /// </summary>
    public int rotateS1 = 1800;
    public int rotateS2 = 900;

    public int guiweiY;
    public int guiweiX;
    public int guiweiF;

    //两个声音，分别用于2个旋转按钮
    public AudioClip[] clips;
    //音效的播放
    public AudioSource mySouce;

    //背景音乐的播放
    public AudioSource bgSounds;


    void Start()
    {
        mainCtr = GetComponent<Animator>();
        AniStart();
    }
    void OnEnable()
    {
        //如果背景音乐存在，且之前绑定好了音频文件，就在OnEnable内播放其内容
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }


    void Update()
    {
        //之所以这么做，用作备份，怕不绑定事件后，仍没有声音，所以加一个保险
        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.UpArrow))
        {
            //如果背景音乐存在，且之前绑定好了音频文件，就播放其内容
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }

    //匹配音效播放
    void PlayClip(int index)
    {
        if (mySouce)
        {
            // Index 0 goes with One and index 1 with Two, so clips needs at least two entries.
            mySouce.clip = clips[index];
            mySouce.Play();
        }
    }




    /// <summary>
    /// 开始动画
    /// </summary>
    void AniStart()
    {
        if (mainCtr)
            mainCtr.Play("startAni");
        // The coroutine runs once per Start, so the camera switch waits time seconds however long
        // the opening clip actually is.
        StartCoroutine(waitForTime());
    }
    IEnumerator waitForTime()
    {
        yield return new WaitForSeconds(time);
        change();
        LookObjHelper_DianGong.SetGuiWei(guiweiY, guiweiX, guiweiF);
    }
    void change()
    {
        MainCam.SetActive(true);
        MoveCam.SetActive(false);
        WaiKe.SetActive(false);
    }
    /// <summary>
    /// 自动旋转1
    /// </summary>
    public void One()
    {
        //播放音效
        PlayClip(0);
        Text(rotateSpeed, true);
    }
    /// <summary>
    /// 自动旋转2
    /// </summary>
    public void Two()
    {
        //播放音效
        PlayClip(1);
        Text(rotateSpeed, false);
    }

    //旋转动画调用
    void Text(float speed, bool isShun)
    {
        speed = Mathf.Clamp(speed, 1f, 5f);
        // The duration is 1 + 5 / speed after clamping. For example, the default rotateSpeed of 1
        // gives 6 seconds, and the clamp range of 1 to 5 keeps every spin between 2 and 6 seconds.
        iTween.RotateTo(DingZi.gameObject, iTween.Hash("rotation", new Vector3(0, 90, isShun ? rotateS1 : -rotateS1), "time", 1 + 5 / speed));
        // islocal makes ZhuangZi rotate in its parent's space, while DingZi uses iTween's default
        // world rotation; both share the same duration.
        iTween.RotateTo(ZhuangZi.gameObject, iTween.Hash("rotation", new Vector3(0, 90, isShun ? rotateS2 : -rotateS2), "time", 1 + 5 / speed, "islocal", true));
    }
}
