/*
 * Each time the object is enabled, it waits starttime seconds and then starts each clip in turn
 * every `time` seconds, with each new clip cutting off the previous one. Disabling the object
 * stops the sequence and clears the clip.
 */
using UnityEngine;
using System.Collections;

public class AssHuaFaJiHe_QiuFaYuYin : MonoBehaviour {
    public AudioClip[] myclip1;
    AudioSource myaudio;
    public float time = 2f;
    public float starttime = 1f;
	void Start () {
        myaudio = GetComponent<AudioSource>();
	}
    IEnumerator playsound(AudioClip[] myclip1)
    {
        yield return new WaitForSeconds(starttime);
        if (myclip1.Length > 0)
        {
            for (int i = 0; i < myclip1.Length; i++)
            {
                myaudio.clip = myclip1[i];
                myaudio.Play();
                // With the defaults, clips start 1 s, 3 s, 5 s and so on after enabling.
                yield return new WaitForSeconds(time);
            }
        }
    }
    void OnDisable()
    {
        StopAllCoroutines();
        myaudio.clip = null;
    }
    void OnEnable()
    {
        StartCoroutine(playsound(myclip1));
    }
	void Update () {
	
	}
}
