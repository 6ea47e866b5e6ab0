/*
 * Caches this object's Animator in Start. The start method restores speed 1 and plays the named
 * state, while the pause method freezes it at speed 0.
 */
using UnityEngine;

public class AssXiDaoTou_ErWeiTuAnimationPlay : MonoBehaviour 
{

	private Animator myanimator;
	public string AniName;

	void Start () 
	{
		myanimator = this.GetComponent<Animator> ();
	}

	public void ErWeiTuAnimationStart()
	{
		myanimator.speed = 1;
		if (myanimator&&AniName!=string.Empty) 
		{			
			myanimator.Play (AniName);	
		}
	}

	public void ErWeiTuAnimationPause()
	{
		myanimator.speed = 0;
	}




}
