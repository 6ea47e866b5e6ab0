using UnityEngine;

/// <summary>
/// Despite its name, SetActive hides Model.
/// </summary>
public class AssHuaFaJiHe_AniCtr_321 : MonoBehaviour
{
    public GameObject Model;
    // Use this for initialization
    void Start()
    {

    }

    public void SetActive()
    {
        if (Model)
        {
            Model.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
