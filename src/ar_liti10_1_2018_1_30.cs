/*
 * Two toggles each show one m_ShowObj entry and switch the matching m_Sound entry, dimming the
 * toggle's parent image when it is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ar_liti10_1_2018_1_30 : MonoBehaviour {

	public GameObject[] m_ShowObj;
	public Toggle m_USU0_1;
	public Toggle m_USU0_2;

	public GameObject[] m_Sound;

	private bool m_CtrlBox;

	/// <summary>
	/// Hides every object, then shows the one at _Index, which must be a valid index into
	/// m_ShowObj.
	/// </summary>
	void ShowObj(int _Index)
	{
		for (int i = 0; i < m_ShowObj.Length; i++) {
			m_ShowObj [i].gameObject.SetActive (false);
		}
		m_ShowObj [_Index].gameObject.SetActive (true);
	}

	void InitBtn()
	{
		// Turning a toggle off only stops its sound and sets its parent image alpha to 0.3, while
		// the shown object stays active.
		m_USU0_1.onValueChanged.AddListener ((m) => {
			if(m)
			{
				ShowObj(0);
				print(1);
				m_Sound[0].gameObject.SetActive(true);
				m_USU0_1.gameObject.transform.parent.GetComponent<Image>().color = new Color(1,1,1,1);
			}
			else{
				m_Sound[0].gameObject.SetActive(false);
				m_USU0_1.gameObject.transform.parent.GetComponent<Image>().color = new Color(1,1,1,0.3f);
			}
		});
		
		m_USU0_2.onValueChanged.AddListener ((m) => {
			if(m)
			{
				ShowObj(1);
				print(2);
				m_Sound[1].gameObject.SetActive(true);
				m_USU0_2.gameObject.transform.parent.GetComponent<Image>().color = new Color(1,1,1,1);
			}
			else{
				m_Sound[1].gameObject.SetActive(false);
				m_USU0_2.gameObject.transform.parent.GetComponent<Image>().color = new Color(1,1,1,0.3f);
			}
		});
	}

	// Use this for initialization
	void Start () {
		print ("电工电子例题10-1");
		AutoRotationHelper.Left ();
		// Listeners are attached here, so toggle changes made before Start reach no handler.
		InitBtn ();
	}
}
