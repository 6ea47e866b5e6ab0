/*
 * Plays one narration clip at a time by child name. Awake indexes the AudioSources below this
 * object, and Play stops the previous clip and pauses the BG track. Update notices a clip that
 * ended by itself, resumes BG and runs the stored callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理器（GameLoop/SoundManager）：子物体的 AudioSource 按名字播放，一次一个；
/// 讲解时名为 "BG" 的背景音暂停，讲解结束（或 Stop）后继续，结束时执行回调。
/// </summary>
public class WxlSoundManager : MonoBehaviour
{
    private Dictionary<string, AudioSource> allAudio = new Dictionary<string, AudioSource>();
    private AudioSource runingAudio;            //正在播放的讲解
    private AudioSource bgAudio;                //背景音
    private Action onEnd;                       //讲解结束执行
    private bool isPause;

    void Awake()
    {
        WxlDebug.Debu.Log("声音管理器初始化");
        AddSound(gameObject);
    }

    /// <summary>
    /// 按名字播放，名字不存在时不变
    /// </summary>
    public void Play(string name)
    {
        Play(name, null);
    }

    /// <summary>
    /// 按名字播放，播放完执行 toDo（被其他声音或 Stop 打断时不执行）
    /// </summary>
    public void Play(string name, Action toDo)
    {
        if (!allAudio.ContainsKey(name))
        {
            WxlDebug.Debu.Log("没有音效：", name);
            return;
        }
        if (runingAudio != null)
        {
            // The stopped clip's callback is replaced below and never runs.
            runingAudio.Stop();
        }
        if (bgAudio != null && bgAudio.isPlaying)
        {
            bgAudio.Pause();
        }
        runingAudio = allAudio[name];
        onEnd = toDo;
        isPause = false;
        runingAudio.Play();
    }

    /// <summary>
    /// 继续暂停的讲解
    /// </summary>
    public void Play()
    {
        if (runingAudio != null && isPause)
        {
            isPause = false;
            runingAudio.UnPause();
        }
    }

    public void Pause()
    {
        if (runingAudio != null && !isPause)
        {
            // isPause is kept alongside the clip because a paused AudioSource reports isPlaying
            // false; without it, Update would take a pause for the end of the clip.
            isPause = true;
            runingAudio.Pause();
        }
    }

    /// <summary>
    /// 停止讲解，背景音继续
    /// </summary>
    public void Stop()
    {
        if (runingAudio != null)
        {
            runingAudio.Stop();
        }
        // Clearing onEnd here keeps Stop from running the callback.
        runingAudio = null;
        onEnd = null;
        isPause = false;
        BgGoOn();
    }

    void Update()
    {
        // The narration has ended by itself: the background goes on, then the callback runs.
        if (runingAudio != null && !isPause && !runingAudio.isPlaying)
        {
            // State is cleared before the callback so that the callback can start a new clip
            // without that clip being wiped afterwards.
            Action toDo = onEnd;
            runingAudio = null;
            onEnd = null;
            BgGoOn();
            if (toDo != null)
            {
                toDo();
            }
        }
    }

    private void BgGoOn()
    {
        if (bgAudio != null)
        {
            bgAudio.UnPause();
        }
    }

    /// <summary>
    /// 所有子物体的声音，同名取第一个
    /// </summary>
    private void AddSound(GameObject obj)
    {
        // The walk goes depth first; a name seen again deeper or later is skipped, so the first
        // match keeps the name.
        foreach (Transform item in obj.transform)
        {
            AudioSource source = item.GetComponent<AudioSource>();
            if (source != null && !allAudio.ContainsKey(item.name))
            {
                allAudio.Add(item.name, source);
                // Only the first child named BG becomes the background track.
                if (item.name == "BG")
                {
                    bgAudio = source;
                }
            }
            if (item.childCount != 0)
            {
                AddSound(item.gameObject);
            }
        }
    }
}
