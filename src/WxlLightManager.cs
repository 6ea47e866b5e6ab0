using UnityEngine;

/// <summary>
/// This class has no behaviour; it is only created when its flag is set.
/// </summary>
public class WxlLightManager : MonoBehaviour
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
