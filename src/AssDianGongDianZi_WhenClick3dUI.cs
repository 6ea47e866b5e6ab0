/*
 * Activates Panel on every pointer click on this object, after logging the name of the object
 * under the pointer.
 */
using UnityEngine;

#pragma warning disable 0414
#pragma warning disable 168
public class AssDianGongDianZi_WhenClick3dUI : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler {
    public GameObject Panel;
	// Use this for initialization
	void Start () {
		
	}
	
    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        print(eventData.pointerEnter.name);
        Panel.SetActive(true);
    }
}
