/*
 * thisevent shows image for t seconds, then hides it.
 */
using UnityEngine;
using System.Collections;

public class AssHuaFaJiHe_ImageOcc : MonoBehaviour
{
    public GameObject image;
    public float t;


	// Use this for initialization
	void Start ()
    {
	
	}

    IEnumerator occur()
    {
        image.SetActive(true);
        yield return new WaitForSeconds(t);
        image.SetActive(false);
    }

    public void thisevent()
    {
        // Overlapping calls each run their own coroutine, so the first to finish hides the image.
        StartCoroutine(occur());
    }
}
