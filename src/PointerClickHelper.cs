/*
 * Turns the EventSystem pointer callbacks on this object into five C# events. Each IPointer
 * handler first checks that eventData.pointerEnter is named CheckName. On a match it calls the
 * matching public On...Ets method, which raises its event if anything has subscribed. Callers can
 * also call those methods directly to raise an event without pointer input. Start does nothing, so
 * the closeObj/openObj state is applied only when something calls ini.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class PointerClickHelper : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    public string CheckName;
    public GameObject[] closeObj;//关闭时要设置为关闭的物体
    public GameObject[] openObj;//关闭时要设置为开启的物体
    public event myPointerClickHandle PointerClickEts;//按键点击
    public event myPointerClickHandle PointerDownEts;//按键按住
    public event myPointerClickHandle PointerExitEts;//按键滑出
    public event myPointerClickHandle PointerUpEts;//按键放开
    public event myPointerClickHandle PointerEnterEts;//按键滑进

    void Start()
    {
    }

    /// <summary>
    /// closeObj is hidden first and openObj is shown second, so an object listed in both ends up
    /// active.
    /// </summary>
    public void ini()
    {
        if (closeObj.Length > 0)
            for (int i = 0; i < closeObj.Length; i++)
            {
                closeObj[i].SetActive(false);
            }
        if (openObj.Length > 0)
            for (int i = 0; i < openObj.Length; i++)
            {
                openObj[i].SetActive(true);
            }
    }
    /// <summary>
    /// Raises the event if it has subscribers, then always prints a fixed debug message.
    /// </summary>
    public void OnPointerCLickEts()
    {
        if (PointerClickEts != null)
            PointerClickEts();
        print("12");
    }
    public void OnPointerDownEts()
    {
        if (PointerDownEts != null)
            PointerDownEts();
    }
    public void OnPointerExitEts()
    {
        if (PointerExitEts != null)
            PointerExitEts();
    }
    public void OnPointerUpEts()
    {
        if (PointerUpEts != null)
            PointerUpEts();
    }
    public void OnPointerEnterEts()
    {
        if (PointerEnterEts != null)
            PointerEnterEts();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // pointerEnter can be a child graphic under the pointer rather than this object itself, so
        // CheckName may name a child. If nothing matches, the callback is dropped silently.
        if (eventData != null && eventData.pointerEnter != null && eventData.pointerEnter.name != null && eventData.pointerEnter.name == CheckName)
        {
            OnPointerCLickEts();
        }
    }

    /// <summary>
    /// Uses the same name check as the click, so a press on an object with a different name raises
    /// nothing.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData != null && eventData.pointerEnter != null && eventData.pointerEnter.name != null && eventData.pointerEnter.name == CheckName)
        {
            OnPointerDownEts();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (eventData != null && eventData.pointerEnter != null && eventData.pointerEnter.name != null && eventData.pointerEnter.name == CheckName)
        {
            OnPointerExitEts();
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (eventData != null && eventData.pointerEnter != null && eventData.pointerEnter.name != null && eventData.pointerEnter.name == CheckName)
        {
            OnPointerUpEts();
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (eventData != null && eventData.pointerEnter != null && eventData.pointerEnter.name != null && eventData.pointerEnter.name == CheckName)
        {
            OnPointerEnterEts();
        }
    }
}
