/*
 * Enables or disables every Animator in showObjs to match the Toggle on the same GameObject; Start
 * registers the listener, so a Toggle component must be present there.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// animator 控制脚本
/// </summary>
public class Animator_Ctrl : MonoBehaviour 
{
    public Animator[] showObjs;

    private Toggle toggle;

	// Use this for initialization
	void Start () 
    {
        Init();
	}

    private void Init()
    {
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }

    private void ShowMoldule(bool isShow)
    {
        Debug.Log(isShow);
        foreach (var item in showObjs)
        {
            item.enabled = isShow;
        }
    }
}
