/*
 * Holds a lookup from internal part names to display names and handles a back button whose action
 * depends on index. IndexChange sets index to 1, and the back button then restores the scene with
 * Ini. Ini clears the game's click list, hides every close object, shows every open object and
 * sets index back to 0.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AssXiDaoTou_NameManager : MonoBehaviour 
{
    public Button back;
    public AssXiDaoTou_MyGameCtr myctr;
	private Dictionary<string,string> myDic = new Dictionary<string, string>();
	public GameObject[] close;
	public GameObject[] open;
	public int index;
	void Awake()
	{
		ColloctName ();
        back.onClick.AddListener(backEvent);//返回键调用
    }
	/// <summary>
	/// 返回按钮的判断方法
	/// </summary>
    void backEvent()
    {
		// With index 0 the back press goes to ResetSceneButton.Close; any other value resets the
		// scene instead.
		if (index == 0) 
		{
            ResetSceneButton.Close();
		} 
		else 
		{
			Ini ();
		}
    }
	/// <summary>
	/// 活动开始方法会直接写在玩法游戏中
	/// 看视频后会切换index的值
	/// </summary>
	public void IndexChange()
	{
		index = 1;
	}
	/// <summary>
	/// 重制该场景的重置方法
	/// </summary>
	void Ini()
	{
		index = 0;
		myctr.buttonResetForOther ();
		if (close.Length > 0) 
		{
			for (int i = 0; i < close.Length; i++) 
			{
				close [i].SetActive (false);
			}
		}
		if (open.Length > 0) 
		{
			for (int j = 0; j < open.Length; j++) 
			{
				open [j].SetActive (true);
			}		
		}
	}

    void ColloctName()
    {
		// Add throws on a repeated key, and this runs once from Awake. Several keys share one
		// display name.
		myDic.Add ("dailun", "皮带轮");
		myDic.Add ("dianquan(zuo)", "调整环");
		myDic.Add ("duangai(zuo)", "端盖");
		myDic.Add ("duangai(you)", "端盖");
		myDic.Add ("zhanquan(zuo)", "毡圈");
		myDic.Add ("zhanquan(you)", "毡圈");
		myDic.Add ("gundongzhoucheng(zuo)", "滚动轴承");
		myDic.Add ("gundongzhoucheng(you)", "滚动轴承");
		myDic.Add ("zhuangzhou", "轴");
		myDic.Add ("dangquan", "调整环");
		myDic.Add ("xiaoding", "销钉");
		myDic.Add ("luoding（M6*18）", "螺钉");
		myDic.Add ("zuoti", "座体");
		myDic.Add ("jian（zuo）", "键");
		myDic.Add ("jian（you）", "键");
		myDic.Add ("xiaodaotou", "铣刀头");
		myDic.Add ("luoding002", "螺钉");
		myDic.Add ("luoding003", "螺钉");
		myDic.Add ("luoding004", "螺钉");
		myDic.Add ("luoding005", "螺钉");
		myDic.Add ("luoding006", "螺钉");
		myDic.Add ("luoding007", "螺钉");
		myDic.Add ("luoding008", "螺钉");
		myDic.Add ("luoding009", "螺钉");
		myDic.Add ("luoding010", "螺钉");
		myDic.Add ("luoding011", "螺钉");
		myDic.Add ("luoding012", "螺钉");
		myDic.Add ("luoding013", "螺钉");
    }

	public string SetName(string str)
	{
		print ("setname_" + str);
		// Returns null for a name with no entry, and OnPointClickCtr writes that result straight
		// into its text.
		if (myDic.ContainsKey (str) && myDic [str]!=null) 
		{
			return myDic [str];
		}
		return null;
	}

	void Update () 
	{
	
	}
}
