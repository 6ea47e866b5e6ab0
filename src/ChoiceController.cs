/*
 * Shows one AR model per toggle. Switching the Toggle on restarts the showObjs and loads a prefab
 * from a streaming-assets asset bundle; switching it off hides them and destroys the instance. The
 * bundle path is built once in Init. The toggle handler, OnDisable and the loading coroutine share
 * m_Show, m_Loading and temp, so one instance exists at a time and a load that ends after the
 * toggle goes off is discarded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using System;

/// <summary>
/// 当前脚本用来控制显示一个子物体
/// 一个AR场景调用N个图片 每个图片可以对应一个动画    使用独立的物体来进行控制
/// </summary>
public class ChoiceController : MonoBehaviour {

	/// <summary>
	/// Names both the bundle file (lower-cased) and the asset inside it (trimmed only). When it is
	/// empty, CreateObj neither loads nor destroys.
	/// </summary>
	public string m_Prefabpath = string.Empty;
	 public bool m_InitLoad;
    public GameObject[] showObjs;

    private Toggle toggle;
    private GameObject temp;
    private AssetBundleCreateRequest bundleTemp;
	private string BundleURL = string.Empty;
	private bool m_Loading;
	/// <summary>
	/// Holds the last requested toggle state. It starts true, so a load started by m_InitLoad keeps
	/// its instance.
	/// </summary>
	private bool m_Show = true;
     
	// Use this for initialization
	void Start( ) 
    {
        Init();
	}

   

	private void Init()
	{
		// Example: "Cube " becomes streamingAssets/cube.assetbundle; the asset inside is looked up
		// by the trimmed m_Prefabpath.
		BundleURL = Application.streamingAssetsPath + "/" + m_Prefabpath.Trim( ).ToLower( ) + ".assetbundle";//当前加载的AB包的路径
		Debug.Log( BundleURL );
		toggle = GetComponent<Toggle>( );
		toggle.onValueChanged.AddListener( ShowMoldule );
        if (m_InitLoad)
        {
            InitLoad();
        }
	}

    private void InitLoad()
    {
        StartCoroutine(LoadMainGameObject(BundleURL));
    }

    private void ShowMoldule(bool isShow)
    {
        if (!isShow)
        {
            foreach (var item in showObjs)
            {
                item.SetActive(isShow);
            }
        }
        else
        {
            StartCoroutine(ShowAniAgain());
        }
        CreateObj(isShow);
    }

    private IEnumerator ShowAniAgain()
    {
        foreach (var item in showObjs)
        {
            item.SetActive(false);
        }
        // The short hidden pause gives each object a real deactivate and activate cycle, not a
        // SetActive(true) on an object that is already active.
        yield return new WaitForSeconds(0.1f);
        foreach (var item in showObjs)
        {
			WXLLibs.Debuger.Log( "物体显示",Application.loadedLevelName,	this,new System.Diagnostics.StackTrace().GetFrame( 0 ).GetMethod().Name );
            item.SetActive(true);
        }
    }

    private void CreateObj(bool isCreat)
    {
        m_Show = isCreat;
        if (isCreat)
        { 
          
            //如果bundle和prefab存在
            if (m_Prefabpath != string.Empty && temp == null && !m_Loading)
            {
                StartCoroutine(LoadMainGameObject(BundleURL));
            }
        }
        else
        { 
            //destroy it 
            if (m_Prefabpath != string.Empty)
            {
                Destroy(temp);
            }
        }
    }

	void OnDisable()
	{ 
		//destroy it 
		if (m_Prefabpath != string.Empty)
		{
			Destroy( temp );
		}
		// A load under way stops with this object, so the next toggle loads again.
		m_Loading = false;
	}


	private IEnumerator LoadMainGameObject( string path )
	{ 
		FileInfo info = new FileInfo( path );
		// If the bundle file is missing, nothing is loaded and m_Loading stays false.
		if (info.Exists)
		{
			m_Loading = true;
			bundleTemp = AssetBundle.LoadFromFileAsync( path );
			yield return bundleTemp;
			UnityEngine.Object asset = bundleTemp.assetBundle.LoadAsset( m_Prefabpath.Trim( ) );
			if (asset != null)
			{
				temp = Instantiate( asset ) as GameObject;
			}
			// The toggle may have gone off during the load. In that case m_Show is false and the
			// new instance is removed at once.
			if (!m_Show && temp != null)
			{
				Destroy( temp );
			}
			yield return null;
			// Unload(false) releases the bundle but keeps the instantiated object, so the same
			// file can be loaded again on the next toggle.
			bundleTemp.assetBundle.Unload( false );
			m_Loading = false;
		}
	}
}
