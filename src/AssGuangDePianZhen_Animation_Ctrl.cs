/*
 * When the Button on this object is clicked, sets otherboolname false and aniboolname true on
 * myani, then plays aniname, so starting one animation turns off the other animation's bool.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssGuangDePianZhen_Animation_Ctrl : MonoBehaviour {
    public Animator myani;
    /// <summary>
    /// 播放动画名称
    /// </summary>
    public string aniname;
    Button button;
    /// <summary>
    /// 控制动画只能进行一个，但是又能多次进行.所以每点击一个按钮则让其他的动画暂停
    /// </summary>
    public string aniboolname;
    public string otherboolname;
	// Use this for initialization
	void Start () {
        button = GetComponent<Button>();
        // Without a Button no listener is attached and the component does nothing.
        if (button != null)
        {
            button.onClick.AddListener(() =>
            {
                if (otherboolname!= null)
                {
                    myani.SetBool(otherboolname, false);
                }
                if (aniboolname != null)
                {
                    myani.SetBool(aniboolname, true);
                }
                print(gameObject.name);
                myani.Play(aniname);
            });
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
