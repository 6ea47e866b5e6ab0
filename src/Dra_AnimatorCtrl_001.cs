/*
 * Drives one named Animator state like a media player: a play button toggles play, pause and
 * replay, a fill image and an optional scrollbar track progress, and dragging the scrollbar seeks.
 * Awake wires the buttons and the scrollbar, OnEnable rewinds to a frozen start, and Update copies
 * normalizedTime into the UI while isRunig is true. The play button's sprite doubles as state,
 * with the replay sprite marking a finished clip, and SoundManager is paused, resumed or stopped
 * along with the animator.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Dra_AnimatorCtrl_001 : MonoBehaviour
{
    public string m_ThisTimeAniName = string.Empty;
    public Animator m_ThisTimeAni;
    public Sprite m_ThisPlayImg;
    public Sprite m_ThisPauseImg;
    public Sprite m_ThisReplayImg;
    public Image m_ThisProgressImg;
    public Button m_ThisPlayBtn;
    public Button m_ThisRePlayBtn;

    public Scrollbar progress;

    /// <summary>
    /// Last value the scrollbar reported; Update's writes to progress.value update it as well, so
    /// it follows playback.
    /// </summary>
    private float progressNumber;

    /// <summary>
    /// False while the scrollbar is held, so Update does not overwrite the value being dragged.
    /// </summary>
    private bool isRunig = true;

    public Image bgLine;

    /// <summary>
    /// Optional callbacks run after a scrollbar press or release has been handled.
    /// </summary>
    public Action onDown;
    public Action onUp;

    private void Awake()
    {
        if (m_ThisPlayBtn != null)
        {
            m_ThisPlayBtn.onClick.AddListener(() => {
                FxManager.BtnClick(m_ThisPlayBtn.gameObject, 0.8f, 0.3f);
                PlayAnimator();
            });
        }

        if (m_ThisRePlayBtn != null)
        {
            m_ThisRePlayBtn.onClick.AddListener(() => {
                FxManager.BtnClick(m_ThisRePlayBtn.gameObject, 0.8f, 0.3f);
                RePlay();
            });
        }
        ProgressCtrl();
    }
    private void Update()
    {
        if (m_ThisTimeAni != null && isRunig)
        {
            AnimatorStateInfo stateinfo = m_ThisTimeAni.GetCurrentAnimatorStateInfo(0);
            // Only layer 0 is checked; while another state is current, the UI is left unchanged.
            if (stateinfo.IsName(m_ThisTimeAniName))
            {
                // fillAmount is clamped to 0..1, so a looping state's normalizedTime above 1 still
                // reads as full and trips the end check below.
                m_ThisProgressImg.fillAmount = stateinfo.normalizedTime;
                if(progress != null)
                {
                    // bgLine must be assigned whenever progress is.
                    progress.value = stateinfo.normalizedTime;
                    bgLine.fillAmount = stateinfo.normalizedTime;
                }
                // Near the end, speed 0 freezes the last frame, the sound is stopped and the play
                // button offers a replay.
                if (m_ThisProgressImg.fillAmount > 0.999f)
                {
                    if (WxlManagerCtrl.SoundManager != null)
                        WxlManagerCtrl.SoundManager.Stop();
                    m_ThisTimeAni.speed = 0;
                    m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisReplayImg;
                }
            }
        }
    }

    private void OnEnable()
    {
        // Awake has already run, so the listeners exist before this rewind; each re-enable starts
        // again, paused at the start.
        RePlay();
    }

    // 播放和暂停动画
    public void PlayAnimator()
    {
        // m_ThisPlayBtn must be assigned here and in RePlay, unlike the null-checked wiring in
        // Awake.
        if (m_ThisTimeAni != null && m_ThisTimeAniName != string.Empty)
        {
            AnimatorStateInfo stateinfo = m_ThisTimeAni.GetCurrentAnimatorStateInfo(0);

            if (!stateinfo.IsName(m_ThisTimeAniName))
            {
                m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisPauseImg;
                m_ThisTimeAni.Play(m_ThisTimeAniName);
            }
            else if (stateinfo.IsName(m_ThisTimeAniName) && m_ThisTimeAni.speed < 0.1f && (m_ThisPlayBtn.GetComponent<Image>().sprite != m_ThisReplayImg))
            {
                if (WxlManagerCtrl.SoundManager != null)
                    WxlManagerCtrl.SoundManager.Play();
                m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisPauseImg;
                m_ThisTimeAni.speed = 1;
            }
            else if (stateinfo.IsName(m_ThisTimeAniName) && m_ThisTimeAni.speed > 0.9f && (m_ThisPlayBtn.GetComponent<Image>().sprite != m_ThisReplayImg))
            {
                if (WxlManagerCtrl.SoundManager != null)
                    WxlManagerCtrl.SoundManager.Pause();
                m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisPlayImg;
                m_ThisTimeAni.speed = 0;
            }
            else if (m_ThisPlayBtn.GetComponent<Image>().sprite == m_ThisReplayImg)
            {
                RePlay();
            }

        }
    }

    //重新播放
    private void RePlay()
    {
        if (m_ThisTimeAni != null)
        {
            // Rebind resets the animator to its default pose and state before Play selects the
            // named state; speed 0 then holds it there.
            m_ThisTimeAni.Rebind();
            m_ThisTimeAni.Play(m_ThisTimeAniName);
            m_ThisTimeAni.speed = 0;
            m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisPlayImg;
            if (WxlManagerCtrl.SoundManager != null)
                WxlManagerCtrl.SoundManager.Stop();
        }
    }

    void ProgressCtrl()
    {
        if (progress != null)
        {
            // Holding the bar pauses the animator and the sound; the pause sprite comes back on
            // release.
            WxlHelper.EventTriggerListener.Get(progress.gameObject).onDown = (m) =>
            {
                if (GetAnimatorCanUse())
                {
                    isRunig = false;
                    if (WxlManagerCtrl.SoundManager != null)
                        WxlManagerCtrl.SoundManager.Pause();
                    m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisPlayImg;
                    m_ThisTimeAni.speed = 0;

                    if (onDown != null)
                    {
                        onDown();
                    }
                }
            };

            WxlHelper.EventTriggerListener.Get(progress.gameObject).onUp = (m) =>
            {
                if (GetAnimatorCanUse())
                {
                    m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisPauseImg;
                    // On release, playback restarts at the last value the bar reported and the
                    // paused sound goes on. For example, 0.4 resumes at 40% of the state.
                    m_ThisTimeAni.Rebind();
                    m_ThisTimeAni.Play(m_ThisTimeAniName, 0, progressNumber);
                    m_ThisTimeAni.speed = 1;
                    isRunig = true;
                    if (WxlManagerCtrl.SoundManager != null)
                        WxlManagerCtrl.SoundManager.Play();

                    if (onUp != null)
                    {
                        onUp();
                    }
                }
            };

            // Runs both for drags and for the writes in Update, keeping bgLine and progressNumber
            // level with the handle.
            progress.onValueChanged.AddListener((m) =>
            {
               progressNumber = m;
                bgLine.fillAmount = m;
            });
        }
    }

    //检测是否可以使用
    private bool GetAnimatorCanUse()
    {
        // True only when an animator is set and the state name is non-empty; m_ThisPlayBtn is not
        // checked.
        if (m_ThisTimeAni != null && !string.IsNullOrEmpty(m_ThisTimeAniName))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
