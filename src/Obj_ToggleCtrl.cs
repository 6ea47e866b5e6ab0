/*
 * Mirrors a toggle onto objects: whenever its value changes, every object in showObjs is activated
 * or deactivated to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class Obj_ToggleCtrl : MonoBehaviour
{
    public GameObject[] showObjs;

    private Toggle toggle;

    void Start()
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
        foreach (var item in showObjs)
        {
            item.SetActive(isShow);
        }
    }

}
