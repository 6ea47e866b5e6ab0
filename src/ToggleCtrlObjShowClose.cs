/*
 * Keeps two groups of objects in opposite states as the Toggle on this object changes. showObjs
 * follow the toggle value and CloseObjs take its reverse.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 复选框 控制物体显示和关闭
/// </summary>
public class ToggleCtrlObjShowClose : MonoBehaviour {



    public bool m_InitLoad;

    public GameObject[] showObjs;


    public GameObject[] CloseObjs;

    Toggle toggle;
    // Use this for initialization
    void Start () {
        Init();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        //获取复选框菜单
        toggle = GetComponent<Toggle>();
        
        // The listener is added before InitLoad sets isOn, so the initial true reaches
        // ShowMoldule. If the toggle is already on, Unity raises no change event and the objects
        // keep their scene state.
        toggle.onValueChanged.AddListener(ShowMoldule);
        if (m_InitLoad)
        {
            InitLoad();
        }
       
    }

    /// <summary>
    /// 显示模块
    /// </summary>
    /// <param name="isShow"></param>
    void ShowMoldule(bool isShow)
    {
        Debug.Log(isShow);
        foreach (GameObject item in showObjs)
        {
            item.SetActive(isShow);
        }
        foreach (GameObject item in CloseObjs)
        {
            item.SetActive(!isShow);
        }

    }
    /// <summary>
    /// 初始化默认为显示
    /// </summary>
    void InitLoad()
    {
        
            toggle.isOn = true;
        

    }
}
