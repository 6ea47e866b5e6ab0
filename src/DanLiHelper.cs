/*
 * A lazily created singleton component. On first access, or after the instance was destroyed, it
 * finds or creates a "GameManager" root and finds or creates a "DanLiHelper" object. It parents
 * that object under the root and gets or adds the component, so one instance survives scene loads.
 * Its lifecycle methods have empty bodies.
 */
using UnityEngine;

public class DanLiHelper : MonoBehaviour
{
    private static DanLiHelper m_Instance;


    public static DanLiHelper Instance
    {
        get
        {
            // Unity's overloaded null test is also true for a destroyed component, which triggers
            // a fresh lookup.
            if (m_Instance == null)
            {
                GameObject GameManager = GameObject.Find("GameManager");
                if (GameManager == null)
                {
                    GameManager = new GameObject("GameManager");
                    DontDestroyOnLoad(GameManager);
                }

                // GameObject.Find sees only active objects, so an existing inactive one leads to a
                // new object being made.
                GameObject obj = GameObject.Find("DanLiHelper");
                if (obj == null)
                {
                    obj = new GameObject("DanLiHelper");
                }
                obj.transform.parent = GameManager.transform;
                m_Instance = obj.GetComponent<DanLiHelper>();
                if (m_Instance == null)
                {
                    m_Instance = obj.AddComponent<DanLiHelper>();
                }
                // Repeated here because a GameManager found in the scene skipped the call above.
                // As the child of a persistent root, the helper object persists with it.
                DontDestroyOnLoad(GameManager);
            }
            return m_Instance;
        }
    }

    private void Start()
    {
    }
    private void Update()
    {
    }

    public void Init()
    {
    }

    public void TheStart()
    {
    }

    public void Close()
    {
    }



}
