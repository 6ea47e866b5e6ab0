/*
 * Builds the planet's orbit as child transforms placed on an ellipse in this object's local XY
 * plane, then rotates the list so the path starts at a chosen point. Awake fills pointList.
 * AssWuLiNew_earthCtr reads that same List object as its waypoint path, so the order left by Sort
 * is the order the planet follows.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssWuLiNew_EarthEllipseGenerate : MonoBehaviour
{
    [SerializeField] //表示这个列表可以在inspector窗口中可见
    public List<Transform> pointList;//存储椭圆上的点

    public GameObject pre;//预制体，这里创建一个空物体，当然也可以不赋值
    private Transform[] tranCath;

    public float a = 50;//长半轴，半长轴指椭圆中心到椭圆边缘的最长距离
    public float b = 30;//短半轴，半短轴指椭圆中心到椭圆边缘的最短距离
    public float nodeCount = 10;//椭圆上要生成的物体的数量
    public float angle = 360;//椭圆的弧度，这里为360度，为完整的椭圆
    public int indexStartPos = 10;

    void Awake()
    {

        pointList = new List<Transform>();
        // Scratch buffer for exactly indexStartPos points during Sort, so it must exist before
        // Sort runs.
        tranCath = new Transform[indexStartPos];
        CreatePoints();
        Sort(pointList);
    }

    void CreatePoints()
    {
        float radius = angle * Mathf.Deg2Rad;//将角度转换为0-2π，如果180度则为π，这里是2π
        // With angle 360 and nodeCount 10, deltaRad is about 0.628. The i <= radius test can
        // include the end angle, giving up to 11 points with the last on top of the first; float
        // accumulation decides whether that final point is made.
        float deltaRad = radius / nodeCount;//每个物体之间的弧度，分割
        float i = 0;
        while (i <= radius)
        {
            // The negated cosine and sine start the ellipse at (-a, 0) and run it the opposite way
            // round. With a=50 and b=30 the first point is (-50, 0) and the quarter-turn point is
            // about (0, -30).
            float x = -a * Mathf.Cos(i);//根据椭圆的参数方程 X=acost
            float z = -b * Mathf.Sin(i);//根据椭圆的参数方程 y=bsint
            GameObject go = new GameObject();
            go.transform.SetParent(transform);
            go.transform.localPosition = new Vector3(x, z, 0);
            pointList.Add(go.transform);
            i += deltaRad;
        }
    }
    /// <summary>
    /// Moves the first indexStartPos points to the end so the planet's path starts later on the
    /// ellipse.
    /// </summary>
    void Sort(List<Transform> pointList)
    {
        for (int i = 0; i < indexStartPos; i++)
        {
            tranCath[i] = pointList[i];
        }
        // indexStartPos must not exceed pointList.Count, or the copy and RemoveRange throw. With
        // 11 points and indexStartPos 10, the 11th point made becomes the first.
        pointList.RemoveRange(0, indexStartPos);
        for (int i = 0; i < indexStartPos; i++)
        {
            pointList.Add(tranCath[i]);
        }
        Debug.Log("初始的位置是" + pointList[0].position);
        Debug.Log("数组的个数是" + pointList.Count);
    }

}
