/*
 * Forces the screen into portrait or left landscape according to m_IsPortrait. The orientation is
 * set once in Awake and again in Start, where autorotation is also limited to that one
 * orientation.
 */
using UnityEngine;

/// <summary>
/// 专门用于控制屏幕横竖转换的脚本
/// </summary>
public class CameraAutoRotationCtrl : MonoBehaviour
{
	public bool m_IsPortrait;
    // Use this for initialization
    void Awake()
    {
      
		if (m_IsPortrait)
		{
			Screen.orientation = ScreenOrientation.Portrait;
		}
		else
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
    }


	/// <summary>
	/// Only the autorotate flag matching the chosen orientation stays true, so the device cannot
	/// turn the screen to any other one.
	/// </summary>
	void Start()
	{
		//进入扫描的时候用来处理横竖转换的问题
		if (m_IsPortrait)
		{
			Screen.orientation = ScreenOrientation.Portrait;
			Screen.autorotateToLandscapeLeft = false;
			Screen.autorotateToLandscapeRight = false;
			Screen.autorotateToPortrait = true;
			Screen.autorotateToPortraitUpsideDown = false;
		}
		else
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = false;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
		}
	}
} 
