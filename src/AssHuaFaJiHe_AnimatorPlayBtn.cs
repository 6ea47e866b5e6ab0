/*
 * Turns one button into a play, pause and replay control for the AniName state on layer 0 of ani.
 * The button's sprite records the mode: playImg while running, pauseImg while stopped, and
 * replayImg once the state ends. Each click reads the current state and speed and takes one
 * branch. Every frame, SetProgressValue fills progressImg from the state's normalized time. At the
 * end it freezes the animator and switches to replayImg, which sends the next click into the
 * replay branch.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssHuaFaJiHe_AnimatorPlayBtn : MonoBehaviour
{
    public GameObject[] obj;
    public Animator ani;
    public string AniName;
    public Sprite playImg;
    public Sprite pauseImg;
    public Sprite replayImg;
    /// <summary>
    /// Static, so one flag is shared by every instance, and any instance's Init resets it to false.
    /// </summary>
    public static bool isMusicPause;
    public Image progressImg;
    Button btn;
    Image img;

    void Start()
    {
        Init();
    }

    void Init()
    {
        isMusicPause = false;
        btn = GetComponent<Button>();
        img = GetComponent<Image>();
        btn.onClick.AddListener(AniPlay);
    }

    void AniPlay()
    {
        // Layer 0 only. If a transition is under way, this is still the source state.
        AnimatorStateInfo animInfo = ani.GetCurrentAnimatorStateInfo(0);
        if (!animInfo.IsName(AniName))
        {
            if(obj != null)
            {
                for (int x = 0; x < obj.Length; x++)
                {
                    // The state is not yet AniName, so this is a first start: the objects in obj
                    // are hidden, then playback begins.
                    obj[x].gameObject.SetActive(false);
                }
            }
            ani.Play(AniName);
            img.sprite = playImg;
        }
        else if(animInfo.IsName(AniName) && ani.speed < 0.1f && img.sprite!=replayImg)
        {
            // Speed near 0 means paused, unless the sprite already shows replay. In that case the
            // replay branch below runs instead.
            img.sprite = playImg;
            ani.speed = 1;
            isMusicPause = false;
            Debug.Log("isMusicPause"+ isMusicPause);
            Debug.Log(ani.speed);
        }
        else if(animInfo.IsName(AniName) && ani.speed > 0.9f && img.sprite != replayImg)
        {
            // Speed near 1 means running, so this click pauses by setting the speed to 0.
            img.sprite = pauseImg;
            ani.speed = 0;
            isMusicPause = true;
            Debug.Log("isMusicPause:" + isMusicPause);
        }
        else if(img.sprite == replayImg)
        {
            // Reached only once the sprite is replayImg. Rebind resets the animator before the
            // state is played again from its start.
            ani.Rebind();
            ani.Play(AniName);
            img.sprite = pauseImg;
        }
    }

    void AniResume()
    {
        if(ani.GetCurrentAnimatorStateInfo(0).IsName(AniName) && ani.speed == 0)
        {
            img.sprite = playImg;
            ani.speed = 1;
        }
    }

    void AniPause()
    {
        if(ani.GetCurrentAnimatorStateInfo(0).IsName(AniName) && ani.speed == 1)
        {
            img.sprite = pauseImg;
            ani.speed = 0;
        }
    }

    void SetProgressValue ()
    {
        AnimatorStateInfo animInfo = ani.GetCurrentAnimatorStateInfo(0);
        if(animInfo.IsName(AniName))
        {
            // fillAmount is clamped to 0..1. For example, a normalizedTime of 0.5 gives a
            // half-filled bar. Any time past the end gives 1, which crosses the 0.999 threshold.
            progressImg.fillAmount = animInfo.normalizedTime;
            if (progressImg.fillAmount > 0.999f)
            {
                img.sprite = replayImg;
                ani.speed = 0;
            }
        }
        
    }

    void Update()
    {
        SetProgressValue();
    }
}
