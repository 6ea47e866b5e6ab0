/*
 * Plays a named movie full screen on black, with controls hidden.
 */
using UnityEngine;

public class MoveHelper : MonoBehaviour {
    public static void Hidden(string m_MoveName)
    {
        Handheld.PlayFullScreenMovie(m_MoveName, Color.black, FullScreenMovieControlMode.Hidden);
    }
}
