/*
 * Relays Unity's collision callbacks for non-trigger contacts as C# events carrying the Collision,
 * in the same way DraTriggerItem relays triggers; each callback does nothing when no handler is
 * subscribed.
 */
using System;
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

    public NewBehaviourScript() { }

    public event Action<Collision> enter;
    public event Action<Collision> exit;
    public event Action<Collision> stay;

    private void OnCollisionEnter(Collision collider)
    {
        if (enter != null)
        {
            enter(collider);
        }
    }

    private void OnCollisionExit(Collision collider)
    {
        if (exit != null)
        {
            exit(collider);
        }
    } 

    private void OnCollisionStay(Collision collider)
    {
        if (stay!=null)
        {
            stay(collider);
        }
    }
}
