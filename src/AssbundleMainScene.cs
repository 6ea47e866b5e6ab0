/*
 * Loads a scene stored in an asset bundle. Update polls every 0.5 s for a matched picture name. On
 * the first non-empty name it builds the bundle path, starts loading the bundle and then the
 * scene, and shows an animation. Each frame it updates a percentage display from the bundle
 * request and handles the Android back key. Close returns to the AR scan scene, and OnDestroy
 * unloads the bundle and clears the name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using WXLLibs;


public class AssbundleMainScene : MonoBehaviour {

	public Text m_ShowText;
	public Text m_TiShi;
	public GameObject m_Ani;

	public Button m_Close;

	private string m_AssetbundleName = string.Empty;
	private string SceneName = string.Empty;
	private string m_Path = string.Empty;
	private string m_TempDataName = string.Empty;

	private float m_PassTime;
	/// <summary>
	/// Makes sure the load starts only once for each instance of this scene.
	/// </summary>
	private bool m_Once;

	void Awake(){
		m_Once = false;
		AssbundleInitScene.m_IsUseAssbundle = true;
		m_Ani.gameObject.SetActive (false);
		AutoRotationHelper.Up ();

		m_Close.onClick.AddListener (delegate {
			Close();
		});

		GuoChangDongHuaManager.Instance.Init ();
	}

	private float m_AllProgress = 0f;

	private float m_Time = 0;
	AsyncOperation async;
	AssetBundleCreateRequest bundleTemp;

	void Update () {
		JiaZaiAssetbundle ();
		AndroidBack ();
		ListenJiaZai (0.5f);
	}

	private void ListenJiaZai(float m_Time)
	{
		m_PassTime += Time.deltaTime;
		if (m_PassTime >= m_Time) {
			m_TempDataName = TheGlobalDataManager.matchPicName;
			// Retried every poll until a name appears. After that, m_Once blocks any further
			// loads.
			if (m_TempDataName != string.Empty && m_Once == false) {
				InitData ();
				LoadAssetbundle ();
				m_Ani.gameObject.SetActive (true);
				m_Once = true;
			}
			m_PassTime = 0f;
		}
	}


	/// <summary>
	/// 退出场景
	/// </summary>
	public static void Close()
	{
		AutoRotationHelper.Up ();
		// Clears the match so that the init scene and this scene do not load the bundle again.
		TheGlobalDataManager.matchPicName = string.Empty;

		GlobalData.m_ResetSceneName = "ARScanMainScene";
		ARScanInitScene.SetSendState (1);

		Application.LoadLevel (GlobalData.m_ResetSceneName);
	}

	private void AndroidBack()
	{
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Close ();
			}
		}
	}
	private void InitData()
	{
		SceneName = TheGlobalDataManager.matchPicName;
		// The file path uses the lowercased name, while the scene name keeps its original case.
		m_Path = GlobalPathHelper.GetAssetbundlePath (TheGlobalDataManager.matchPicName.ToLower(), true);
		Debuger.Log (String.Format ("我们得到的地址：{0}",m_Path));
	}



	void LoadAssetbundle()
	{
		FileInfo file_Data = new FileInfo (m_Path);
		if (file_Data.Exists == false) {
			// With no file, no request is made, so no progress is shown after this message.
			m_TiShi.text = "资源不存在！";
		} 
		else {
			StartCoroutine (LoadingScene (m_Path,SceneName));
		}

	}

	private void JiaZaiAssetbundle()
	{
		if (bundleTemp != null ) {
			m_TiShi.text = "正在加载资源，请稍等！";

			// Real progress in (0, 0.99) maps to 0–90, truncated; for example, 0.5 gives 45%. At 0
			// or at least 0.99, the value instead rises by 1 every 0.1 s and stops at 95, so 89
			// reaches 95 in about 0.6 s.
			if(bundleTemp.progress>0&&bundleTemp.progress<0.99f)
			{
				m_AllProgress =(int) (bundleTemp.progress * 90);

				m_ShowText.text = m_AllProgress.ToString()+"%";
			}
			else{
				m_Time += Time.deltaTime;
				if (m_Time >= 0.1f) {
					m_AllProgress += 1;
					if (m_AllProgress >= 95) {
						m_AllProgress = 95;
					}
					m_ShowText.text =m_AllProgress.ToString()+"%";
					m_Time = 0;
				}
			}
		}
		else if(async !=null)
		{
			m_Time += Time.deltaTime;
			if (m_Time >= 0.5f) {
				m_AllProgress += 1;
				if (m_AllProgress >= 100) {
					m_AllProgress = 100;
				}
				m_ShowText.text =m_AllProgress.ToString()+"%";
				m_Time = 0;
			}
		}
	}










	IEnumerator LoadingScene(string path,string sceneName)
	{
		FileInfo info = new FileInfo(path);

		if (info.Exists) {
			bundleTemp = AssetBundle.LoadFromFileAsync (path);
			// The scene is loaded by name only after the bundle has finished loading, because a
			// scene held in a bundle can only be loaded once its bundle is loaded.
			yield return bundleTemp;	
			async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync (sceneName);
			yield return async;
		} 
	}

	void OnDestroy(){
		if (bundleTemp != null && bundleTemp.assetBundle != null) {
			// Unload(false) frees the bundle data but keeps objects already loaded from it.
			bundleTemp.assetBundle.Unload (false);
		}
		TheGlobalDataManager.matchPicName = string.Empty;
	}
}
