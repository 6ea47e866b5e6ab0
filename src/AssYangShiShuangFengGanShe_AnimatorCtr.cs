using UnityEngine;
using UnityEngine.UI;

public class AssYangShiShuangFengGanShe_AnimatorCtr : MonoBehaviour
{

    public GameObject guangBan;

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// The null check only skips the call; a state name that does not exist is not checked.
    /// </summary>
    public void playNone(string name)
    {
        if (name != null)
        {
            GetComponent<Animator>().Play(name);
        }
    }


    /// <summary>
    /// 显示光板
    /// </summary>
    public void SetGuangBanActive()
    {
        if (guangBan)
        {
            guangBan.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 不显示光板
    /// </summary>
    public void SetGuangBanInActive()
    {
        if (guangBan)
        {
            guangBan.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
