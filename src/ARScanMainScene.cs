/*
 * Runs the AR scanning scene. Awake sets which UI panels show from the table state and wires the
 * debug buttons. Start finds the scan sound, handles any pending matched picture name, starts
 * networking, and then either starts or reopens AR. Static flags outlive scene reloads:
 * m_IsOnlyOnce makes the first entry create the picture folder and start AR from scratch, while
 * later entries only reopen it. m_IsDownAssetbundle lets other code ask for a download, which
 * Update runs on its next frame. Timestamps are kept in textTimerMangeger for timing logs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using EasyARSample;
using WXLLibs;

public class ARScanMainScene : MonoBehaviour {

	public Button m_DeleteBtnAssetbudle;



	public static GameObject m_TestTest;
	private bool m_IsPath = false;
	public GameObject m_DataTest;

	public Button m_CloseTestBtn;
	public Button m_OpenTestbtn;

	private static AudioSource m_ScanSuccess;

	/// <summary>
	/// Static so it lasts across scene loads; it starts true, is cleared after the first InitData,
	/// and is set back to true only by ReshARScan.
	/// </summary>
	private static bool m_IsOnlyOnce = true;
	/// <summary>
	/// One-shot request flag: set through SetIsDownAssetbundle and cleared by Update after one
	/// download call.
	/// </summary>
	private static bool m_IsDownAssetbundle = false;

	public GameObject m_LoadingUI;

	public GameObject m_TiShi;

	/// <summary>
	/// Needs at least four entries, because SetTable indexes slots 0 to 3.
	/// </summary>
	public GameObject[] tableUI;
	/// <summary>
	/// 设置ar模式的ui
	/// </summary>
	public void SetTable()
	{
		// State 0 shows slots 0, 2 and 3 and hides slot 1; state 1 does the reverse. Any other
		// value leaves every panel as it was.
		switch (SystemCtrl.GetTableState ())
		{
		case 0:
			{

				tableUI [0].SetActive (true);
				tableUI [1].SetActive (false);
				tableUI [2].SetActive (true);
				tableUI [3].SetActive (true);
				break;

			}
		case 1:
			{
				tableUI [0].SetActive (false);
				tableUI [1].SetActive (true);
				tableUI [2].SetActive (false);
				tableUI [3].SetActive (false);
				break;
			}
		}
	}

	/// <summary>
	/// 设置下载资源状态
	/// </summary>
	public static void SetIsDownAssetbundle(bool m_Is)
	{
		m_IsDownAssetbundle = m_Is;
	}

	public static bool GetIsDownAssetbundle()
	{
		return m_IsDownAssetbundle;
	}


	public static void ReshARScan()
	{
		m_IsOnlyOnce = true;
	}

	private void InitData()
	{
		// The first entry, or the first after ReshARScan, runs the full setup. Every later entry
		// only reopens AR.
		if (m_IsOnlyOnce == true) {
			StartCoroutine (ReshImageTarget ());
			m_IsOnlyOnce = false;
		} else {
			ARScanJson.Instance.OpenAR ();	
		}

	}

	IEnumerator ReshImageTarget()
	{
		// The picture folder must exist before ARScanJson starts.
		if (Directory.Exists (PathManager.m_PicturePath) == false) {
			Directory.CreateDirectory (PathManager.m_PicturePath);
		}

		ARScanJson.Instance.TheStart ();
		yield return null;
	}


	/// <summary>
	/// ui界面提示
	/// </summary>
	/// 
	public static void TiShiShowDo(){
		// Goes through a scene lookup by object name, so it does nothing when no object named
		// "_ARScanMainScene" is loaded.
		GameObject m_Obj = GameObject.Find ("_ARScanMainScene");
		if (m_Obj != null) {
			m_Obj.GetComponent<ARScanMainScene> ().TiShiShow ();
		}
	}
	private void TiShiShow(){
		// Skipping when the hint is already showing stops a second 3-second timer from being
		// stacked on the same hint.
		if (m_TiShi== null|| m_TiShi.activeSelf== true) {
			return;
		}
		m_TiShi.gameObject.SetActive (true);
		StartCoroutine (WaiteTimeObjSetFalse (m_TiShi, 3f));
			
	}
	private IEnumerator WaiteTimeObjSetFalse(GameObject _Obj,float _PassTime)
	{
		yield return new WaitForSeconds (_PassTime);
		// If something else has already hidden the object, SetLoading is not called here.
		if (_Obj != null && _Obj.activeSelf == true ) {
			DynamicImageTagetBehaviour.SetLoading (true);
			_Obj.SetActive (false);
		}
	}
		
	//---------------------------------SceneArMain@Test------------------------
	private void InitTest(){
		// In debug mode, the bundle start name switches to the test bundle and the open and close
		// buttons toggle the test data panel. Otherwise the button is hidden and the release
		// bundle name is used.
		if (SystemCtrl.GetDebug ()) {
			m_OpenTestbtn.gameObject.SetActive (true);
			GlobalData.m_BombStartName = "AssetbundleTest";
			m_TestTest = GameObject.Find ("TsetText");
			if (m_TestTest != null) {
				m_TestTest.gameObject.GetComponent<Text> ().text = "初始化成功，可以开始测试";
			}

			// Listeners are added once per scene instance from Awake, so each load wires its own
			// fresh buttons.
			m_OpenTestbtn.onClick.AddListener (delegate {
				if (m_DataTest != null) {
					m_DataTest.gameObject.SetActive (true);
				}
			});

			m_CloseTestBtn.onClick.AddListener (delegate {
				if (m_DataTest != null) {
					m_DataTest.gameObject.SetActive (false);
				}
			});
		} else {
			m_OpenTestbtn.gameObject.SetActive (false);
			GlobalData.m_BombStartName = "GQ_Assetbundles2";
		}
	}
	private void Test(){
		if (Input.GetKeyDown (KeyCode.M)) {
			Debug.Log ("M");
			ScanSuccessSound ();
		}
	}
	//-------------------------------删除资源文件-------------------------------
	public  void DeleteAssetbundle(){
		string m_PersistTempPath = GlobalPathHelper.GetAssetbundlePath (GlobalData.m_DownDataName,true);
		Debug.Log ("删除的资源" + m_PersistTempPath);
		FileInfo file_P = new FileInfo (m_PersistTempPath);
		// A missing file is a no-op, so repeated calls are harmless.
		if (file_P.Exists == true) {
			file_P.Delete ();
		}
	}
	//-------------------------建筑物提醒成功声音-----------------------
	public static void ScanSuccessSound(){
		// m_ScanSuccess is set only in Start, so before that no sound plays, but the timing below
		// is still recorded.
		if (m_ScanSuccess != null) {
			m_ScanSuccess.Play ();
		}

		textTimerMangeger.time4 = Time.realtimeSinceStartup;//时间
		// Open time is the gap since TimeJiShu stored time3; for example, time3 = 10.0 and time4 =
		// 12.5 give timeopen = 2.5.
		textTimerMangeger.timeopen = textTimerMangeger.time4-textTimerMangeger.time3;
	}



	void Awake(){
		Debuger.Log ("进入场景ARScanMainScene");

		// Panels are set before InitTest so the debug setup works on the final panel layout.
		SetTable ();


		InitTest ();

	}


	void Start () {

		// Throws if "_Sound/ScanTrue" is missing or has no AudioSource.
		m_ScanSuccess = GameObject.Find ("_Sound/ScanTrue").GetComponent<AudioSource>();
		QingShaoDeng.Close ();

		Debuger.Log ("正在加载的开始时间是="+Time.realtimeSinceStartup);

		// A picture name may already be matched before this scene loads; it is handled before
		// networking and AR start.
		if (TheGlobalDataManager.matchPicName != string.Empty) {
			EnterUnityHelper.DataDo (TheGlobalDataManager.matchPicName);
		}
		NetManager.Instance.TheStart ();

		InitData ();



		float m_TimeTemp = textTimerMangeger.time;
		float m_TimeTimetime = Time.realtimeSinceStartup;
		textTimerMangeger.time = m_TimeTimetime;
		// Swaps the stored timestamp for now and logs the gap: a stored 4.0 and a current 6.5 log
		// 2.5 and store 6.5.
		m_TimeTemp = m_TimeTimetime - m_TimeTemp;
		Debuger.Log ("开始进入主场景的时间是----"+Time.realtimeSinceStartup+"---"+m_TimeTemp);
			
	}
	

	void Update () 
	{
		if (m_IsDownAssetbundle == true) {
			if (m_LoadingUI != null) {
				m_LoadingUI.gameObject.GetComponent<BombDownDarta_2>().DownAssetBundle();
			}
			// Cleared even when m_LoadingUI is null, so a request is dropped rather than retried.
			m_IsDownAssetbundle = false;
		}



		if (Application.platform == RuntimePlatform.Android) {
			// The Android back key leaves the AR scene.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				ResetSceneButton.ArMainClose();
			}
		}
			
	}

	void OnDestroy(){
		// Resets the loading flag and shuts AR down so the next scene entry starts from a known
		// state.
		DynamicImageTagetBehaviour.SetLoading (true);
		ARScanJson.Instance.CloseAR ();
	}


	/// <summary>
	/// 记录进入场景3次时间-----3
	/// </summary>
	/// 
	public void TimeJiShu()
	{
		// Stores the start time that ScanSuccessSound subtracts from.
		textTimerMangeger.time3 = Time.realtimeSinceStartup;
	}

}
