/*
 * Start records modelone's world position. ApplyAnimationStart puts the model back there facing
 * yaw 180, sets speed to 1 and plays AniName. ApplyAnimationPause freezes the Animator by setting
 * its speed to 0.
 */
using UnityEngine;

public class AssXiDaoTou_ApplyAnimationCtr : MonoBehaviour
{
    public Animator myAni;

    public string AniName;

    public GameObject modelone;

    private Vector3 targettf;

    public GameObject dailun;

    void Start()
    {
        targettf = modelone.transform.position;
        if(dailun)
        {
            print(dailun.transform.position);
        }
    }

    public void ApplyAnimationStart()
    {
        // Speed is restored first because a pause leaves it at 0, and a state played at speed 0
        // would hold on its first frame.
        myAni.speed = 1;
        modelone.transform.position = targettf;
        modelone.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        if (myAni && AniName!=string.Empty)
        {
            myAni.Play(AniName);
        }
    }

    public void ApplyAnimationPause()
    {
        myAni.speed = 0;
    }

    void Update()
    {

    }
}
