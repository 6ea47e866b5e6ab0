/*
 * Detects a shake when polled every frame. YaoYiYao reads the accelerometer, takes each axis's
 * change since the previous call and stores the new reading. When X rose by more than
 * shakeThreshold, it vibrates the device and invokes the callback; only the rise on X is tested.
 */
using UnityEngine;

public class YaoYiYaoFunction
{

	public static float shakeThreshold = 1.0f; 
	private static float newAcceX, oldAcceX, deltaAcceX;
	private static float maxAcceX, minAcceX;

	private static float newAcceY, oldAcceY, deltaAcceY;
	private static float maxAcceY, minAcceY;

	private static float newAcceZ, oldAcceZ, deltaAcceZ;
	private static float maxAcceZ, minAcceZ;

	public static void YaoYiYao (YaoYiYaoFunction.YaoYiYaoAfterDo YaoYiYaoAfterDoEvent) {
		
		newAcceX = Input.acceleration.x;  
		newAcceY = Input.acceleration.y;
		newAcceZ = Input.acceleration.z;
		if (Time.frameCount == 1)//防止第一次摇晃
		{
			maxAcceX = newAcceX;
			maxAcceY = newAcceY;
			maxAcceZ = newAcceZ;
			minAcceX = newAcceX;
			minAcceY = newAcceY;
			minAcceZ = newAcceZ;
		}
		// Example: X going from -0.4 to 0.7 gives 1.1, over the 1.0 default, and triggers. On the
		// first call the old values are 0, so the delta equals the raw reading.
		deltaAcceX = newAcceX - oldAcceX;
		deltaAcceY = newAcceY - oldAcceY;
		deltaAcceZ = newAcceZ - oldAcceZ;
		oldAcceX = newAcceX;
		oldAcceY = newAcceY;
		oldAcceZ = newAcceZ;
		if (deltaAcceX > shakeThreshold)  
		{
			Handheld.Vibrate();
			YaoYiYaoAfterDoEvent();
		}

	}

	/// <summary>
	/// Callback signature invoked after a detected shake.
	/// </summary>
	public delegate void YaoYiYaoAfterDo();//摇一摇之后

}
