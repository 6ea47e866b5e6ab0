/*
 * Each time the object is enabled, it moves the assigned camera rig onto a target's transform,
 * narrows the rig's Main camera, plays the Animator state named after this GameObject and freezes
 * the Animator 0.01 seconds later.
 */
using UnityEngine;
using System.Collections;

public class MaAnMianItem : MonoBehaviour {
    public GameObject m_Camera;
    public GameObject m_TargetCamera;
    void OnEnable()
    {
        ChangeCamera();
        gameObject.GetComponent<Animator>().Play(gameObject.name);
        StartCoroutine(WiteTime(0.01f));
    }
    IEnumerator WiteTime(float m_Time)
    {
        yield return new WaitForSeconds(m_Time);
        gameObject.GetComponent<Animator>().speed = 0;
    }
    private void ChangeCamera()
    {
        if (m_Camera != null && m_TargetCamera != null)
        {
            m_Camera.transform.rotation = m_TargetCamera.transform.rotation;
            m_Camera.transform.position = m_TargetCamera.transform.position;
            m_Camera.transform.localScale = m_TargetCamera.transform.localScale;
            // Needs a child named Main with a Camera component; the whole step is skipped unless
            // both camera references are set.
            m_Camera.gameObject.transform.Find("Main").GetComponent<Camera>().fieldOfView = 9f;
        }
    }
	void Start () {
	
	}
	void Update () {
	}
}
