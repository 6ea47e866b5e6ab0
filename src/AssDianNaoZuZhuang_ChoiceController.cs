/*
 * Shows or hides a set of display objects and a prefab loaded from Resources in step with a UI
 * Toggle. Turning the toggle on shows showObjs, puts myObj at the origin with no rotation and unit
 * scale, sets the ShowModelCamera to a 45 degree field of view and instantiates the prefab once.
 * Turning it off hides them and destroys the instance, as does disabling this component.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class AssDianNaoZuZhuang_ChoiceController : MonoBehaviour
{
    public bool m_InitLoad;

    private Toggle toggle;
    [SerializeField]
    public GameObject[] showObjs;
    GameObject temp;
    //隔开是为了以后的有可能变
    public string m_Prefabpath = string.Empty;
    private Camera ShowModelCamera;
    public GameObject myObj;
    private Vector3 pos;
    private Vector3 localscale;
    private Quaternion rotation;
    void Awake()
    {
        pos = myObj.transform.localPosition;
        localscale = myObj.transform.localScale;
        rotation = myObj.transform.localRotation;
    }
    void Start()
    {
        Init();
    }
    void Init()
    {
        // Needs an object named ShowModelCamera with a Camera in the scene.
        ShowModelCamera = GameObject.Find("ShowModelCamera").GetComponent<Camera>();
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
        if (m_InitLoad)
        {
            InitLoad();
        }
    }
    private void ShowMoldule(bool isShow)
    {

        foreach (var item in showObjs)
        {
            item.SetActive(isShow);
            if (myObj != null)
            {
                //我要就是想让我的场景正面正对着我
                myObj.transform.localPosition = new Vector3(0, 0, 0);
                myObj.transform.localRotation = Quaternion.identity;
                myObj.transform.localScale = new Vector3(1, 1, 1);
                if (ShowModelCamera)
                {
                    ShowModelCamera.fieldOfView = 45;
                }
            }
        }
        CreateObj(isShow);
    }
    void InitLoad()
    {
        temp = Instantiate(Resources.Load(m_Prefabpath)) as GameObject;
    }
    void CreateObj(bool isCreat)
    {
        if (isCreat)
        {
            // The null check keeps repeated on-toggles from stacking copies. A destroyed instance
            // compares equal to null in Unity, so the prefab can be created again after the toggle
            // is turned off.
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
        Destroy(temp);
    }
}
