/*
 * Boots the app: it turns on file logging, initialises the system and fills a preview image from
 * each file name in persistent storage. After 0.5 s it sends "OutUnity" once if m_IsSendOut was
 * set. Once a picture name is matched, Update starts loading the bundle main scene, trying again
 * about every second until the scene changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using WXLLibs;
using EasyARSample;

using System.Collections.Generic;

public class AssbundleInitScene : MonoBehaviour {

	public static bool m_IsUseAssbundle = false;

	public GameObject m_TestData;


	private float m_Time;

	public static bool m_IsSendOut = false;

	public GameObject m_Test;

	void Awake(){
		AutoRotationHelper.Up ();
	}

	void Start () {
		m_Time = 0;
		Debuger.EnableLog(true,true,Application.persistentDataPath+"/WXLDebug.txt");
		SystemManager.SystemInit ();
		m_IsUseAssbundle = true;
		StartCoroutine (AddUi ());
		StartCoroutine (IEnumeratorHelper.WaitForDoSomeThing (0.5f, delegate {
			if (m_IsSendOut == true) {
				SendAndGetMessage.AnAndIosSendMessage ("OutUnity");
				m_IsSendOut = false;
			}
		}));
	}


	void Update () {
		m_Time += Time.deltaTime;
		// m_Time is reset after each attempt, so the async load is started again about once per
		// second while the conditions hold.
		if (m_Time >= 1f && m_IsUseAssbundle == true  && TheGlobalDataManager.matchPicName != string.Empty) {
			Application.LoadLevelAsync ("AssbundleMainScene");
			m_Time = 0;
		}
	}

	IEnumerator AddUi()
	{
		// Runs only when the preview image's parent is active. Each file's UI add finishes before
		// the next one starts.
		if (m_TestData.transform.parent.gameObject.activeSelf == true) {
			List<string> m_AllUIName = FileHelper.CheakFileAllNameOnly (Application.persistentDataPath);
			foreach (string m_Name in m_AllUIName) {
				yield return StartCoroutine(WXLHelper.AddUI ("Demo", m_TestData.gameObject.GetComponent<Image> (), m_Name));
			}
		}

	}
}
