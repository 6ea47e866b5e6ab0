/*
 * Keeps one WxlInit component on a scene object and uses it to run named setup actions at most
 * once each.
 */
using UnityEngine;
using WxlDebug;
using System.Collections.Generic;
using System;

public class WxlInit : MonoBehaviour
{
	//单例列表
	private static WxlInit mInstance;

	//所有初始化过的方法
	List<string> mAllFunctionInit;

	public WxlInit()
	{
		Debu.Log("方法只有调用一次初始化成功");
		if (null == mAllFunctionInit) {
			mAllFunctionInit = new List<string >();
		}
		mAllFunctionInit.Clear ();
	}

	/// <summary>
	/// Finds or creates _GameInstance and _WxlInit by name. _WxlInit is parented under
	/// _GameInstance only when it is newly created, and then its WxlInit component is fetched or
	/// added.
	/// </summary>
	public static WxlInit Instance
	{
		get	{
			if (mInstance == null) {
				//管理对象优先挂载在这个下面
				GameObject mManagers = GameObject.Find("_GameInstance");
				if(mManagers == null){
					mManagers = new GameObject("_GameInstance");
				}
				
				GameObject mAppManagers = GameObject.Find("_WxlInit");
				if(mAppManagers == null){
					mAppManagers = new GameObject("_WxlInit");
					mAppManagers.transform.parent = mManagers.transform;
				}
				
				mInstance = mAppManagers.GetComponent<WxlInit>();
				
				if(mInstance == null){
					mInstance = mAppManagers.AddComponent<WxlInit>();
				}
			}			
			return mInstance;
		}
	}

	public void Init(string _Name,Action _Init)
	{	
		// The name is recorded before _Init runs. A repeat call, even one made from inside _Init
		// or after it threw, only logs and skips.
		if(!mAllFunctionInit.Contains(_Name))
		{
			Debu.Log(_Name, "初始化" );
			mAllFunctionInit. Add( _Name);
			_Init();
		}
		else{
			Debu.Log(_Name, "已经初始化" );
		}
	}
}
