/*
 * Builds a holder hierarchy for line drawing. Instance finds or creates a "LineManager" object
 * that carries this component and records that object in m_LineManager. Psition8Line then adds a
 * "Position" child and a "Line" child holding twelve objects, "Line0" to "Line11", each with a
 * LineRenderer. Instance must be read before Psition8Line, since m_LineManager is set only in the
 * getter.
 */
using UnityEngine;

public class LineManager : MonoBehaviour {

    private GameObject m_Position;
    private GameObject m_Line;
    private static GameObject m_LineManager = null;

    private static LineManager m_Instance;

    public static LineManager Instance
    {
        get
        {
            // Unity's null check is also true after the component is destroyed, so the next read
            // rebuilds both the instance and the holder reference.
            if (m_Instance == null)
            {
                GameObject canvas = GameObject.Find("LineManager");
                if (canvas == null)
                {

                    canvas = new GameObject("LineManager");

                }
                // Psition8Line parents its new objects under the holder.
                m_LineManager = canvas;

                m_Instance = canvas.GetComponent<LineManager>();
                if (m_Instance == null)
                {
                    m_Instance = canvas.AddComponent<LineManager>();
                }
            }
            return m_Instance;
        }
    }

    public void Psition8Line()
    {
        m_Position = new GameObject("Position");
        m_Position.transform.parent = m_LineManager.transform;
        for (int i = 0; i < 8; i++)
        {
        }
        m_Line = new GameObject("Line");
        m_Line.transform.parent = m_LineManager.transform;
        // The twelve renderers keep their default settings; no positions or materials are set
        // here.
        for (int i = 0; i < 12; i++)
        {
            GameObject L_obj = new GameObject("Line" + i);

            L_obj.AddComponent<LineRenderer>();
            L_obj.transform.parent = m_Line.transform;
        }

    }

    // Update is called once per frame
    void Update()
    {



    }


    public void Close()
    {
    }

    /// <summary>
    /// Clears the static holder so that it does not point at a destroyed object until the getter
    /// sets it again.
    /// </summary>
    private void OnDestroy()
    {
        m_LineManager = null;
    }
}
