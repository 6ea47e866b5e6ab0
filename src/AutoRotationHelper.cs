/*
 * Sets the screen to one fixed orientation, or allows auto-rotation within a chosen set. The pair
 * coroutines first force one member of the pair, wait 0.1 s, and then enable auto-rotation limited
 * to that pair. This way the screen is already inside the allowed set when rotation is unlocked.
 */
using System.Collections;
using UnityEngine;

public class AutoRotationHelper : MonoBehaviour
{
    public static void Left()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
    public static void Right()
    {
        Screen.orientation = ScreenOrientation.LandscapeRight;
    }
    public static void Up()
    {
        Screen.orientation = ScreenOrientation.Portrait;
    }
    public static void Down()
    {
        Screen.orientation = ScreenOrientation.PortraitUpsideDown;
    }
    public static void AllAuto()
    {
        BaseDo(true, true, true, true);
    }
    public static IEnumerator LeftAndRight()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        yield return new WaitForSeconds(0.1f);
        BaseDo(true, true, false, false);
    }
    public static IEnumerator UpAndDown()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        yield return new WaitForSeconds(0.1f);
        BaseDo(false, false, true, true);
    }
    /// <summary>
    /// The flags are landscape-left, landscape-right, portrait and portrait-upside-down, in that
    /// order.
    /// </summary>
    private static void BaseDo(
        bool m_Left,
        bool m_Right,
        bool m_Up,
        bool m_Down)
    {
        // The autorotateTo flags are honored only while orientation is AutoRotation, so it is set
        // first.
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeLeft = m_Left;
        Screen.autorotateToLandscapeRight = m_Right;
        Screen.autorotateToPortrait = m_Up;
        Screen.autorotateToPortraitUpsideDown = m_Down;
    }
}
