/*
 * Plays and pauses one of two named animation states on the Animator of the same object.
 * PlayAnimationOne and PlayAnimationTwo rebind the Animator, which resets it, before playing their
 * state at normal speed. PauseAnimation toggles speed between 0 and 1 for the state chosen by
 * mychioce.
 */
using UnityEngine;

public class AssJiaoDongLiangShouHeng_AddAniCtr : MonoBehaviour {

    public AniChoice mychioce = AniChoice.ani01;
    public string AniName1;
    public string AniName2;

    Animator myANi;
    // Use this for initialization
    void Start()
    {
        myANi = GetComponent<Animator>();
    }

   

    public void PlayAnimationOne()
    {
        myANi.Rebind();
        myANi.Play(AniName1);
        myANi.speed = 1f;
    }
    public void PlayAnimationTwo()
    {
        myANi.Rebind();
        myANi.Play(AniName2);
        myANi.speed = 1f;
 
    }
    public void PauseAnimation()
    {
        AnimatorStateInfo info = myANi.GetCurrentAnimatorStateInfo(0);
        switch (mychioce)
        {
            case AniChoice.ani01:
                // Speed is compared with exactly 1, so any other speed counts as paused, and the
                // next call sets it to 1 and plays the state again.
                if (myANi.speed==1)
                {
                    myANi.speed =(float)(0);
                }
                else
                {
                    myANi.speed = 1;
                    myANi.Play(AniName1);
                }
                break;
            case AniChoice.ani02:
                if (myANi.speed == 1)
                {
                    myANi.speed = 0;
                }
                else
                {

                    myANi.speed = 1;
                    myANi.Play(AniName2);
                }
                    break;
            default:
                break;
        }
    }
    void Update () {
	
	}
}
