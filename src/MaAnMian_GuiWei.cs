/*
 * When the Toggle on this object is switched on, it moves m_Obj to a stored pose chosen by this
 * object's name, where X, Y or Z take the rotation of m_Obj1, m_Obj2 or m_Obj3. Switching the
 * toggle off, or any other object name, leaves m_Obj as it is. The listener is attached in Start,
 * so toggle changes before then have no effect.
 */
using UnityEngine;
using UnityEngine.UI;
public class MaAnMian_GuiWei : MonoBehaviour
{
    public GameObject m_Obj;
    public GameObject m_Obj1;
    public GameObject m_Obj2;
    public GameObject m_Obj3;
    Toggle toggle;
	void Start ()
    {
        Init();
	}
    private void Init()
    {
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }
    private void ShowMoldule(bool isShow)
    {
            if (isShow)
            {
                if (gameObject.name == "X")
                {
                    m_Obj.transform.rotation = m_Obj1.transform.rotation;
                    m_Obj.transform.position = m_Obj1.transform.position;
                }
                else if (gameObject.name == "Y")
                {
                    m_Obj.transform.rotation = m_Obj2.transform.rotation;
                    m_Obj.transform.position = m_Obj1.transform.position;
                }
                else if (gameObject.name == "Z")
                {
                    m_Obj.transform.rotation = m_Obj3.transform.rotation;
                    m_Obj.transform.position = m_Obj1.transform.position;
                }
            }
    }
}
