using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// No behaviour beyond the empty Start and Update.
/// </summary>
public class AssHuaFaJiHe_Ipointctr : MonoBehaviour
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
