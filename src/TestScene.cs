/*
 * Sets the label to a fixed paragraph after it goes through TextHelper.Tab with 2 and then
 * TextHelper.TextNoFuHaoStart with 15.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestScene : MonoBehaviour {

	public Text m_Text;
	// Use this for initialization
	void Start () {
		string str="微观经济学之父马歇尔认为：人们之所以购买商品是因为消费者剩余。商品价值来源于消费者的感受和购买力，而非成本。"+
		"消费者为感受埋单而非成本。达芬奇家具以远高于自己成本的价格销售，照样有人埋单，为什么？因为消费者的感受是意大利品牌。"+
		"而一旦媒体曝光了达芬奇的家具不是在意大利生产，只是在意大利“逛一圈”，消费者相当生气，后果相当严重。"+
		"家具前后没有任何变化，也没有出现明显的质量问题，为什么消费者很生气？因为消费者的“洋品牌”感受没了，有种强烈的被忽悠感。"+
		"家具还在家里，还是一样用，但消费者剩余没了！消费者购买的是消费者剩余，而非商品本身。";

		// Tab runs first, and its output goes to TextNoFuHaoStart.
		str = TextHelper.TextNoFuHaoStart(TextHelper.Tab(str,2),15);
		m_Text.text = str;



	}
	
}
