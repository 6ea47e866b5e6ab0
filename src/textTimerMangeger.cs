using UnityEngine.UI;
using UnityEngine;
public class textTimerMangeger : MonoBehaviour {

    /// <summary>
    /// Static, so values are shared by all instances and across scene loads.
    /// </summary>
    public static float time = 0;
    public static float time2 = 0;
    public static float time3 = 0;
    public static float time4 = 0;
    public static float timeopen = 0;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
      
        }
    }
