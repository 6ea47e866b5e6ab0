/*
 * Pauses and resumes the whole scene through Time.timeScale. A single button image's sprite
 * records the current state. If isPLayStart is set, playback begins in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssDianDongDianZi_New_SixLinShiCtr : MonoBehaviour
{
    #region 成员变量
    public Animator main;  //主场景的控制器
    public Image btns;   //播放按钮
    public Sprite on;   //播放的按钮
    public Sprite stop;  //暂停的按钮
    public bool isPLayStart = false;  //开场 播放是否等于Play的意思
    public AudioSource bgSounds;  //背景音乐
    #endregion
    #region 生命周期函数
    void Start()
    {
        if (isPLayStart)
        {
            Play();
        }
    }
    #endregion
    #region 按钮处理事件
    public void Play()
    {
        Time.timeScale = 1;
        main.Play("start");
    }
    public void Stop()
    {
        Time.timeScale = 0;
    }
    /// <summary>
    /// The sprite doubles as the state: on means playing, so a click pauses and shows stop. A
    /// sprite that matches neither leaves everything unchanged.
    /// </summary>
    public void btn()
    {
        if (btns.sprite == on)
        {
            Stop();
            btns.sprite = stop;
        }
        else if (btns.sprite == stop)
        {
            Play();
            btns.sprite = on;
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
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }
}
