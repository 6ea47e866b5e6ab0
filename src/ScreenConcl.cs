/*
 * Forces landscape-left orientation in Awake. Start then enables auto-rotation limited to the two
 * landscape orientations, so the screen can flip between them but never goes portrait.
 */
using UnityEngine;

public class ScreenConcl : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    private void Start()
    {
        //设置屏幕为自动旋转
        Screen.orientation = ScreenOrientation.AutoRotation;
        //自动旋转到左视图
        Screen.autorotateToLandscapeLeft = true;
        //自动旋转右视图
        Screen.autorotateToLandscapeRight = true;
        //不自动旋转到竖屏视图
        Screen.autorotateToPortrait = false;
        //不自动旋转到Upsidedown
        Screen.autorotateToPortraitUpsideDown = false;
    }
}
