/*
 * Cycles the hand hints on start, showing one at a time for 3 seconds each, then hides the whole
 * object after the last. Clicks elsewhere can cut this short through CloseYinDaoAndText.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 0414
#pragma warning disable 168
public class AssDianWeiDeDuoZhiXing_YinDaoCtr : MonoBehaviour {
    //请保证第一个代表开始，第二个代表结束
    public GameObject[] hands;
	// Use this for initialization
	void Start () {
        StartCoroutine(YinDaoCtr());
	}
    /// <summary>
    /// Hides all hands, then shows hands[Num]; Num must be a valid index.
    /// </summary>
    void SetActive(int Num)
    {
        for (int i = 0; i < hands.Length; i++)
        {
            hands[i].SetActive(false);
        }
        hands[Num].SetActive(true);
    }
	IEnumerator YinDaoCtr()
    {
        int i = 0;
        // With three hands, hand 0 shows at 0 s, 1 at 3 s, 2 at 6 s, and the object closes at 9 s;
        // with no hands nothing runs and it never closes.
        while (i< hands.Length)
        {
            SetActive(i); 
            yield return new WaitForSeconds(3f);
            if (i == hands.Length-1)
            {
                CloseYinDaoAndText();
            }
            i++;
        }
    }
    /// <summary>
    /// Stopping coroutines first keeps the cycle from showing a hand again after they are hidden.
    /// </summary>
    public void CloseYinDao()
    {
        StopAllCoroutines();
        for (int i = 0; i < hands.Length; i++)
        {
            hands[i].SetActive(false);
        }
    }
    public void CloseYinDaoAndText()
    {
        CloseYinDao();
        gameObject.SetActive(false);
    }
	// Update is called once per frame
    void Update()
    {

    }
}
