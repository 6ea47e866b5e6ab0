/*
 * Runs the in-between loading scene. LoadLevel records the target scene and the cleanup flag, logs
 * timing, and loads "ARScanRestScene". In that scene, Awake can clean up assets first, and Start
 * begins loading the target asynchronously with activation held back. Update turns the load
 * progress into a percentage and switches to the target scene only after the display reaches 100.
 */
using UnityEngine;
using System.Collections;
using WXLLibs;
using System;
using UnityEngine.UI;
using System.Collections.Generic;


public class ResetScene : MonoBehaviour {

	/// <summary>
	/// Static so the target name set before the scene switch is still there when this scene's Start
	/// runs.
	/// </summary>
	private static string m_NextSceneName = null;

	private AsyncOperation m_Async;


	//是否需要关闭相机
	public static bool m_NeedCG = false; 

	public Text m_ShowProgressText;
	private bool m_Flag;
	private int m_ShowProgress;


	void Awake(){
		Debuger.Log("进入场景ResetScene");
        try
        {
			//清理材质资源
            if(m_NeedCG)
            {
                CleanInit();
                // Reset after use so later transitions clean up only when asked again.
                m_NeedCG = false;
            }
            else
            {
				Debuger.Log("不清理场景，直接加载");
            } 
        }
        catch (Exception)
        {
			Debuger.Log("ResetScene资源清理的时候出现问题");
            // Logs the failure, then throws the exception again so it is not swallowed.
            throw;
        } 
	}
	// Use this for initialization
	void Start () {
        StartCoroutine(StartLoad(m_NextSceneName));
	}

	void Update () {
		ShowText ();
		ShowProgress ();
	}


	private void ShowText(){
		if (m_ShowProgressText != null) {
			m_ShowProgressText.text = m_ShowProgress + "%";
		}
	}
	private void ShowProgress(){
		if (m_Async != null && m_Flag == false) {
			// Before the load hits 0.9 this maps progress 0–0.9 to 5–81; for example, 0.5 gives
			// 47. With activation held back, progress stops at 0.9.
			m_ShowProgress = 5 + (int)(m_Async.progress * 85);
			if (m_Async.progress >= 0.9f) {
				m_Flag = true;
			}

		}
		if (m_Flag == true) {
			// Adds 1 per frame, so 81 reaches 100 after 19 frames, and only then is the scene
			// allowed to activate.
			m_ShowProgress += 1;
			if (m_ShowProgress >= 100) {
				m_ShowProgress = 100;
				m_Async.allowSceneActivation = true;
			}
		}
	}
	/// <summary>
	/// Loads the level.
	/// </summary>
	/// <param name="nextSceneName">Next scene name.</param>
	/// <param name="n_IsNeedCG">Is need Close and open CaMgAMERa.</param>
	public static void LoadLevel(string nextSceneName,bool n_IsNeedCG)
	{
		m_NextSceneName = nextSceneName;
		m_NeedCG = n_IsNeedCG;
		float m_TimeTemp = textTimerMangeger.time;
		float m_TimeTimetime = Time.realtimeSinceStartup;
		textTimerMangeger.time = m_TimeTimetime;
		m_TimeTemp = m_TimeTimetime - m_TimeTemp;
		Debuger.Log ("开始进入过渡场景的时间是----" + Time.realtimeSinceStartup + "---" + m_TimeTemp);
		Application.LoadLevel ("ARScanRestScene");
	}

	// Unity官方推荐流程加载场景
	IEnumerator StartLoad(string strSceneName) {
		// Starts the display at 5%, matching the base value in ShowProgress.
		for (int i = 0; i < 5; i++) {
			m_ShowProgress += 1;
		}
		float m_TimeTemp = textTimerMangeger.time;
		float m_TimeTimetime = Time.realtimeSinceStartup;
		textTimerMangeger.time = m_TimeTimetime;
		m_TimeTemp = m_TimeTimetime - m_TimeTemp;
		Debuger.Log ("结束进入过渡场景的时间是----" + Time.realtimeSinceStartup + "---" + m_TimeTemp);
        m_Async = Application.LoadLevelAsync(strSceneName);
        m_Async.allowSceneActivation = false;
        // With activation held back, this yield does not finish until ShowProgress allows
        // activation.
        yield return m_Async;
	}

	/// <summary>
	/// 全部初始化
	/// </summary>
	private void CleanInit(){

		// Only the local array slots are cleared. Assets are freed by UnloadUnusedAssets, and the
		// second GC.Collect picks up objects whose finalizers ran during the wait.
		UnityEngine.Object[] m_Materials = Resources.FindObjectsOfTypeAll (typeof(Material));
		if (m_Materials != null) {
			for (int i = 0; i < m_Materials.Length; i++) {
				m_Materials [i] = null;
			}
		}
		UnityEngine.Object[] m_Textures = Resources.FindObjectsOfTypeAll (typeof(Texture));
		if (m_Textures != null) {
			for (int i = 0; i < m_Textures.Length; i++) {
				m_Textures [i] = null;
			}
		}
		Resources.UnloadUnusedAssets ();
		GC.Collect ();
		GC.WaitForPendingFinalizers ();
		GC.Collect ();
	}
}
