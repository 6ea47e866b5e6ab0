/*
 * Loads the scene whose name equals this button's GameObject name when the button is clicked. The
 * listener is attached in Start, and the name is not trimmed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChangeSceneAndSetTexturButtonController : MonoBehaviour {
    Button GQ_LANVEMEX_Btn;

    // Use this for initialization
    void Start()
    {
        Init();        
    }

    void Init()
    {
        GQ_LANVEMEX_Btn = GetComponent<Button>();
        GQ_LANVEMEX_Btn.onClick.AddListener(ChangeScene);
    }

    void ChangeScene()
    {
        SceneManager.LoadScene(GQ_LANVEMEX_Btn.name);
    }

    void SetGlobelContents()
    {
        Globel.GQ_LANVEMEX_Contents = GQ_LANVEMEX_Btn.name.Trim();
    }
}
