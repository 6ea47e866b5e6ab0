using UnityEngine;

/// <summary>
/// Has no behaviour; the methods are empty.
/// </summary>
public class AsyChangeScene : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
