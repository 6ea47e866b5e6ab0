/*
 * Makes a catalogue button either swap a group of panels for one window or start the AR scan scene
 * for the case named after its GameObject. Start reads the name and registers the click handler,
 * which writes the names into GlobalData before loading the scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 目录上的按钮列表
/// </summary>
public class CataLogButton : MonoBehaviour {
	private string m_CaseName = string.Empty;
    public GameObject[] m_Obj;
    public bool m_IsOpenWin;
    public GameObject m_Win;

    private Button m_TheButton;

	// Use this for initialization
	void Start () 
    {
        Init();
	}

    /// <summary>
    /// 初始化变量
    /// </summary>
    private void Init()
    {
		// For an object named "Case01 " this stores "Case01". The name is read once here, so later
		// renames are ignored.
		m_CaseName = gameObject.name.Trim().ToString();
		m_TheButton = gameObject.GetComponent<Button>();
        m_TheButton.onClick.AddListener(
            () =>
            {
                if (m_IsOpenWin)
                {
                    foreach (var item in m_Obj)
                    {
                       item.gameObject.SetActive(false);
                    }
                    m_Win.gameObject.SetActive(true);
                }
                else
                {
					GlobalData.m_DownName = m_CaseName.Trim();
					// Only this name is lower-cased, e.g. "case01" beside "Case01" for the other
					// two.
					GlobalData.m_DownDataName = m_CaseName.ToLower().Trim();
					GlobalData.m_SceneName = m_CaseName.Trim();
					Application.LoadLevelAsync(GlobalData.m_ARScanLoadScene);
                }
            }
        );
    }
}
