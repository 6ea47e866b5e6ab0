/*
 * Clicking the Button on this object plays AniName on myani when both are set, plays myClip
 * through the AudioSource on this object if one exists, then shows Obj and hides NoObj.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssHuaFaJiHe_AniCtr91 : MonoBehaviour
{
    public Animator myani;
    public string AniName;
    public GameObject Obj;
    public GameObject NoObj;
    Button mybutton;
    AudioSource mySource;
    public AudioClip myClip;

    // Use this for initialization
    void Start()
    {
        // Start subscribes through this reference without a check, so the object must carry a
        // Button.
        mybutton = GetComponent<Button>();
        mySource = GetComponent<AudioSource>();

        mybutton.onClick.AddListener(() =>
        {
            if (myani && AniName!=string.Empty )
            {
                myani.Play(AniName); 
            }
            if(mySource)
            {
                mySource.clip = myClip;
                mySource.Play();
            }
            // Obj and NoObj must both be assigned, since the handler calls SetActive on them
            // directly.
            Obj.SetActive(true);
            NoObj.SetActive(false);
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
