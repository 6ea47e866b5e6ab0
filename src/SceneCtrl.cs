/*
 * Sets up the Button on its own GameObject in Start. If m_WriteNameEnterScene is set, clicking
 * loads the scene named in m_TheName. Otherwise, if m_OutGame is set, clicking quits the app.
 * Scene changes first play myAudio when one is set and wait for the clip's length. Other helpers
 * here take the scene name from the object's own name or from each child button's name, or load a
 * scene from an asset bundle file.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using WXLLibs;

public class SceneCtrl : MonoBehaviour {

	/// <summary>
	/// 是否手动加载场景,例如资源加载场景
	/// </summary>
	public bool m_IsLoadScene = false;

	/// <summary>
	/// 是否按钮加载场景
	/// </summary>
	public bool m_IsButtonLoadScene = false;

	//通过指定button的名称(必须和场景名程一样)，实现对应changescene
	public bool m_WriteNameEnterScene = false;

	//便捷的退出游戏方式
	public bool m_OutGame;

    //自动播放按钮音效
    UnityEngine.UI.Button m_Button;

	UnityEngine.UI.Button[] m_Buttons;

	public AudioSource myAudio;

	public string m_TheName = string.Empty;

	AsyncOperation async;
	AssetBundleCreateRequest bundleTemp;

	// Use this for initialization
	void Start () {
		// Only one mode is wired; m_WriteNameEnterScene wins when both flags are set.
		if (m_WriteNameEnterScene == true) {
			WriteNameEnterScene ();
		} else if (m_OutGame == true) {
			AddButton (Application.Quit);
		}

	}

	// Update is called once per frame
	void Update () {
		
	}



	//通过指定button的名称(必须和场景名程一样)，实现对应changescene
	void WriteNameEnterScene() 
	{
		m_Button = GetComponent <Button> ();
		// The name is copied when Start runs, so later changes to m_TheName don't affect the
		// listener.
		string n_Name = m_TheName;
		m_Button.onClick.AddListener (delegate { 
			Debuger.Log (n_Name);
            StartCoroutine(ChangeScene(n_Name));
        });
	
	}
    IEnumerator ChangeScene(string btn_Name)
    {
        if (myAudio)
        {
            myAudio.Play();
            // Waits for the whole clip before switching, because the synchronous load would
            // destroy this object; this requires myAudio to have a clip.
            yield return new WaitForSeconds(myAudio.clip.length);

        }
        SceneManager.LoadScene (btn_Name);
    }

	void ButtonNameEnter() 
	{
		m_Button = GetComponent <Button> ();
		string btn_Name = this.name;
		m_Button.onClick.AddListener (delegate { 
			Debug.Log (btn_Name);
            StartCoroutine(ChangeScene(btn_Name));
        });

	}


    //添加退出函数
    public delegate void ButtonListenerFunc();

    void AddButton(ButtonListenerFunc m_ButtonListenerFunc)
    {
        m_Button = GetComponent<Button>();
        m_Button.onClick.AddListener(delegate {
            m_ButtonListenerFunc();
        });
    }
	void GameObjChildrenButtonEnter(){
		m_Buttons = GetComponentsInChildren <Button> ();
		// GetComponentsInChildren includes this object's own Button. Each listener captures its
		// own per-iteration scene name.
		foreach (Button m_Button in m_Buttons) {
			string sceneName = m_Button.name;
			m_Button.onClick.AddListener (delegate { 
				Debug.Log (sceneName);
                StartCoroutine(ChangeScene(sceneName));
            });
		}
	}


	

	IEnumerator LoadingScene(string path,string sceneName)
	{
		FileInfo info = new FileInfo(path);

		if (myAudio) {
			myAudio.Play ();
			yield return new WaitForSeconds (myAudio.clip.length);
		}
		// When the file is missing, only the sound plays and no scene is loaded.
		if (info.Exists) {
			bundleTemp = AssetBundle.LoadFromFileAsync (path);
			yield return bundleTemp;	
			async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync (sceneName);
			Debuger.Log ("成功跳转场景");
			yield return async;
		} 
	}
}
