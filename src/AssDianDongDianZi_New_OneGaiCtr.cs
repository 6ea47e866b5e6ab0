/*
 * Controls one animated panel from UI buttons, and restarts background audio on enable and on
 * Down, Up or Escape presses. The play button counts presses to alternate between pausing and
 * resuming the Animator, and swaps its sprite to match. The scale button counts presses the same
 * way to alternate an iTween zoom of PanelMianBan.
 */
using UnityEngine;
using UnityEngine.UI;

//描述：整体控制：动画开启暂停、背景音乐、Map缩放
public class AssDianDongDianZi_New_OneGaiCtr : MonoBehaviour
{
    public Sprite On;
    public Sprite Stop;

    public Image mbt;

    public Animator MainAni;

    public Transform PanelMianBan;

    /// <summary>
    /// Press counters read only by their parity: index for ScaleEvents and index2 for PlayBtn. Each
    /// starts at zero, so the first press of each button takes the odd branch.
    /// </summary>
    int index;
    int index2;

    //背景音乐的播放
    public AudioSource bgSounds;

    AnimatorStateInfo info;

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


    public void PlayBtn()
    {
        info = MainAni.GetCurrentAnimatorStateInfo(0);
        print("2112=" + info.normalizedTime);
        index2++;
        if (index2 % 2 == 1)
        {
            mbt.sprite = Stop;
            AniPause();
        }
        else if (index2 % 2 == 0)
        {

            // On an even press, if the "start" state is more than 95% through, the animation is
            // rebound and replayed from the beginning rather than only resumed.
            if (info.IsName("start") && info.normalizedTime > 0.95f)
            {
                mbt.sprite = On;
                ReStartAni();
            }
            else
            {
                mbt.sprite = On;
                StartAni();
            }
        }
    }
    //重载动画
    void ReStartAni()
    {
        MainAni.speed = 1f;
        // Rebind resets the Animator's bindings and state before Play, so the replay does not
        // continue from the finished pose.
        MainAni.Rebind();
        if (MainAni)
            MainAni.Play("start");
    }
    /// <summary>
    /// 开始动画
    /// </summary>
    void StartAni()
    {
        MainAni.speed = 1f;
        if (MainAni)
            MainAni.Play("start");
    }
    /// <summary>
    /// 暂停动画
    /// </summary>
    void AniPause()
    {
        if (MainAni)
            MainAni.speed = 0f;
    }
    /// <summary>
    /// map的放大缩放
    /// </summary>
    public void ScaleEvents()
    {
        // Odd presses scale the panel to 1.15 and even presses scale it back to 1, each over 3
        // seconds.
        index++;
        if (index % 2 == 1)
        {
            iTween.ScaleTo(PanelMianBan.gameObject, iTween.Hash("scale", new Vector3(1.15f, 1.15f, 1.15f), "time", 3));
        }
        else
        {
            iTween.ScaleTo(PanelMianBan.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 3));
        }
    }
}
