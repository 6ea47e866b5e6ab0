/*
 * A click on this object turns off the camera touch control, enables both animators and plays
 * "kaiguanbihe" on the first and "HuoErDingLi" on the second. AssHuoErXiaoYing_MainCtr.PlayNone
 * later plays other states on them and turns the touch control back on.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AssHuoErXiaoYing_IpointCtr : MonoBehaviour, IPointerClickHandler {
public Animator myDianLiuManager;
    public Animator myDianLiuManager2;
    public AssHuoErXiaoYing_CtrMove core;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnPointerClick(PointerEventData eventData)
    {
        if (core)
        {
            core.enabled = false;
        }
        myDianLiuManager.enabled = true;
        myDianLiuManager2.enabled = true;

        // Reads the name of the object under the pointer, so pointerEnter must be set when the
        // click arrives.
        print("_" + eventData.pointerEnter.name);
        if (myDianLiuManager)
        {
            myDianLiuManager.Play("kaiguanbihe");
        }
        if (myDianLiuManager2)
        {
            myDianLiuManager2.Play("HuoErDingLi");
        }
    }

}
