/*
 * On each click of this object's Button, plays the sound named after soundObjs; if there is no
 * Button, nothing is wired.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 所有物理音频添加声音
/// </summary>
public class ar_wulishiyan_audioBtnadd : MonoBehaviour {

	private Button myBtn;

	public GameObject soundObjs;
	void Start () {
		myBtn =GetComponent<Button>();
		if(myBtn!=null)
		{
			myBtn.onClick.AddListener(playSounds);
		}
	}
	
	void playSounds()
	{
		if(soundObjs!=null)
		{
			WxlManagerCtrl.SoundManager.Play(soundObjs.name);
		}
	}
}
