/*
 * Plays the Animator state named AniName on myBtn clicks, adding its listener once in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AssWuliNew_BtnAniTwo : MonoBehaviour
{
    private Animator myAni;
    public string AniName;
    public Button myBtn;
    void Start()
    {

        myAni = GetComponent<Animator>();
        playBtn();

    }
    private void playBtn()
    {
        if (myAni)
        {
            // Unscaled time keeps this clip running while Time.timeScale is 0, as set by the pause
            // controls.
            myAni.updateMode = AnimatorUpdateMode.UnscaledTime;
        }

        myBtn.onClick.AddListener(() =>
        {
            print("点击了按钮");
            if (myAni && AniName != null)
                myAni.Play(AniName);

        });
    }
    void Update()
    {
    }
}
