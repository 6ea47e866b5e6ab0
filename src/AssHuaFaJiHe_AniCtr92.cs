/*
 * Clicking the Button on this object sets every object in GQ_MD_GameObjShows to the state in
 * isShow, then plays myClip through the AudioSource on this object if one exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssHuaFaJiHe_AniCtr92 : MonoBehaviour
{
    UnityEngine.UI.Button mybutton;
    UnityEngine.AudioSource mySource;
    public UnityEngine.AudioClip myClip;
    public UnityEngine.GameObject[] GQ_MD_GameObjShows;

    public bool isShow = false;

    void Start()
    {
        mybutton = GetComponent<Button>();
        mySource = GetComponent<AudioSource>();
        mybutton.onClick.AddListener(() =>
        {
            foreach(var item in GQ_MD_GameObjShows)
            {
                // isShow is not flipped here, so each click applies the same state again.
                item.SetActive(isShow);
            }
            if (mySource)
            {
                mySource.clip = myClip;
                mySource.Play();
            }
        });
    }

    void Update()
    {

    }
}
