/*
 * Each frame, this replaces the mesh on this object's MeshFilter with six points at distance 5
 * along the axes, joined as the two triangles (0,1,2) and (3,4,5).
 */
using UnityEngine;
public class MianItem : MonoBehaviour
{
    void Update()
    {
        //顶点数组并添加坐标
        MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
        Mesh mesh = meshFilter.mesh;
        // The vertices are assigned before uv and triangles, because the uv length and the
        // triangle indices must fit this six-vertex array.
        mesh.vertices = new Vector3[] {
        new Vector3(5, 0, 0),//0
        new Vector3(0, 5, 0),//1
        new Vector3(0, 0, 5),//2
        new Vector3(-5, 0, 0),//3
        new Vector3(0, -5, 0),//4
        new Vector3(0, 0, -5)//5
    };

        mesh.uv = new Vector2[] {
        new Vector2(0, 0),
        new Vector2(0, 5),
        new Vector2(5, 5),
        new Vector2(0, 0),
        new Vector2(0, 1),
        new Vector2(1, 1)
    };
        //顶点数组并顺时针添加顶点三角形
       mesh.triangles = new int[] { 0, 1, 2, 3, 4, 5 };
    }
}
