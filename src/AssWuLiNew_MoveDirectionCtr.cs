/*
 * Pointer down starts a countdown from delay. Update runs it down frame by frame and then raises
 * LongPress at most once per interval, measured with Time.time. Pointer up or exit stops the
 * events and reloads the countdown.
 */
using UnityEngine.EventSystems;

/// <summary>
/// Press-and-hold button: held for delay seconds, LongPress is raised every interval until release or exit.
/// </summary>
public class AssWuLiNew_MoveDirectionCtr : UnityEngine.MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public event LongPressEvent LongPress;

    public float interval = 0.1f;//长按触发间隔
    public float delay = 1f;     //触发前的延迟时间

    bool isPointDown;
    private float lastInvokeTime;

    private float m_Delay;


    

    // Use this for initialization
    void Start()
    {
        m_Delay = delay;
    }


    public void action21()
    {
        print("Hello21: ");
    }

    public void MyFunction()
    {
        print("Hello: " );
    }
    public void MyFunction2()
    {
        print("Hello2: ");
    }








    void Update()
    {
        if (isPointDown)
        {
            // Subtracts before comparing: with delay 1 at 60 frames per second, about 60 frames
            // return early.
            if ((m_Delay -= UnityEngine.Time.deltaTime) > 0)
            {
                return;
            }
            // lastInvokeTime is not reset on press, so the first event fires as soon as the delay
            // runs out if more than interval has passed since the last one; interval 0.1 gives up
            // to ten events per second.
            if (UnityEngine.Time.time - lastInvokeTime > interval)
            {
                lastInvokeTime = UnityEngine.Time.time;
                if (LongPress != null) LongPress();
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isPointDown = true;
        m_Delay = delay;
    }

    public void OnPointerUp(PointerEventData eventData)
    {

        isPointDown = false;
        m_Delay = delay;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        isPointDown = false;
        m_Delay = delay;
    }
}
