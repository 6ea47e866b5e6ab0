/*
 * Switches between the start canvas and a second canvas with two modes. button1 and button2 each
 * show canvas2, objcommn and their own group. Each also hides the other group, its objNoShow set
 * and ThreeDModel, and resizes the side panel. backUp returns to canvasOrigin and shows the models
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
public class AssXianDaiGongChengTuXue_MainCtr : MonoBehaviour {
    public GameObject[] obj1;
    public GameObject[] obj2;
    public GameObject[] objcommn;
    public GameObject[] objNoShow1;
    public GameObject[] objNoShow2;
    public GameObject canvas2;
    public GameObject canvasOrigin;
    public GameObject[] ThreeDModel;
    public float size1 = 700;
    public float size2 = 400;
    public Image cebianlan;
    public Animator otherAni;
    public string AniName = "New State";
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Applies the same active flag to every entry; an empty array does nothing.
    /// </summary>
    void SetActive(GameObject[] obj,bool bl)
    {
	    if (obj.Length>0)
	    {
	        for (int i = 0; i < obj.Length; i++)
	        {
	            obj[i].SetActive(bl);
            }
	    }
    }

    public void button1()
    {
        if (cebianlan)
        {
            // The panel width stays 226; only the height changes, size1 (700) here and size2 (400)
            // in button2.
            cebianlan.rectTransform.sizeDelta = new Vector2(226, size1);
        }
        canvas2.SetActive(true);
        canvasOrigin.SetActive(false);
     
        SetActive(obj1,true);
        SetActive(objcommn, true);
        SetActive(obj2, false);
        SetActive(objNoShow1,false);
        SetActive(ThreeDModel,false);
        print("分析");
    }
    public void button2()
    {
        if (cebianlan)
        {
            cebianlan.rectTransform.sizeDelta = new Vector2(226, size2);
        }
       
       
        canvas2.SetActive(true);
        canvasOrigin.SetActive(false);
        SetActive(objNoShow2, false);
        SetActive(obj2, true);
        SetActive(objcommn, true);
        SetActive(obj1, false);
        SetActive(ThreeDModel, false);
        print("作图");
    }
    public void backUp()
    {
        print("backup");
       
        canvas2.SetActive(false);
        canvasOrigin.SetActive(true);
        // Turning the models off and then on makes scripts on them run OnDisable and OnEnable
        // again, even if the models were already active.
        SetActive(ThreeDModel, false);
        SetActive(objcommn, true);
        SetActive(ThreeDModel, true);
        if (otherAni)
        {
            // Plays the AniName state, "New State" by default, only when an Animator is assigned.
            otherAni.Play(AniName);
        }
    }
}
