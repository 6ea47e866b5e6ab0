/*
 * Controls one scene's modes. The back button returns to rest, Show enters a display mode, and in
 * that mode tapping an object named "kaiguan" plays the animation. stateID holds the mode, and
 * every transition re-homes the camera through LookObjHelper_MoDian's static methods.
 * AnimationPlay swaps the normal objects for MainCam, while AnimtionClose and AniBack swap them
 * back. Taps are throttled for one second by m_FangBao. Background sound starts on enable and
 * stops on the Menu, Home or Escape keys.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class AssMoDian_AniCtr : MonoBehaviour
{

    public Animator myAni;
    public string AniName;
    public GameObject CamCtr;
    public GameObject[] objs;
    public Camera MainCam;
    public Button m_Back;
    /// <summary>
    /// 0 at rest (set by AniBack), 1 while the animation plays, 2 in display mode.
    /// </summary>
    private int stateID;
    private int indexScale;
    public float width = 1.3f;
    public float height = 1.3f;
    public float xx = 20;//下标
    public float yy = 180;

    public float zz;//第四个滚轮
    public bool AniBool = true;
    public GameObject kaiguan;//显示界面的开关
    public GameObject kaiguan2;//加载界面的开关
    public AudioSource bgSounds;
    public bool isShow = false;
    /// <summary>
    /// 2019.3.1新增加的玉琉
    /// </summary>
    public GameObject[] objso;
    private bool m_FangBao = false;
    void Start()
    {
        isShow = false;

        stateID = 0;
        m_Back.onClick.AddListener(() =>
        {
            backEvent();
        });
    }

    private void OnEnable()
    {
        //一进来播放背景音乐
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }

    void backEvent()
    {
        // All three branches hide kaiguan and call AniBack. Only state 0 also calls
        // ResetSceneButton.Close. Any other value only clears indexScale.
        if (stateID == 0)
        {//充磁器的归位
            ResetSceneButton.Close();
            if (kaiguan)
            {
                kaiguan.SetActive(false);
            }
            AniBack();
        }
        else if (stateID == 1)
        {//恢复原状
            if (kaiguan)
            {
                kaiguan.SetActive(false);
            }
            AniBack();
        }
        else if (stateID == 2)
        {//返回相机的位置
            if (kaiguan)
            {
                kaiguan.SetActive(false);
            }
            AniBack();
        }
        indexScale = 0;
    }

    /// <summary>
    /// 单独展示
    /// </summary>
    public void Show()
    {
        //加载界面脚本的开关Close
        kaiguan2.gameObject.SetActive(false);
        // While isShow is true, Update polls Btn every frame.
        isShow = true;
        //关灯
        if (kaiguan)
        {
            kaiguan.SetActive(true);
        }

        stateID = 2;
        // yy, xx and 50 are stored as yaw, pitch and field of view, and LookObjHelper_MoDian
        // applies them on its next Update.
        CamResetWithOutDes();
    }
    /// <summary>
    /// 动画执行
    /// </summary>
    public void AnimationPlay()
    {
        isShow = false;
        CamResetWithOutDes();

        stateID = 1;
        for (int i = 0; i < objs.Length; i++)
        {
            // Objects are hidden only when the array holds more than one element, so a single
            // object stays visible.
            if (objs.Length > 1)
            {
                objs[i].SetActive(false);
            }
        }
        AniBool = true;
        MainCam.gameObject.SetActive(true);
        // Aniplay waits one frame before starting the clip.
        StartCoroutine(Aniplay());
    }
    /// <summary>
    /// 加载界面脚本的开关Close
    /// </summary>
    public void CloseKaiGuan2()
    {
        kaiguan2.gameObject.SetActive(false);
    }
    /// <summary>
    /// 加载界面脚本的开关Open
    /// </summary>
    public void OpenKaiGuan2()
    {
        kaiguan2.gameObject.SetActive(true);
    }

    public void openKaiGuan()
    {
        kaiguan.SetActive(true);
        //关灯
    }

    public void closeKaiGuan()
    {
        kaiguan.SetActive(false);
        //开灯
    }
    IEnumerator Aniplay()
    {
        yield return null;
        //如果动作的名称不为空则播放动画
        if (AniName != string.Empty)
        {
            // An empty AniName skips playback entirely.
            myAni.Play(AniName);
        }
    }

    /// <summary>
    /// 无描述的归位--无描述的相机返回
    /// </summary>
    public void CamResetWithOutDes()
    {
        LookObjHelper_MoDian.SetGuiWei(yy, xx, 50);
        LookObjHelper_MoDian.SetCanDo(true);
    }

    /// <summary>
    /// 动画结束执行动作原地归位
    /// </summary>
    public void AnimtionClose()
    {
        // Undoes AnimationPlay: camera control is turned back on, MainCam is turned off, and objs
        // and CamCtr are shown again.
        AniBool = false;//用来标志动画播放结束
        LookObjHelper_MoDian.SetCanDo(true);
        MainCam.gameObject.SetActive(false);
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs.Length > 1)
            {
                objs[i].SetActive(true);

            }
        }
        CamCtr.gameObject.SetActive(true);

    }
    /// <summary>
    ///返回动画
    /// </summary>
    public void AniBack()
    {

        isShow = false;
        stateID = 0;

        if (AniName != string.Empty)
        {
            // Sends the animator back to its state named "New State", guarded by the same AniName
            // check as Aniplay.
            myAni.Play("New State");
        }
        MainCam.gameObject.SetActive(false);
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs.Length > 1)
            {
                objs[i].SetActive(true);

            }
        }
        //返回出厂的位置
        CamResetWithOutDes();
        // Calls both closers, so kaiguan and kaiguan2 must be assigned here, unlike the
        // null-checked uses above.
        CloseKaiGuan2();
        closeKaiGuan();
    }

    public void Btn()
    {//2018.4.11加节流操作


        // The callback gets a GameObject from BoxBtnHelper, and only one named "kaiguan" starts
        // the animation.
        BoxBtnHelper.BoxBtnDo((GameObject m) =>
        {
            if (m.name == "kaiguan")
            {
                FangBao(() =>
                {
                    Debug.Log("点击开关成功");
                    AnimationPlay();
                }, 1f);
            }
        });

    }
    #region   2018.4.11防爆
    IEnumerator FanBaoDianJi(float n_WaiteTime)
    {
        yield return new WaitForSeconds(n_WaiteTime);
        m_FangBao = false;
    }

    /// <summary>
    /// Runs m_Do only while the flag is clear, then keeps it set for n_PassTime seconds. With 1f, a
    /// second tap 0.5 s after the first does nothing, and one at 1.2 s runs again.
    /// </summary>
    void FangBao(Action m_Do, float n_PassTime)
    {
        if (m_FangBao == false)
        {
            m_FangBao = true;
            StartCoroutine(FanBaoDianJi(n_PassTime));
            m_Do();
        }
    }
    #endregion
    void Update()
    {
        if (isShow)
        {
            Btn();
        }
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Escape))
        {
            //声音关闭
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Stop();
            }

        }
    }
    /// <summary>
    /// 2019.3.1新增添的控制玉琉开关的函数
    /// </summary>
    public void OpenYuliu()
    {
        // Turns on every object in objso. An empty array does nothing.
        if (objso.Length > 0)
        {
            for (int i = 0; i < objso.Length; i++)
            {
                objso[i].SetActive(true);
            }
        }
    }
    /// <summary>
    /// 2019.3.1新增添的控制玉琉开关的函数
    /// </summary>
    public void CloseYuLiu()
    {
        if (objso.Length > 0)
        {
            for (int i = 0; i < objso.Length; i++)
            {
                objso[i].SetActive(false);
            }
        }
    }
}
