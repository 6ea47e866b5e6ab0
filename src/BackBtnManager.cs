/*
 * Keeps one persistent back-button holder, either taken from a scene object named
 * "_BackBtnManager" or instantiated from the Resources prefab of that name. Init, TheStart and
 * Close hide or show its m_BackBtn. CommonUse separately places any Resources prefab under the
 * scene's "Canvas".
 */
using UnityEngine;
using UnityEngine.UI;
public class BackBtnManager : MonoBehaviour
{
    public GameObject m_BackBtn;
    private static BackBtnManager gInstance;
    public static bool m_IsStart = false;

    public static BackBtnManager Instance
    {
        get
        {
            if (gInstance == null)
            {
                //获取已经创建的gobj
                GameObject Common = GameObject.Find("_BackBtnManager");
                if (Common == null)
                {
                    Common = Instantiate(Resources.Load("_BackBtnManager")) as GameObject;
                }
                gInstance = Common.GetComponent<BackBtnManager>();
                //一个已经存在的对象上添加一个特性--为了这的逻辑层
                if (gInstance == null)
                {
                    gInstance = Common.AddComponent<BackBtnManager>();
                }
                // Marks the holder to survive scene loads; once gInstance is cached, later
                // accesses skip the lookup.
                DontDestroyOnLoad(gInstance.gameObject);
            }
            return gInstance;
        }
    }

    //初始化
    public void Init()
    {
        m_BackBtn.gameObject.SetActive(false);
    }

    public void TheStart()
    {
        m_BackBtn.gameObject.SetActive(true);
    }
    //关闭
    public void Close()
    {
        m_BackBtn.gameObject.SetActive(false);
    }


    /// <summary>
    /// 常用使用方法
    /// </summary>
    /// <param name="m_Path"></param>
    public static void CommonUse(string m_Path)
    {
        GameObject m_CanVasObj = GameObject.Find("Canvas");
        // If there is no Canvas object, nothing is created. The prefab must carry an Image, whose
        // anchored position is set to (56, -67) relative to its anchors.
        if (m_CanVasObj)
        {
            GameObject m_Obj = Instantiate(Resources.Load(m_Path)) as GameObject;
            m_Obj.transform.parent = m_CanVasObj.transform;
            m_Obj.GetComponent<Image>().rectTransform.anchoredPosition3D = new Vector3(56, -67, 0);
        }
    }

    void Update()
    {
        // Because the flag is static, a true value set elsewhere lasts only until the next Update
        // of any instance.
        if(m_IsStart)
        {
            m_IsStart = false;
        }
    }
}
