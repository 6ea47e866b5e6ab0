using UnityEngine;


/// <summary>
/// Stretches Line along y to the raycast hit distance, or to dis when nothing is hit; x and y set
/// the line's x and z scale.
/// </summary>
public class AssGuangDePianZhen_XLine : MonoBehaviour
{

    /// <summary>
    /// 射线
    /// </summary>
    public GameObject Line;
    public GameObject FXef;
    /// <summary>
    /// 射线宽度
    /// </summary>
    public float x;
    public float y;
    /// <summary>
    /// 射线距离
    /// </summary>
    public float dis=0.001f;
    void Update()
    {
        #region 和平面的交点之内
        RaycastHit hit;
        Vector3 temp;
        temp.x = x;
        temp.z = y;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            Debug.DrawLine(transform.position, hit.point);
            temp.y = hit.distance;
                // The effect is moved and shown on hit and hidden when the ray misses.
                if (FXef)
                {
                    FXef.transform.position = hit.point;
                    FXef.SetActive(true);
                }
        }
        else
        {
            temp.y = dis;
            if (FXef) FXef.SetActive(false);
        }
        Line.transform.localScale = temp;
        #endregion
    }
}
