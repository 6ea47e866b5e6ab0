/*
 * Turns a pointer click on this object into the circuit sequence: when Canclick is set, it calls
 * PlayDianNiu on the linked controller and hides the hint. YanShiDo sets Canclick; the other mode
 * handlers clear it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AssWuliNew_KaiGuanCtr : MonoBehaviour, IPointerClickHandler
{
    public Ass_HuoErXiaoYin_CtrBase my;
    public bool Canclick;
    public GameObject hint;
    void Start()
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Canclick)
        {
            print("dianji");
            my.PlayDianNiu();
            hint.SetActive(false);
        }
    }
}
