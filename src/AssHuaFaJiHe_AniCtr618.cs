using UnityEngine;

/// <summary>
/// Animation event target that shows Text.
/// </summary>
public class AssHuaFaJiHe_AniCtr618 : MonoBehaviour
{
    public GameObject Text;
    // Use this for initialization
    void Start()
    {

    }

    public void SetActive()
    {
        if (Text)
        {
            Text.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
