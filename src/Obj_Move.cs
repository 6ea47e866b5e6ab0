using UnityEngine;
using DG.Tweening;

/// <summary>
/// Has no behaviour at runtime.
/// </summary>
public class Obj_Move : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
