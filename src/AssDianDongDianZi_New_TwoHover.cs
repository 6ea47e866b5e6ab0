/*
 * Works as a push button for one switch of AssDianDongDianZi_New_TwoCtr: pressing toggles the
 * switch and shows imag, and releasing toggles it back and hides imag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class AssDianDongDianZi_New_TwoHover : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IEventSystemHandler
{
    public AssDianDongDianZi_New_TwoCtr TwoCtr;
    public GameObject imag;
    private int index;
    #region 当在Unity的电脑端时
    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("离开了" + name);
        TwoCtr.ChangeValue(index);
        imag.SetActive(false);
    }
    void Start()
    {
        // The switch number is the last character of the GameObject name, so "Switch2" gives 2.
        index = System.Convert.ToInt32(name.Substring(name.Length - 1, 1));
    }
    #endregion
    #region 当在Unity的电脑端时
    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("按下了" + name);
        TwoCtr.ChangeValue(index);
        imag.SetActive(true);
    }
    #endregion
    #region 当展示到手机上后 
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            TwoCtr.ChangeValue(index);
            imag.SetActive(false);
        }
    }
    #endregion
}
