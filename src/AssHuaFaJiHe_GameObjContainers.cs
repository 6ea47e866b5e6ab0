/*
 * Groups of objects that can be hidden together, plus ObjShow entries whose button sprites can be
 * reset to their back state.
 */
using UnityEngine;

public class AssHuaFaJiHe_GameObjContainers : MonoBehaviour
{
    public GameObject[] TheFirstObj;
    public GameObject[] TheSecendObj;

    public AssHuaFaJiHe_ObjShowConceal[] ObjShow;

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Objs the show sprite back.
    /// </summary>
    public void ObjShowSpriteBack()
    {
        for (int i = 0; i < ObjShow.Length; i++)
        {
            // An entry is skipped unless it exists, has CanReset set, and has a btn with an Image.
            // Clearing isshow alongside the sprite keeps the entry's flag matching backOne.
            if (ObjShow[i] && ObjShow[i].CanReset && ObjShow[i].btn && ObjShow[i].btn.GetComponent<UnityEngine.UI.Image>())
            {
                ObjShow[i].btn.GetComponent<UnityEngine.UI.Image>().sprite = ObjShow[i].backOne;
                ObjShow[i].isshow = false;
            }
        }
    }
    void SetInVisible(GameObject[] obj)
    {
        // Null entries are skipped; the public callers handle a null array.
        foreach(var item in obj)
        {
            if(item)
            {
                item.SetActive(false);
            }
        }
    }
    public void SetTheFirstObjInVisible()
    {
        if (TheFirstObj != null)
        {
            SetInVisible(TheFirstObj);
        }
    }

    public void SetTheSecendObjInVisible()
    {
        if (TheSecendObj != null)
        {
            SetInVisible(TheSecendObj);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
