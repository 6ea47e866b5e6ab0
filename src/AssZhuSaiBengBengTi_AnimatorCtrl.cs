/*
 * Each press of the attached button alternates two states: odd-numbered presses (first, third...)
 * play name2 and show cover, even-numbered ones play name1 and hide it.
 */
using UnityEngine;
using UnityEngine.UI;
public class AssZhuSaiBengBengTi_AnimatorCtrl : MonoBehaviour {
    private Button myBtn;
    public string name1;
    public string name2;
    public Animator myAni;
    public Image cover;
    int index = 0;
    // Use this for initialization
    void Start ()
    {

        myBtn = GetComponent<Button>();
        myBtn.onClick.AddListener(delegate ()
        {
            if (index % 2 == 1)
            {
	            // The animation is skipped when no Animator is set or the name is empty, but cover
	            // still toggles.
	            if (myAni&&name1!=string.Empty)
	            {
                    myAni.Play(name1);
	            }
                cover.gameObject.SetActive(false);
            }
            else if (index % 2 == 0)
            {
	            if (myAni&&name2!=string.Empty)
	            {
                    myAni.Play(name2);
	            }
                cover.gameObject.SetActive(true);
                print(true);
                
            }
            index++;

        });
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
