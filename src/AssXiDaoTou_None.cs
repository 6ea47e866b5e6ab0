using UnityEngine;

/// <summary>
/// Marker only: AssXiDaoTou_MyGameCtr gathers objects carrying it, in hierarchy order, as match
/// targets.
/// </summary>
public class AssXiDaoTou_None: MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
