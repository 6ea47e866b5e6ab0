using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 目录总控制类
/// </summary>
public class CataLogCtrl : MonoBehaviour 
{
    public Button m_Open;
    public Button m_Close;
    /// <summary>
    /// The open and close buttons only toggle this window's active state.
    /// </summary>
    public GameObject CataLogWindow;

	// Use this for initialization
	void Start () 
    {
        InitButton();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 初始化按钮
    /// </summary>
    private void InitButton()
    {
        m_Open.onClick.AddListener(
            () =>
            {
                CataLogWindow.gameObject.SetActive(true);
            }       
            );
        m_Close.onClick.AddListener(
            () =>
            {
                CataLogWindow.gameObject.SetActive(false);
            }
            );
    }
}
