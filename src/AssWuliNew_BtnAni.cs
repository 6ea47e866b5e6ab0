/*
 * Plays the Animator state named AniName on this object whenever myBtn is clicked. The listener is
 * added once in Start, and nothing plays when this object has no Animator.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AssWuliNew_BtnAni : MonoBehaviour 
{
    private Animator myAni;
    public string AniName;
    public Button myBtn;
	void Start () {

        myAni = GetComponent<Animator>();
        playBtn();

    }
    private void playBtn()
    {

        myBtn.onClick.AddListener(() =>
        {
            print("点击了按钮");
            if (myAni && AniName != null)
                myAni.Play(AniName);

        });
    }
    void Update ()
    {
    }
}
