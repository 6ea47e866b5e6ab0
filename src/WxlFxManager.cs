using UnityEngine;

/// <summary>
/// OpenFx has no body yet, so calling it does nothing.
/// </summary>
public class WxlFxManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 开启特效
    /// </summary>
    public void OpenFx()
    {

    }
}
