/*
 * Ties a Toggle to scene objects. Each change shows or hides showObjs, instantiates or destroys a
 * prefab loaded from Resources at m_Prefabpath, and then hides every DisappearObj entry whether
 * the toggle turned on or off. temp holds the single live prefab instance and is destroyed when
 * the toggle turns off or this component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class JingDianPingBi_ChoiceController : MonoBehaviour {
    public Animator ani1;
    public GameObject[] showObjs;
    public string aniName;
    Toggle toggle;


    public string m_Prefabpath = string.Empty;          // Prefab路径
    public bool m_InitLoad;                             // 是否初始化加载Prefab
    GameObject temp;                                    // 临时变量，用于临时加载Prefab
    public GameObject[] DisappearObj;                   // 当条件满足时进行消除物体

    // Use this for initialization
    void Start()
    {
        Init();
    }

    /// <summary>
    ///  初始化
    /// </summary>
    private void Init()
    {
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
        // With m_InitLoad the prefab exists from Start, and CreateObj then skips a second instance
        // because temp is already set.
        if (m_InitLoad)
        {
            InitLoad();
        }

        // Added after ShowMoldule, so the hiding runs after the show-and-create step.
        toggle.onValueChanged.AddListener(
            delegate (bool a)
        {
            // 初始化消除物体
            InitDisappear();
        }
        );
    }


    /// <summary>
    /// 初始化消除物体
    /// </summary>
    private void InitDisappear()
    {
        foreach (GameObject item in DisappearObj)
        {
            if (item != null)
            {
                item.SetActive(false);
            }
        }
    }


    /// <summary>
    ///  是否展示场景物体（一级菜单）
    /// </summary>
    /// <param name="isShow"></param>
    private void ShowMoldule(bool isShow)
    {
        Debug.Log(isShow);
        foreach (GameObject item in showObjs)
        {
            item.SetActive(isShow);
        }

        CreateObj(isShow);
    }

    /// <summary>
    ///  初始化加载预制体
    /// </summary>
    private void InitLoad()
    {
        // Resources.Load takes a path relative to a Resources folder, without extension.
        temp = Instantiate(Resources.Load(m_Prefabpath)) as GameObject;
    }

    /// <summary>
    ///  创建物体
    /// </summary>
    /// <param name="isCreat"></param>
    private void CreateObj(bool isCreat)
    {
        if (isCreat)
        {
            // The temp == null test prevents duplicates. After Destroy, Unity's overloaded
            // equality reports the object as null in later frames, so the next toggle-on loads it
            // again.
            if (m_Prefabpath != string.Empty && temp == null)
            {
                temp = Instantiate(Resources.Load(m_Prefabpath)) as GameObject;
            }
        }
        else
        {
            if (m_Prefabpath != string.Empty)
            {
                Destroy(temp);
            }
        }
    }

    void OnDisable()
    {
        // Keeps the instance from outliving this component's disabling.
        Destroy(temp);
    }

}
