/*
 * Loads sceneName asynchronously with activation held back. Update then lets the scene activate
 * once load progress passes 0.88.
 */
using UnityEngine;
using System.Collections;

public class ChangeToScene : MonoBehaviour {
    AsyncOperation asy;
    int inprograss;
    bool flag;
    //指定场景名字
    public string sceneName = string.Empty;
	// Use this for initialization
	void Start () {
        StartCoroutine(loadScene());
    }
	
	// Update is called once per frame
	void Update () {
	    if(asy!=null&&!flag)
        {
            // While activation is held, Unity reports progress that stops at 0.9, so this
            // threshold is passed only once loading has finished.
            if (asy.progress > 0.88f)
            {
                flag = true;
                Debug.Log("dddddddddddd");
            }
        }
        if(flag)
        asy.allowSceneActivation = true;
    }
    IEnumerator loadScene()
    {
        asy = Application.LoadLevelAsync(sceneName);
        asy.allowSceneActivation = false;

        yield return asy;
    }
}
