/*
 * Ties a scrollbar to the mesh renderers of a set of objects: near the top end their renderers and
 * those of their direct children are turned on, near the bottom end turned off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Obj_MaterialCtrl : MonoBehaviour
{
    public GameObject[] GQ_MD_GameObjShows;

    Scrollbar bar;

    private void Start()
    {
        bar = GetComponent<Scrollbar>();
        // The listener receives the new scrollbar value, which runs from 0 to 1.
        bar.onValueChanged.AddListener(ShowObj);
    }

    private void ShowObj(float a)
    {
        // Above 0.9 the meshes are shown, and below 0.1 they are hidden. Every change inside a
        // band starts another coroutine that repeats the same settings.
        if (a > 0.9f)
        {
            StartCoroutine(Show());
        }
        else if (a < 0.1f)
        {
            StartCoroutine(Close());
        }
    }

    /// <summary>
    /// All changes happen before the first yield, so they take effect as soon as the coroutine
    /// starts. Only each object and its direct children are visited; deeper descendants keep their
    /// state.
    /// </summary>
    private IEnumerator Show()
    {
        foreach (var item in GQ_MD_GameObjShows)
        {
            if (item.transform.GetComponent<MeshRenderer>() != null)
            {
                item.transform.GetComponent<MeshRenderer>().enabled = true;
            }
            if (item.transform.childCount != 0)
            {
                foreach (Transform child in item.transform)
                {
                    if (child.GetComponent<MeshRenderer>()!=null)
                    {
                        child.gameObject.GetComponent<MeshRenderer>().enabled = true;
                    }
                 }
             }
        }
        yield return null;
    }

    /// <summary>
    /// Mirrors Show with renderers disabled. For values between 0.1 and 0.9 neither runs, so the
    /// last state stays.
    /// </summary>
    private IEnumerator Close()
    {
        foreach (var item in GQ_MD_GameObjShows)
        {
            if (item.transform.GetComponent<MeshRenderer>() != null)
            {
                item.transform.GetComponent<MeshRenderer>().enabled = false;
            }
            if (item.transform.childCount!=0)
            {
                foreach (Transform child in item.transform)
                {
                    if (child.gameObject.GetComponent<MeshRenderer>()!=null)
                    {
                        child.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    }
                }
            }
        }
        yield return null;
    }
}
