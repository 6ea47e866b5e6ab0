using UnityEngine;

/// <summary>
/// Animation event target that hides Model.
/// </summary>
public class AssHuaFaJiHe_AniCtr : MonoBehaviour
{
    public GameObject Model;

	// Use this for initialization
	void Start ()
    {
	
	}

    public void setModelInvisble()
    {
        if (Model)
        {
            Model.SetActive(false);
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
