using UnityEngine;

/// <summary>
/// Animation event targets that show model1 and model2.
/// </summary>
public class AssHuaFaJiHe_GameCore_515 : MonoBehaviour
{
    public GameObject model1;
    public GameObject model2;

    // Use this for initialization
    void Start()
    {

    }
    public void SetModel1Visible()
    {
        if(model1)
        {
            model1.SetActive(true);
        }
    }

    public void SetModel2Visible()
    {
        if (model2)
        {
            model2.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
