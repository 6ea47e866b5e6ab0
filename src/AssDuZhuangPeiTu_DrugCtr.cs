/*
 * Logs the name of whatever object the pointer enters, through the EventSystem pointer-enter
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class AssDuZhuangPeiTu_DrugCtr : MonoBehaviour,IPointerEnterHandler
{






    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        print(eventData.pointerEnter.name);

    }
}
