/*
 * Keeps in statics the AudioSources found under the mono of the latest Init, inactive ones
 * included. Init clears the old list first, so only one experiment's sounds are tracked at a time.
 * A source named "BG" is the background track, and the last one found wins. Menu stops all the
 * other sources and restarts BG if it has stopped; End stops every source.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 实验的声音管理：Init 收集 mono 下的全部 AudioSource（名为 "BG" 的是背景音乐，随即播放），
/// Menu 回到菜单时停下讲解、背景音乐继续，End 停下全部声音。
/// </summary>
public static class Dra_SoundManager_001
{
    static List<AudioSource> allAudio = new List<AudioSource>();
    static AudioSource BgAudio;

    public static void Init(MonoBehaviour mono)
    {
        allAudio.Clear();
        BgAudio = null;
        foreach (AudioSource item in mono.GetComponentsInChildren<AudioSource>(true))
        {
            allAudio.Add(item);
            if (item.name == "BG") BgAudio = item;
        }
        if (BgAudio != null) BgAudio.Play();
    }

    public static void Menu()
    {
        foreach (AudioSource item in allAudio)
        {
            if (item != BgAudio) item.Stop();
        }
        if (BgAudio != null && !BgAudio.isPlaying) BgAudio.Play();
    }

    public static void End()
    {
        foreach (AudioSource item in allAudio) item.Stop();
    }
}
