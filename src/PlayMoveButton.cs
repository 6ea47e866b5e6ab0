/*
 * Calls PlayBombMove on the component found on m_MoveName, either from a button click or, when
 * m_IsTogglePlayMove is set, from a toggle switching on.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayMoveButton : MonoBehaviour {
    public bool m_IsTogglePlayMove;
    private Toggle toggle;
    public GameObject m_MoveName;

    Button m_Button;
    // Use this for initialization
	void Start () {
        // The flag picks which of the two components is looked up, so only that one has to exist
        // on this object.
        if(m_IsTogglePlayMove)
        {
            toggle = GetComponent<Toggle>();
            toggle.onValueChanged.AddListener(ShowMoldule);
        }
        else
        {
            m_Button = gameObject.GetComponent<Button>();
            m_Button.onClick.AddListener(delegate ()
            {
                DoSomeThing();
            }
            );
        }
    }
        
    // Update is called once per frame
    void Update () {
	
	}

    private void ShowMoldule(bool isShow)
    {
        if (isShow)
        {
            DoSomeThing();
        }
    }

    public void DoSomeThing()
    {
        m_MoveName.gameObject.GetComponent<AssDianNaoZuZhuang_BombDownMoveTool>().PlayBombMove();
    }
}
