using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 显示Information系统
/// </summary>
public class TextShow : MonoBehaviour {
    private Text m_Text;
    public string m_Data = string.Empty;
    // Use this for initialization
    void Start () {
        m_Text = GetComponent<Text>();
        if (m_Data != null)
        {
            // Two ideographic spaces indent the first line. A null m_Data leaves the text
            // untouched.
            m_Text.text = "　　" + m_Data;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
