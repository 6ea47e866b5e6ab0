/*
 * Keeps a static reference to its own GameObject, set in Start, so any code can show or hide it
 * through SetBackShow; calls made before Start have no effect.
 */
using UnityEngine;

public class PhysicalBackManger : MonoBehaviour
{
    static GameObject MainBackBtn;
    // Use this for initialization
    void Start()
    {
        MainBackBtn = gameObject;
    }
    public static void SetBackShow(bool isShow)
    {
        if (MainBackBtn != null)
        {
            Debug.Log(MainBackBtn.name);
            if (isShow)
            {
                MainBackBtn.SetActive(true);
            }
            else
            {
                MainBackBtn.SetActive(false);
            }
        }
    }

}
