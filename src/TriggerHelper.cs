/*
 * The trigger-collider version of the collision helper. Start turns on objsOpen and turns off
 * objsClose. OnTriggerEnter and OnTriggerExit raise TriggerEnterEts or TriggerExitEts when the
 * other collider's GameObject is named exactly TriggerName. The On...Ets methods raise the same
 * events directly, and only when subscribers exist.
 */
using UnityEngine;


public class TriggerHelper : MonoBehaviour
{
    public GameObject[] objsOpen;//碰撞开始开启的物体
    public GameObject[] objsClose;//碰撞开始关闭的物体
    public string TriggerName;

    public event TriggerHandle TriggerEnterEts;//碰撞开始
    public event TriggerHandle TriggerExitEts;//碰撞结束


    void Start()
    {
        if (objsOpen.Length > 0) for (int i = 0; i < objsOpen.Length; i++) objsOpen[i].SetActive(true);
        // objsClose runs after objsOpen, so an object listed in both ends up inactive.
        if (objsClose.Length > 0) for (int i = 0; i < objsClose.Length; i++) objsClose[i].SetActive(false);
    }

    public void OnTriggerEnterEts()
    {
        if (TriggerEnterEts != null)
            TriggerEnterEts();
    }
    public void OnTriggerExitEts()
    {
        if (TriggerExitEts != null)
            TriggerExitEts();
    }


    /// <summary>
    /// Name matching means any object with that exact name fires the event, and a renamed object
    /// never does.
    /// </summary>
    public void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject != null && collider.gameObject.name == TriggerName)
        {
            OnTriggerEnterEts();
        }
    }
    public void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject != null && collider.gameObject.name == TriggerName)
        {
            OnTriggerExitEts();
        }
    }

    public void OnTriggerStay(Collider collider)
    {
    }
}
