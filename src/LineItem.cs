/*
 * Draws a fixed four-point line with the LineRenderer on this GameObject, setting the same
 * positions again every frame.
 */
using UnityEngine;

public class LineItem : MonoBehaviour
{
    GameObject LineRenderGameObject;
    LineRenderer lineRenderer;

    int lineLength = 4;

    Vector3 v0 = new Vector3(1, 0, 0);
    Vector3 v1 = new Vector3(0, 1, 0);
    Vector3 v2 = new Vector3(0, 0, 1);
    Vector3 v3 = new Vector3(1, 0, 0);

    void Start()
    {
        LineRenderGameObject = gameObject;
        lineRenderer = gameObject.GetComponent<LineRenderer>();
        // The count of 4 matches the indices 0 to 3 that Update sets.
        lineRenderer.SetVertexCount(lineLength);
    }

    void Update()
    {
        lineRenderer.SetPosition(0, v0);
        lineRenderer.SetPosition(1, v1);
        lineRenderer.SetPosition(2, v2);
        lineRenderer.SetPosition(3, v3);
    }
}
