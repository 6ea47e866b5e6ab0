/*
 * Each frame casts a ray along this object's forward axis and stretches Line along its local y to
 * the hit distance, moving and showing FXef at the hit point. Without a hit, the line is 500 long
 * and FXef is hidden; x and y set the line's x and z scale.
 */
using UnityEngine;

public class AssTongShiDeXiangDuiXing_XLine : MonoBehaviour
{

    public GameObject Line;
    public GameObject FXef;
    public float time;
    public float x, y;

    void Update()
    {
        RaycastHit hit;
        Vector3 localScale;
        localScale.x = x;
        localScale.z = y;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            // Debug line shown in the editor, lasting time seconds.
            Debug.DrawLine(transform.position, hit.point, Color.gray, time);
            localScale.y = hit.distance;
            FXef.transform.position = hit.point;
            FXef.SetActive(true);
        }
        else
        {
            localScale.y = 500;
            FXef.SetActive(false);
        }

        Line.transform.localScale = localScale;
    }
}
