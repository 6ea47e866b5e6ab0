/*
 * Draws and reshapes wireframe boxes made of eight vertex GameObjects and twelve LineRenderers.
 * InitVertex places a parent's first eight children as box corners. RefreshVertex rebuilds corners
 * 1–5 and 7 from the opposite corners 0 and 6, so the box stays aligned with the local axes, and
 * DrawLineUseVertex refreshes the corners and then draws each edge through DrawLine. Corners 0–3
 * form the bottom face and 4–7 the top face, each in loop order. The static m_X, m_Y and m_Z hold
 * corner 0's local position and are shared scratch between InitVertex and RefreshVertex.
 */
using UnityEngine;

public class LineHelper : MonoBehaviour
{

    private static float m_X;
    private static float m_Y;
    private static float m_Z;


    /// <summary>
    /// 通过给定的线和位置的
    /// </summary>
    /// <param name="_line">传入的线</param>
    /// <param name="_initPosition">传入的初始位置</param>
    /// <param name="_newPosition">传入的目标位置</param>
    public static void DrawLine(LineRenderer _line, GameObject _initPosition, GameObject _newPosition)
    {
        _line.SetVertexCount(2);
        _line.SetColors(Color.yellow, Color.red);
        _line.SetWidth(0.002f, 0.002f);
        // Positions are read once in world space, so the line stays where it is until DrawLine
        // runs again, even if the objects move.
        _line.SetPosition(0, _initPosition.transform.position);
        _line.SetPosition(1, _newPosition.transform.position);
    }
    /// <summary>
    /// 通过给定的线和位置的
    /// </summary>
    /// <param name="_line">传入的线</param>
    /// <param name="_initPosition">传入的初始位置</param>
    /// <param name="_newPosition">传入的目标位置</param>
    public static void DrawLine(LineRenderer _line, GameObject _initPosition, GameObject _newPosition, float _CuXi)
    {
        _line.SetVertexCount(2);
        _line.SetColors(Color.black, Color.red);
        // Same as the three-argument overload, but the colour runs black to red and both ends use
        // the caller's width.
        _line.SetWidth(_CuXi, _CuXi);
        _line.SetPosition(0, _initPosition.transform.position);
        _line.SetPosition(1, _newPosition.transform.position);
    }

    /// <summary>
    /// 刷新盒子八个顶点
    /// </summary>
    /// <param name="_Obj"></param>
    public static void RefreshVertex(GameObject[] _Obj)
    {
        // A null array is ignored, but a non-null one needs at least eight entries or the indexing
        // throws.
        if (_Obj != null)
        {
            /*记录第一个原始的点的信息*/
            m_X = _Obj[0].gameObject.transform.localPosition.x;
            m_Y = _Obj[0].gameObject.transform.localPosition.y;
            m_Z = _Obj[0].gameObject.transform.localPosition.z;
            /*更新底面点信息*/
            _Obj[4].transform.localPosition = new Vector3(m_X, _Obj[6].transform.localPosition.y, m_Z);
            _Obj[2].transform.localPosition = new Vector3(_Obj[6].transform.localPosition.x, m_Y, _Obj[6].transform.localPosition.z);
            _Obj[1].transform.localPosition = new Vector3(_Obj[2].transform.localPosition.x, m_Y, m_Z);
            _Obj[3].transform.localPosition = new Vector3(m_X, m_Y, _Obj[2].transform.localPosition.z);
            /*根据底面信息更新顶部信息*/
            _Obj[5].transform.localPosition = new Vector3(_Obj[6].transform.localPosition.x, _Obj[6].transform.localPosition.y, m_Z);
            _Obj[7].transform.localPosition = new Vector3(m_X, _Obj[6].transform.localPosition.y, _Obj[6].transform.localPosition.z);
        }

    }

    /// <summary>
    /// 减顶点数组进行划线
    /// </summary>
    /// <param name="_Vertex">顶点数组</param>
    /// <param name="_line">线数组</param>
    public static void DrawLineUseVertex(GameObject[] _Vertex, LineRenderer[] _line)
    {
        /*首先刷新位置*/
        RefreshVertex(_Vertex);
        /*开始划线*/
        DrawLine(_line[0], _Vertex[0], _Vertex[1]);
        DrawLine(_line[1], _Vertex[1], _Vertex[2]);
        DrawLine(_line[2], _Vertex[2], _Vertex[3]);
        DrawLine(_line[3], _Vertex[3], _Vertex[0]);

        // Renderers 4–7 loop round the top face the same way renderers 0–3 loop round the bottom.
        DrawLine(_line[4], _Vertex[4], _Vertex[5]);
        DrawLine(_line[5], _Vertex[5], _Vertex[6]);
        DrawLine(_line[6], _Vertex[6], _Vertex[7]);
        DrawLine(_line[7], _Vertex[7], _Vertex[4]);

        // Renderers 8–11 join each bottom corner to the top corner above it, so _line needs at
        // least twelve entries.
        DrawLine(_line[8], _Vertex[0], _Vertex[4]);
        DrawLine(_line[9], _Vertex[1], _Vertex[5]);
        DrawLine(_line[10], _Vertex[2], _Vertex[6]);
        DrawLine(_line[11], _Vertex[3], _Vertex[7]);
    }


    /// <summary>
    /// 根据传入的对象的父系来生成一个对象数组
    /// </summary>
    /// <param name="_ObjParent"></param>
    /// <returns></returns>
    public static GameObject[] AssignmentArrayUseOneObj(GameObject _ObjParent)
    {
        // Collects only direct children, in sibling order; grandchildren are not included.
        GameObject[] m_Obj = new GameObject[_ObjParent.transform.childCount];
        /*遍历对象*/
        for (int i = 0; i < _ObjParent.transform.childCount; i++)
        {
            m_Obj[i] = _ObjParent.transform.GetChild(i).gameObject;
        }
        return m_Obj;
    }



    /// <summary>
    /// 初始化顶点的位置
    /// </summary>
    /// <param name="_Vertex"></param>
    /// <param name="_Size"></param>
    public static void InitVertex(GameObject _Vertex, float _Size)
    {
        /*获取第一个点的数值*/
        m_X = _Vertex.transform.GetChild(0).gameObject.transform.localPosition.x;
        m_Y = _Vertex.transform.GetChild(0).gameObject.transform.localPosition.y;
        m_Z = _Vertex.transform.GetChild(0).gameObject.transform.localPosition.z;
        /*底面部分*/
        _Vertex.transform.GetChild(0).localPosition = new Vector3(m_X, m_Y, m_Z);
        _Vertex.transform.GetChild(1).localPosition = new Vector3(-_Size, m_Y, m_Z);
        _Vertex.transform.GetChild(2).localPosition = new Vector3(-_Size, m_Y, -_Size);
        _Vertex.transform.GetChild(3).localPosition = new Vector3(m_X, m_Y, -_Size);
        /*顶面部分*/
        _Vertex.transform.GetChild(4).localPosition = new Vector3(m_X, _Size, m_Z);
        _Vertex.transform.GetChild(5).localPosition = new Vector3(-_Size, _Size, m_Z);
        _Vertex.transform.GetChild(6).localPosition = new Vector3(-_Size, _Size, -_Size);
        _Vertex.transform.GetChild(7).localPosition = new Vector3(m_X, _Size, -_Size);

    }
}
