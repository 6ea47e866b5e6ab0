/*
 * Creates ten empty child objects at random local positions around this object in Awake. Movers
 * read them through pointList in their Start.
 */
using System.Collections.Generic;
using UnityEngine;
public class AssDianGongDianZi_wayPointsGenerate : MonoBehaviour
{
    [SerializeField]
    public List<Transform> pointList;
    /// <summary>
    /// <remarks>基础的范围大小</remarks>
    /// </summary>
    public float a =1f;
    private void Awake()
    {

        // Any list assigned in the Inspector is replaced, so only generated points are used.
        pointList = new List<Transform>();
        CreatePoints();
    }


    void Update()
    {
    }

    private void CreatePoints()
    {
        for (int i = 0; i < 10; i++)
        {
            // Each axis is drawn from the range -a to a. With a = 1, every point lies in a 2-unit
            // cube centred on this object.
            float x = Random.Range(-1f * a, 1f * a);
            float y = Random.Range(-1f * a, 1f * a);
            float z = Random.Range(-1f * a, 1f * a);
            GameObject point = new GameObject();
            point.transform.SetParent(transform);
            point.transform.localPosition = new Vector3(x, y, z);
            pointList.Add(point.transform);
        }
    }

}
