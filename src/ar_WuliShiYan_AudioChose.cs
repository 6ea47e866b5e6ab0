/*
 * Exposes public sound methods that forward to an assigned ar_WuliShiYan_AudioCtr, including the
 * transition sound that ar_WuLiShiYan_UIManager does not wrap.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using DG.Tweening;  //使用TWEEN动画必须添加此命名空间

public class ar_WuliShiYan_AudioChose : MonoBehaviour {

    /// <summary>
    /// This must be set before any method here is called, because nothing in this class assigns it.
    /// </summary>
    public ar_WuliShiYan_AudioCtr AudioCtr;

    public void CloseSound()
    {
        AudioCtr.CloseSound();
    }
    public void AppearSound()
    {
        AudioCtr.AppearSound();
    }

    public void CloseSoundLong()
    {
        AudioCtr.CloseSoundLong();
    }
    public void AppearSoundLong()
    {
        AudioCtr.AppearSoundLong();
    }
    public void ZhuanChangSound()
    {
        AudioCtr.ZhuanChangSound();
    }
}
