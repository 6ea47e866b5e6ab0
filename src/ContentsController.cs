/*
 * Finds every Button under this object once in Start and wires each one to load the scene named
 * after that button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ContentsController : MonoBehaviour {

    Button[] GQ_LANVEMEX_Btns;

    // Use this for initialization
    void Start () {
        Init();	
	}

    void Init()
    {
        GQ_LANVEMEX_Btns = GetComponentsInChildren<Button>();


        foreach (Button btn in GQ_LANVEMEX_Btns)
        {
            // Each lambda captures its own local copy of the name, so every button loads its own
            // scene rather than the last one found.
            string sceneName = btn.name;

            btn.onClick.AddListener(() => { ChangeScene(sceneName); });
        }
    }

    void ChangeScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    


}
