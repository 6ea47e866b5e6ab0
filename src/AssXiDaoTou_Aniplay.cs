/*
 * Public one-step actions with no caller inside this class: playing the Animator states named
 * ani01 or ani02, or the state New State; switching canmove on a AssXiDaoTou_RotateCtr; and
 * starting mysource. No method calls another, so callers choose the order.
 */
using UnityEngine;

public class AssXiDaoTou_Aniplay : MonoBehaviour
{
    /// <summary>
    /// 动画
    /// </summary>
    private Animator myani;
    /// <summary>
    /// 动画名称01
    /// </summary>
    public string ani01;
    /// <summary>
    /// 动画名称02
    /// </summary>
    public string ani02;
    /// <summary>
    /// 粒子
    /// </summary>
    public GameObject lizi;

    public AssXiDaoTou_RotateCtr myrctr;
    /// <summary>
    /// 音响
    /// </summary>
    public AudioSource mysource;
    /// <summary>
    /// 音乐
    /// </summary>
    public AudioClip myclips;
    private void Start()
    {
        myani = GetComponent<Animator>();
    }

    public void Playvideo()
    {
        // If myclips is unassigned, mysource plays whatever clip it already holds; mysource itself
        // must be assigned because Play is called outside the check.
        if(mysource && myclips)
        {
            mysource.clip = myclips;
        }
        mysource.Play();
    }

    public void CanRotate()
    {
        // An unassigned myrctr makes this do nothing instead of failing.
        if (myrctr)
        {
            myrctr.canmove = true;
        }
    }

    public void StopRotate()
    {
        if (myrctr)
        {
            myrctr.canmove = false;
        }
    }

    public void Playstop()
    {
        myani.Play("New State");
    }

    public void Playani01()
    {
        if (ani01 != null)
        {
            myani.Play(ani01);
        }
    }

    public void Playani02()
    {
        if (ani02 != null)
        {
            myani.Play(ani02);
        }
    }

	void Update () {
	
	}
}
