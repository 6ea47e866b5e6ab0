/*
 * Helper calls for an Animator on the same object: clearing a named bool, jumping to the
 * "newstate" state, and, after waittime seconds, revealing the light object that matches whichever
 * of line1 to line4 is active.
 */
using UnityEngine;
using System.Collections;

public class AssGuangDePianZhen_AniCtr : MonoBehaviour {

    public GameObject xianpianzhenguang;
    public GameObject bufenpianzhenguang;
    public GameObject ziranguang;
    public GameObject quxian;
    public GameObject fenxiguangban;
    public GameObject line1;
    public GameObject line2;
    public GameObject line3;
    public GameObject line4;
    public float waittime;
	// Use this for initialization
	void Start () {
	
	}
    public void setBoolFalse(string name) {
        if (name != null)
            GetComponent<Animator>().SetBool(name, false);
    }
    public void setGameObjectActive() {
        StartCoroutine(waitandoccer());
    }
    IEnumerator waitandoccer() {
        yield return new WaitForSeconds(waittime);
        // Lines are checked in order from line1. Only the first active line reveals its objects,
        // line4 reveals two, and if no line is active nothing happens.
        if (line1.activeInHierarchy)
        {
            xianpianzhenguang.gameObject.SetActive(true);
        }
        else if (line2.activeInHierarchy)
        {
            bufenpianzhenguang.gameObject.SetActive(true);
        }
        else if (line3.activeInHierarchy)
        {
            ziranguang.gameObject.SetActive(true);
        }
        else if (line4.activeInHierarchy)
        {
            quxian.gameObject.SetActive(true);
            fenxiguangban.gameObject.SetActive(true);
           
        }
    }
    public void playEmpty() {
        GetComponent<Animator>().Play("newstate");
    }
	// Update is called once per frame
	void Update () {
	
	}
}
