/*
 * Keeps one AutoManager alive across scene loads and, each frame, compares the loaded scene name
 * with the last one handled; on a change it runs Auto at once and again after a one-second wait.
 * Auto calls AutoRotationHelper.Up for the four AR scene names and AutoRotationHelper.Left for
 * every other scene. Instance builds the object on first use under a persistent root object named
 * GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;

public class AutoManager : MonoBehaviour
{



    static AutoManager m_Instance;//单例

    static string m_TempSceneName = string.Empty;
    /// <summary>
    /// The last scene name acted on; because it starts empty, the first frame in any named scene
    /// calls Auto.
    /// </summary>
    static string m_SceneName = string.Empty;

    public static AutoManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject GameManager = GameObject.Find("GameManager");
                if (GameManager == null)
                {

                    GameManager = new GameObject("GameManager");
                    GameObject.DontDestroyOnLoad(GameManager);
                }
                //获取单例并且放到“GameManager”下面
                GameObject obj = GameObject.Find("AutoManager");
                if (obj == null)
                {
                    obj = new GameObject("AutoManager");
                }
                obj.transform.parent = GameManager.transform;//放到GameManager下面
                m_Instance = obj.GetComponent<AutoManager>();
                if (m_Instance == null)
                {
                    m_Instance = obj.AddComponent<AutoManager>();
                }
                //防止窗体被销毁
                GameObject.DontDestroyOnLoad(GameManager);
            }
            return m_Instance;
        }
    }
    // Update is called once per frame
    void Update()
    {
        AutoCtrl();
    }

    void AutoCtrl()
    {
        m_TempSceneName = Application.loadedLevelName;
        if (m_TempSceneName != m_SceneName)
        {
            m_SceneName = m_TempSceneName;
            Auto();

                        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1f, () =>{
                Auto();
            }));
        }
    }
    void Auto()
    {
        //场景的事件监听
        if (m_TempSceneName == "ARScanInitScene" || m_TempSceneName == "ARScanMainScene"|| m_TempSceneName == "ARScanRestScene"|| m_TempSceneName == "OnlyLoadAR")
        {

            AutoRotationHelper.Up();

                }
        else
        {
            AutoRotationHelper.Left();


        }
    }
    public void Init()
    {



    }
}
