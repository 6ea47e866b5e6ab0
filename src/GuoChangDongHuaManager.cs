/*
 * Shows a short transition overlay whenever the loaded scene changes. Instance finds or creates a
 * "GameManager" root and a "GuoChangDongHuaManager" child, adds this component to the child if
 * needed, and keeps the root across scene loads. Each frame, Update compares
 * Application.loadedLevelName with the last name it saw. On a change to any scene other than the
 * four AR scenes listed, CreatBg instantiates the "GuoChangDongHuaManager" prefab from Resources
 * under the object named "Canvas" and destroys it two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;
public class GuoChangDongHuaManager : MonoBehaviour {
    /// <summary>
    /// 单列实例类的静态变量。  
    /// 将从外部调用此静态变量。  
    /// </summary>
   private  static GuoChangDongHuaManager gInstance;
    /// <summary>
    /// Starts empty, so the first Update always sees a change. For example, with "MenuScene"
    /// loaded, the name differs from the empty string, is stored, and the overlay plays for that
    /// first scene.
    /// </summary>
    private static string m_SceneName = string.Empty;//当前场景名称
    private static string m_TempSceneNmae = string.Empty;
    /// <summary>  
    /// 单列实例类的静态方法。  
    /// 将从外部调用的静态属性方法  
    /// </summary> 
    public static GuoChangDongHuaManager Instance
    {
        get
        {
            //如果键入的当前实例是空的。  
            if (gInstance == null)
            {
                //创建一个对象将附加到该脚本  
                GameObject gMRoot = GameObject.Find("GameManager");

                if (gMRoot == null) //  如果gMRoot是空的。  
                {
                    //创建一个新的对象，当前脚本将被附加到此GameObject的    
                    gMRoot = new GameObject("GameManager");
                    DontDestroyOnLoad(gMRoot);
                }

                //创建一个对象  
                GameObject GuoChangDongHua = GameObject.Find("GuoChangDongHuaManager");
                if (GuoChangDongHua == null)
                {
                    GuoChangDongHua = new GameObject("GuoChangDongHuaManager");
                }

                //增加对象创建GameManager  
                GuoChangDongHua.transform.parent = gMRoot.transform;

                //获取组件。  
                gInstance = GuoChangDongHua.GetComponent<GuoChangDongHuaManager>();
                //检查实例是否为空。  
                if (gInstance == null)
                {
                    gInstance = GuoChangDongHua.AddComponent<GuoChangDongHuaManager>();
                }
                DontDestroyOnLoad(gMRoot);
            }

            return gInstance;
        }
    }

    // Use this for initialization
    void Start() {
        
        Debuger.Log("场景过度动画开始");
    }
    // Update is called once per frame
    void Update()
    {

        m_TempSceneNmae = Application.loadedLevelName;
        // The stored name is updated even for the AR scenes, so the check fires once per scene
        // change and not on every frame.
        if (m_TempSceneNmae != m_SceneName)
        {
            m_SceneName = m_TempSceneNmae;
            if (m_TempSceneNmae == "ARScanInitScene"||
                m_TempSceneNmae == "ARScanMainScene"||
                 m_TempSceneNmae == "ARScanRestScene" ||
                 m_TempSceneNmae == "OnlyLoadAR")
            {
                Debuger.Log("当前场景为：" + m_SceneName + ",不用播放过场动画");
            }
            else
            {
                CreatBg();
            }

        }


    }

    /// <summary>
    /// Has an empty body; calling it through Instance still makes the getter find or create the
    /// manager.
    /// </summary>
    public void Init() {
        
 
    }



     void CreatBg()
    {
        GameObject CanvasObj = GameObject.Find("Canvas");
       
        // If the new scene has no "Canvas", nothing is shown, and because the name is already
        // stored it is not retried for that scene.
        if (CanvasObj != null)
        {
            GameObject m_Bg = Instantiate(Resources.Load("GuoChangDongHuaManager")) as GameObject;
            m_Bg.gameObject.transform.parent = CanvasObj.transform;
            m_Bg.gameObject.transform.localScale = new Vector3(1f,1f,1f);
            m_Bg.GetComponent<Image>().rectTransform.anchoredPosition3D = new Vector3(0, 0, 0);


            // The two-second delay runs as a coroutine on this component, which then destroys the
            // overlay copy.
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2.0f, delegate
            {

                Destroy(m_Bg);

            }));


        }

    }





  


}
