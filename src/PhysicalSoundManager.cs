/*
 * Keeps a static registry of AudioSources found among this object's descendants, keyed by
 * GameObject name, and lets only one registered sound play at a time. Start clears the registry,
 * walks the hierarchy recursively, and records this instance as the coroutine host. Play stops the
 * current sound, pauses the source named "BG", and starts a coroutine that resumes BG once the
 * clip's length has passed. Stop cancels that coroutine and resumes BG immediately. TPlay and
 * TStop are instance wrappers for the static methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PhysicalSoundManager : MonoBehaviour
{
    static Dictionary<string, AudioSource> allAudio = new Dictionary<string, AudioSource>();
    public static AudioSource runingAudio;
    public static AudioSource BgAudio;

    static MonoBehaviour thisObj;

    static System.Action bmv;

    static Coroutine soundRoutine;

    public static void Play(string name)
    {

        // An unregistered name is ignored, and whatever is already playing continues.
        if (allAudio.ContainsKey(name))
        {
            if (runingAudio != null)
            {
                runingAudio.Stop();
            }
            runingAudio = allAudio[name];

            // Until Start has set thisObj, runingAudio is reassigned but nothing starts playing,
            // because playback only happens inside the coroutine.
            if (thisObj != null)
            {

                if (BgAudio != null)
                {
                    BgAudio.Pause();
                }
                // Cancelling the earlier coroutine stops its callback from resuming BG partway
                // through the new sound.
                if (soundRoutine != null)
                {
                    thisObj.StopCoroutine(soundRoutine);
                }
                soundRoutine = thisObj.StartCoroutine(WaiteSoundEnd(runingAudio, () =>
                {
                    if (BgAudio != null)
                    {
                        BgAudio.Play();
                    }
                }));
            }

        }
  
    }
    static IEnumerator WaiteSoundEnd(AudioSource myAudio, System.Action toDo)
    {

        // If the source is missing or destroyed, the wait is skipped and BG resumes at once.
        if (myAudio)
        {

            myAudio.Play();
            // For example, with a 3.5 s clip, BG is paused, the clip plays, and BG resumes 3.5 s
            // later.
            yield return new WaitForSeconds(myAudio.clip.length);
            myAudio.Stop();
        }

        toDo();
    }

    public void TPlay(string name)
    {
        Play(name);
    }


    public static void Stop()
    {
        // Stopping the coroutine also skips its callback, so BG is resumed directly below instead.
        if (soundRoutine != null && thisObj != null)
        {
            thisObj.StopCoroutine(soundRoutine);
            soundRoutine = null;
        }
        if (runingAudio != null)
        {
            runingAudio.Stop();
        }
        if (BgAudio != null)
        {
            BgAudio.Play();
        }
    }

    public void TStop()
    {
        Stop();
    }



    void Start()
    {
        // The dictionary is static, so clearing it discards sources registered by an earlier
        // instance; the most recent Start also becomes the coroutine host.
        allAudio.Clear();
        AddSound(this.gameObject);
        thisObj = this;
    }

    void AddSound(GameObject obj)
    {
        // Iterating the transform visits only children, so an AudioSource on this object itself is
        // never registered.
        foreach (Transform tran in obj.transform)
        {
            if (tran.GetComponent<AudioSource>() != null)
            {
                // When names repeat, the first source found in depth-first order is kept and later
                // ones are only logged.
                if (allAudio.ContainsKey(tran.name))
                {
                    Debug.Log("已经有音效：" + tran.name);
                }
                else
                {
                    allAudio.Add(tran.name, tran.GetComponent<AudioSource>());
                    // The "BG" source is both the background track and an ordinary entry that Play
                    // can start by name.
                    if (tran.name == "BG")
                    {
                        BgAudio = tran.GetComponent<AudioSource>();
                    }
                }
            }

            if (tran.childCount != 0)
            {
                AddSound(tran.gameObject);
            }
        }
    }
}
