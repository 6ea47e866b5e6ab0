/*
 * Holds one ChangeSceneManager component and a State value set through SetState. The component is
 * created on first access to Instance, under a root object named GameManager that survives scene
 * loads.
 */
using UnityEngine;

using UnityEngine.UI;

public class ChangeSceneManager : MonoBehaviour {
  
   static ChangeSceneManager m_Instance;//单例

    public static ChangeSceneManager Instance
    {
        get
        {
            // On first access this reuses any scene object named ChangeSceneManager, and its
            // component, before creating new ones; later calls return the cached field.
            if (m_Instance == null)
            {
                GameObject GameManager = GameObject.Find("GameManager");
                if (GameManager == null)
                {

                    GameManager = new GameObject("GameManager");
                    GameObject.DontDestroyOnLoad(GameManager);
                }
                //获取单例并且放到“GameManager”下面
                GameObject obj = GameObject.Find("ChangeSceneManager");
                if (obj == null)
                {
                    obj = new GameObject("ChangeSceneManager");
                }
                // Parenting under GameManager lets this object survive scene loads along with the
                // root.
                obj.transform.parent = GameManager.transform;//放到GameManager下面
                m_Instance = obj.GetComponent<ChangeSceneManager>();
                if (m_Instance == null)
                {
                    m_Instance = obj.AddComponent<ChangeSceneManager>();
                }
                //防止窗体被销毁
                GameObject.DontDestroyOnLoad(GameManager);
            }
            return m_Instance;
        }
    }




    /// <summary>
    /// TheEmpty is member zero, so it is the value m_State holds until SetState is called.
    /// </summary>
    public enum State
    {
        TheEmpty,
        InitScene,
        ScanScene,
        OnlyLoadScene
    }

    private State m_State;

    public void SetState(State n_State)
    {
        m_State = n_State;
    }



    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
		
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
