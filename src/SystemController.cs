using UnityEngine;

/// <summary>
/// Kept across scene loads, so the frame rate and sleep settings are applied once and persist.
/// </summary>
public class SystemController : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        //帧率
        Application.targetFrameRate=30;
        //屏幕休眠跟随系统设置
        Screen.sleepTimeout= (int)SleepTimeout.SystemSetting;
        //加载场景时不会销毁该对像
        DontDestroyOnLoad(gameObject);
        
	}
	
	// Update is called once per frame
	void Update () {
        

    }
    
}
