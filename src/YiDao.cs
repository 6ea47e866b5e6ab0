/*
 * Clicking this object's Button hides m_Panel and shows m_PanelNext, skipping either one if it is
 * unassigned. Start needs a Button on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;

public class YiDao : MonoBehaviour {
    public GameObject m_Panel;
    public GameObject m_PanelNext;
    private Button m_Btn;
    // Use this for initialization
    void Start () {

        m_Btn = this.gameObject.GetComponent<Button>();
        m_Btn.onClick.AddListener(() =>
        {
            if (m_Panel != null)
            {
                m_Panel.SetActive(false);
            }
            if (m_PanelNext != null)
            {
                m_PanelNext.SetActive(true);
            }

        });

    }
}
