/*
 * SystemInit turns off vsync so the 30 fps target applies, and restores normal time scale.
 */
using UnityEngine;
using Whales.Game.Manager;

public class SystemManager : MonoBehaviour {

	public static void SystemInit()
	{


        //设置垂直同步，如果不设置，以上的步骤没有作用哦
        QualitySettings.vSyncCount = 0;
        //用于帧率小于60
        Application.targetFrameRate = 30;
        Time.timeScale = 1;
    }
}
