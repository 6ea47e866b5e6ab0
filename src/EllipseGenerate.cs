/*
 * Builds child points along an ellipse in the local XZ plane, and each frame draws a line through
 * them with the object's LineRenderer, closing it back at the first point.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 椭圆线条渲染控制
/// </summary>
public class EllipseGenerate : MonoBehaviour
{
    public float a = 50;
    public float b = 30;
    public float nodeCount = 10;
    public float angle = 360;
    [SerializeField]
    public List<Transform> pointList;

    private LineRenderer lineRenderer;

    void Awake()
    {
        pointList = new List<Transform>();
        CreatePoints();
    }

    void Update()
    {
        DrawLine();
    }

    private void CreatePoints()
    {
        // The sweep steps by angle / nodeCount from 0 up to the full angle, with a and b as the
        // semi-axes along X and Z; 360 and 10 give 36 degrees per point.
        float nodeAngle = angle * Mathf.Deg2Rad;
        float thisAngle = nodeAngle / nodeCount;
        float currentAngle = 0;
        while (currentAngle <= nodeAngle)
        {
            float currentX = a * Mathf.Cos(currentAngle);
            float currentZ = b * Mathf.Sin(currentAngle);
            GameObject point = new GameObject();
            point.transform.SetParent(transform);
            point.transform.localPosition = new Vector3(currentX, 0, currentZ);
            pointList.Add(point.transform);

            currentAngle += thisAngle;
        }

    }
    private void DrawLine()
    {
        lineRenderer = GetComponent<LineRenderer>();
        if (lineRenderer == null)
        {
            return;
        }
        // One extra vertex repeats the first point so the outline closes; world positions are
        // used, so the line follows the object as it moves.
        lineRenderer.SetVertexCount(pointList.Count + 1);
        for (int i = 0; i < pointList.Count; i++)
        {
            lineRenderer.SetPosition(i, pointList[i].position);
        }
        lineRenderer.SetPosition(pointList.Count, pointList[0].position);
    }
}
