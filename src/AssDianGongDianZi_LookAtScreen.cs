/*
 * Each frame, sets this object's rotation to the camera's rotation composed with a fixed turn that
 * carries world up (0,1,0) onto Normal.
 */
using UnityEngine;

#pragma warning disable 0414
#pragma warning disable 168
public class AssDianGongDianZi_LookAtScreen : MonoBehaviour {

    public Camera m_Camera;
    private Quaternion direction;
    public Vector3 Normal = new Vector3(0,1,0);
	// Use this for initialization
	void Start () {
        // Computed once, so later edits to Normal have no effect.
        direction = Quaternion.FromToRotation(new Vector3(0, 1, 0), Normal);
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (gameObject.activeInHierarchy)
        {
        	transform.rotation = m_Camera.transform.rotation * direction;
        }
		
		
	}
}
