using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Tapping a part shows its name and runs a move, enlarge and spin; the parent Animator is off
/// meanwhile so it cannot override the tweened transform.
/// </summary>
public class AssXiDaoTou_OnPointClickCtr : MonoBehaviour,IPointerClickHandler 
{
	AssXiDaoTou_NameManager myname;
	/// <summary>
	/// 比率
	/// </summary>
	public float ratio;
	/// <summary>
	/// 旋转时间
	/// </summary>
	private float rotatetime = 1.0f;
	/// <summary>
	/// 事件触发初始时间
	/// </summary>
    private System.DateTime OnClickTime;
    private Vector3 pos;
    private Quaternion qua;
    private Animator myani;
    private static AssXiDaoTou_OnPointClickCtr playing;//正在播放的零件
	/// <summary>
	/// 显示文字
	/// </summary>
    public Text mytext;

    public GameObject ima;
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
    {
		myani = this.GetComponentInParent<Animator>();
        pos = transform.position;
        qua = transform.rotation;
        // Needs a scene object named "Directional Light" carrying AssXiDaoTou_NameManager.
        myname = GameObject.Find("Directional Light").GetComponent<AssXiDaoTou_NameManager>();
	}
	/// <summary>
	/// 引用接口鼠标点击事件
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public  void OnPointerClick (PointerEventData eventData)
	{
		print(Time.deltaTime + "_" + eventData.pointerEnter.name);
        if (mytext)
        {
            mytext.text = myname.SetName(eventData.pointerEnter.name);
            myani.enabled = false;
            // Starts only when no part plays and no tween runs anywhere in the scene, so a tap during an animation
            // changes just the text.
            if (playing == null && iTween.Count() == 0)
            {
                playing = this;
                StartCoroutine(itweenmove(eventData.pointerEnter.gameObject, ratio));
            }
        }
   } 

    void OnDisable()
    {
        if (playing == this) playing = null;
    }

    /// <summary>
    /// With rotatetime 1: move at 0.3 s, enlarge at 0.6 s, quarter turns at 0.9, 1.9, 2.9 and 3.4
    /// s, rotate back at 4.4 s, shrink at 4.7 s, move home at 5.7 s.
    /// </summary>
    IEnumerator itweenmove(GameObject obj,float ratio)
    {

        yield return new WaitForSeconds(0.3f);

        iTween.MoveTo(obj, new Vector3(-0.1f, 0.1f, -0.3f), 1);

        yield return new WaitForSeconds(0.3f);
        ima.gameObject.SetActive(true);
        iTween.ScaleTo(obj, new Vector3(ratio, ratio, ratio), 1);

        yield return new WaitForSeconds(0.3f);
        
        iTween.RotateTo(obj, new Vector3(0,90, 0), rotatetime);
            
        yield return new WaitForSeconds(rotatetime);
        iTween.RotateTo(obj, new Vector3(0, 180, 0), rotatetime);

        yield return new WaitForSeconds(rotatetime);
        iTween.RotateTo(obj, new Vector3(0, 270, 0), rotatetime);
      
        yield return new WaitForSeconds(0.5f);
       
        iTween.RotateTo(obj, new Vector3(0, 360, 0), rotatetime);

        yield return new WaitForSeconds(rotatetime);
        iTween.RotateTo(obj, qua.eulerAngles, 2);

        ima.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(obj, new Vector3(1, 1, 1), 0.5f);

        yield return new WaitForSeconds(1);
        iTween.MoveTo(obj, pos, 0.5f);
        // The Animator resumes once the move home and rotate back have finished.
        while (iTween.Count(obj) > 0)
        {
            yield return null;
        }
        myani.enabled = true;
        playing = null;

        print("itween");
    }

}
