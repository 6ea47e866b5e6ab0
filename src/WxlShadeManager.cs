using UnityEngine;

/// <summary>
/// This class has no behaviour; it only exists to be created when useShadeManager is set.
/// </summary>
public class WxlShadeManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
