using UnityEngine;

/// <summary>
/// Animation event targets that show or hide Obj61; each does nothing if it is unset.
/// </summary>
public class AssHuaFaJiHe_AniCtr61 : MonoBehaviour
{
    public GameObject Obj61;
    // Use this for initialization
    void Start()
    {

    }

    public void Obj61SetActive()
    {
        if (Obj61)
        {
            Obj61.SetActive(true);
        }
    }
    public void Obj61SetInActive()
    {
        if (Obj61)
        {
            Obj61.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
