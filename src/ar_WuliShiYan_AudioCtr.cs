/*
 * Plays one clip, chosen at random from a category array, through a single AudioSource. Each
 * public method checks that its array has clips, picks an index, and replaces the source's current
 * clip before playing. A new sound therefore cuts off whatever was playing, and an empty array
 * makes the call do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using DG.Tweening;  //使用TWEEN动画必须添加此命名空间

public class ar_WuliShiYan_AudioCtr : MonoBehaviour {

    public AudioSource MainAudioCtr;
    public AudioClip[] CloseSounds;
    public AudioClip[] OpenSounds;
    public AudioClip[] CloseSoundsLong;
    public AudioClip[] OpenSoundsLong;
    public AudioClip[] ZhuangChangSounds;
    public AudioClip[] ButtonSounds;
    public AudioClip[] ButtonNormalSounds;

    // Use this for initialization
    void Start () {
        // Start overwrites any Inspector value with the AudioSource on this object, so calls made
        // before Start use the Inspector reference instead.
        MainAudioCtr = GetComponent<AudioSource>();
    }
    public void ZhuanChangSound()
    {
        if (ZhuangChangSounds.Length > 0)
        {
            int aa = ZhuangChangSounds.Length;
            // The integer overload of Random.Range excludes the maximum, so a length of 3 yields
            // 0, 1 or 2 and never indexes past the end.
            aa = Random.Range(0, aa);
            MainAudioCtr.clip = ZhuangChangSounds[aa];
            MainAudioCtr.Play();
        }


    }    
    public void ButtonNormalSound()
    {
        if (ButtonNormalSounds.Length > 0)
        {
            int aa = ButtonNormalSounds.Length;
            aa = Random.Range(0, aa);
            MainAudioCtr.clip = ButtonNormalSounds[aa];
            MainAudioCtr.Play();
        }


    }    
    public void ButtonSound()
    {
        if (ButtonSounds.Length > 0)
        {
            int aa = ButtonSounds.Length;
            aa = Random.Range(0, aa);
            MainAudioCtr.clip = ButtonSounds[aa];
            MainAudioCtr.Play();
        }


    }
    public void CloseSound()
    {
        if (CloseSounds.Length > 0)
        { 
            int aa = CloseSounds.Length;
            aa = Random.Range(0, aa);
            MainAudioCtr.clip = CloseSounds[aa];
            MainAudioCtr.Play();
        }


    }
    public void AppearSound()
    {
        // Appear sounds are drawn from OpenSounds, and the long variant below draws from
        // OpenSoundsLong.
        if (OpenSounds.Length > 0)
        {
            int aa = OpenSounds.Length;
            aa = Random.Range(0, aa);
            MainAudioCtr.clip = OpenSounds[aa];
            MainAudioCtr.Play();
        }


    }

    public void CloseSoundLong()
    {
        if (CloseSoundsLong.Length > 0)
        {
            int aa = CloseSoundsLong.Length;
            aa = Random.Range(0, aa);
            MainAudioCtr.clip = CloseSoundsLong[aa];
            MainAudioCtr.Play();
        }


    }
    public void AppearSoundLong()
    {
        if (OpenSoundsLong.Length > 0)
        {
            int aa = OpenSoundsLong.Length;
            aa = Random.Range(0, aa);
            MainAudioCtr.clip = OpenSoundsLong[aa];
            MainAudioCtr.Play();
        }


    }
}
