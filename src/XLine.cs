/*
 * Each frame casts a ray forward from this transform and stretches Line's local y to the hit
 * distance, or to 500 when nothing is hit, with x and z fixed at 0.5. FXef is placed at the hit
 * point and shown only when something is hit.
 */
using UnityEngine;

public class XLine : MonoBehaviour
{
    public GameObject Line;
    public GameObject FXef;

    void Update()
    {
        RaycastHit hit;
        Vector3 vec;
        vec.x = 0.5f;
        vec.z = 0.5f;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            Debug.DrawLine(transform.position, hit.point);
            vec.y = hit.distance;
            FXef.transform.position = hit.point;
            FXef.SetActive(true);
        }
        else
        {
            vec.y = 500;
            FXef.SetActive(false);
        }
        Line.transform.localScale = vec;
    }
}
