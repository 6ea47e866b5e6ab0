/*
 * Relays Unity's trigger callbacks for this object's collider as C# events, so other scripts can
 * react to enter, exit and stay without their own MonoBehaviour; with no subscriber nothing
 * happens.
 */
using UnityEngine;

public class DraTriggerItem : MonoBehaviour
{
    public event System.Action<Collider> enter;
    public event System.Action<Collider> exit;
    public event System.Action<Collider> stay;

    private void OnTriggerEnter(Collider collision)
    {
        if (enter != null) {
            enter (collision);
        }

    }

    private void OnTriggerExit(Collider collision)
    {
        if (exit != null)
        {
            exit(collision);
        }

    }

    private void OnTriggerStay(Collider collision)
    {
        if (stay != null)
        {
            stay(collision);
        }
    }
}
