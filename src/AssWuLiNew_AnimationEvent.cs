/*
 * Relays animation events to C# subscribers. A clip on this object calls EnterDLB, EnterDYB or
 * StopSound by name, and each raises its matching event, doing nothing if no handler is attached.
 * Ass_HuoErXiaoYin_CtrBase subscribes to all three.
 */
using UnityEngine;

public class AssWuLiNew_AnimationEvent : MonoBehaviour 
{
    private Animator anim;
    public delegate void EnterDianLiuBiao();
    public event EnterDianLiuBiao enterDianLiuBiao;
    public event EnterDianLiuBiao enterDianYaBiao;
    public event EnterDianLiuBiao stopSound;
    void Start () {
        anim = GetComponent<Animator>();
    }
    public void EnterDLB()
    {
        if (enterDianLiuBiao!=null)
        {
            enterDianLiuBiao();
        }
    }
    public void EnterDYB()
    {
        if (enterDianYaBiao != null)
        {
            enterDianYaBiao();
        }
    }
    public void StopSound()
    {
        if (stopSound != null)
        {
            stopSound();
        }
    }
}
