/*
 * Moves this object through the points produced by an AssDianGongDianZi_wayPointsGenerate, looping
 * through them for as long as it runs. It also destroys its parent if it enters a trigger named N1
 * or N2, but by default only during its first 0.2 seconds.
 */
using UnityEngine;
using System.Collections.Generic;
//2019.2.22添加代码，当电子触碰到中灯或者转灯则进行节点销毁
public class AssDianGongDianZi_DoMovement : MonoBehaviour
{
    List<Transform> wayPoints;
    public AssDianGongDianZi_wayPointsGenerate myEG;
    public int index = 0;
    private float time;
    public string name1 = "pmove";
    public bool isCanDestroy = true;
    /// <summary>
    /// <remarks>电子移动速度</remarks>
    /// </summary>
    public float moveSpeed = 1f;
    void Start()
    {
        // This list is the one the generator fills in its Awake, which runs before any Start, so
        // it already holds the points here.
        wayPoints = myEG.pointList;
    }
    /// <summary>
    /// 2019.2.22添加
    /// <remarks>当电子物体触碰到两灯的时候，销毁掉电子的父级物体</remarks>
    /// </summary>
    /// <param name="collider"></param>
    private void OnTriggerEnter(Collider collider)
    {
        if (isCanDestroy)
        {
            if (collider.name == "N1" || collider.name == "N2")
            {
                GameObject.Destroy(this.gameObject.transform.parent.gameObject);
            }
        }
    }
    void Update()
    {
        time += Time.deltaTime;
        if (time > 0.2f)
        {
            // Once more than 0.2 s of frame time has built up, collisions with N1 or N2 no longer
            // destroy anything.
            isCanDestroy = false;
        }
        //位置移动到随机生成的节点后，切换到下一个随机节点
        if (Vector3.SqrMagnitude(transform.position - wayPoints[index].position) < 0.01f)
        {
            // Wraps around at the end of the list; with 10 points, index 9 goes back to 0.
            index = (index + 1) % wayPoints.Count;
        }
        Movement(wayPoints[index].position);
    }

    void Movement(Vector3 targetPos)
    {
        // Each frame moves at most moveSpeed times the frame time, and never past the target.
        transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * moveSpeed);
    }
}
