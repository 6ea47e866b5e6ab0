/*
 * Public handlers that switch the camera touch control, CoreAni and the click handler on or off as
 * a group, plus a reset. Start records cam's position, rotation and scale. PlayNone restores that
 * pose, re-enables the touch control, plays the reset states on both animators and deactivates
 * every object in ball.
 */
using UnityEngine;

public class AssHuoErXiaoYing_MainCtr : MonoBehaviour {
    public Animator CoreAni;
    public AssHuoErXiaoYing_CtrMove ctrMove;
    public AssHuoErXiaoYing_IpointCtr ipoint;
    public Animator myDianLiuManager;
    public Animator myDianLiuManager2;
    public GameObject cam;
    public GameObject[] ball;
    Vector3 pos;
    Quaternion qua;
    Vector3 sca;
    public void Save()
    {
        
            ctrMove.enabled = true;
            CoreAni.enabled = false;
        print("save");

    }
    public void Begin()
    {
        
        ctrMove.enabled = false;
        CoreAni.enabled = false;
        ipoint.enabled = false;
        print("save");
    }
    public void Over()
    {
        ctrMove.enabled = true;
        CoreAni.enabled = false;
        ipoint.enabled = true;
        print("save");
    }
    public void PlayNone()
    {
        ctrMove.enabled = true;
        myDianLiuManager2.enabled = true;
        myDianLiuManager.Play("New State");
        myDianLiuManager2.Play("New Animation");
        print(myDianLiuManager2.name);

        // The pose comes from Start, so calling PlayNone before Start applies default values
        // instead.
        cam.transform.position = pos;
        cam.transform.rotation = qua;
        cam.transform.localScale = sca;
        for (int i= 0;i<ball.Length;i++)
        {
            ball[i].SetActive(false);
        }
    }

    void Start()
    {
        pos = cam.transform.position;
        qua = cam.transform.rotation;
        sca = cam.transform.localScale;
    }
    void Update () {
	    }
}
