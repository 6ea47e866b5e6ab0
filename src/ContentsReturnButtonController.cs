/*
 * When this object starts, it begins loading the scene named in Globel.GQ_LANVEMEX_ForwardScene,
 * holding activation back. A click on the button releases it, so the scene switches in quickly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ContentsReturnButtonController : MonoBehaviour {

    Button GQ_LANVEMEX_Btn;

    // Use this for initialization
    void Start()
    {
        
        AsyncOperation oper = SceneManager.LoadSceneAsync(Globel.GQ_LANVEMEX_ForwardScene);

        oper.allowSceneActivation = false;
        
        GQ_LANVEMEX_Btn = GetComponent<Button>();
        GQ_LANVEMEX_Btn.onClick.AddListener(() => { oper.allowSceneActivation = true; });

    }
}
