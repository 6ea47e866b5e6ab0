/*
 * At start, indents the inspector-set m_Text with m_KongGeCount ideographic spaces and writes it
 * to this GameObject's Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextShowHelper : MonoBehaviour
{
    public int m_KongGeCount = 0;
    public string m_Text = string.Empty;

    void Start()
    {
        m_Text = Tab(m_Text, m_KongGeCount);
        gameObject.GetComponent<Text>().text = m_Text;
    }

    public string Tab(string m_Data, int m_KongJiGe)
    {
        string m_Return = string.Empty;
        for (int m_Count = 0; m_Count < m_KongJiGe; m_Count++)
        {
            m_Return += "　";
        }
        m_Return += m_Data;
        return m_Return;
    }
}
