/*
 * Shows or hides every object in GQ_LANVEMEX_Keys each time this object receives a UI pointer
 * click, alternating on successive clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CPShowKey : MonoBehaviour ,IPointerClickHandler {

    string GQ_LANVEMEX_ClickGameObj = string.Empty;

    public GameObject[] GQ_LANVEMEX_Keys;

    bool GQ_LANVEMEX_IsShow;

    void SetShowKey(GameObject[] keys)
    {
        foreach (GameObject key in keys)
        {
            key.SetActive(GQ_LANVEMEX_IsShow);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}


    public void OnPointerClick(PointerEventData eventData)
    {
        GQ_LANVEMEX_ClickGameObj = eventData.pointerPress.name.Trim();

        // The flag flips before the name check, so a click that fails the check still changes what
        // the next matching click shows.
        GQ_LANVEMEX_IsShow = !GQ_LANVEMEX_IsShow;
        
        if (GQ_LANVEMEX_ClickGameObj.Equals(gameObject.name.Trim()))
        {
            SetShowKey(GQ_LANVEMEX_Keys);
        }
    }
}
