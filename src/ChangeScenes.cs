using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 用来切换场景
/// </summary>
public class ChangeScenes : MonoBehaviour 
{
    public AudioSource audio;
    public string m_SceneName;
    
     private Button m_ThisButton;

	 // Use this for initialization
	 void Start () 
     {
        m_ThisButton = GetComponent<Button>();
        m_ThisButton.onClick.AddListener(
            ()=>
            {
                StartCoroutine(ARLoadingScene(m_SceneName));
            }
        );
	 }

     /// <summary>
     /// 加载AR扫描场景
     /// </summary>
     /// <param name="sceneName"></param>
     /// <returns></returns>
     private IEnumerator ARLoadingScene(string sceneName)
     {
		 // The names are stored for the scan scene, which then downloads this course's asset bundle.
		 GlobalData.m_DownName = sceneName;
		 GlobalData.m_DownDataName = sceneName.ToLower();
		 GlobalData.m_SceneName = sceneName;		  
		 // 使用资源加载类 加载AR场景
		 ARScanMainScene.SetIsDownAssetbundle(true);
		 yield return null;
     }

     /// <summary>
     /// 加载场景
     /// </summary>
     /// <param name="sceneName"></param>
     /// <returns></returns>
     private IEnumerator LoadingScene(string sceneName)
     {
         Application.LoadLevelAsync(sceneName);
         yield return null;
     }
}
