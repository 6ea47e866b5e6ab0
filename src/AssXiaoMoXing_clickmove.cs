/*
 * Lets the mouse or a single finger drag this object in world space while canMove is set. It also
 * restores the starting local pose on enable when is3dModel is set and logs single and double
 * clicks. Update clears move whenever more than one touch is down, so a pinch does not drag the
 * object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class AssXiaoMoXing_clickmove : MonoBehaviour, IPointerClickHandler {

    Vector3 pos;
    Quaternion qua;
    void Awake()
    {
        pos = transform.localPosition;
        qua = transform.localRotation;
    }
    public float deltatime = 0.5f;//两次点击时间间隔
    float t1, t2;
    public bool canMove = true;
    public bool canMove2 = true;
    AssDuZhuangPeiTu_ActiveCtr mac;
    public bool is3dModel;
    public bool move = true;
    private void OnEnable()
    {

        if (is3dModel)
        {
            posRet();
        }
    }
    public void posRet()
    {
        transform.localPosition = pos;
        transform.localRotation = qua;
    }
    private void OnDisable()
    {
       
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("点击");
        t2 = Time.realtimeSinceStartup;
        // A click within deltatime seconds of the previous one logs a double click; t1 starts at
        // 0, so a click in the first half second after startup also counts. The single-click log
        // runs in both cases.
        if (t2 - t1 < deltatime)
        {
            Debug.Log("双击");
        }
        t1 = t2;
      
        Debug.Log("单击");
    }
	IEnumerator OnMouseUp()
	{
		yield return new WaitForFixedUpdate();
	}

	/// <summary>
	/// Runs as a coroutine when the pointer presses this object's collider; it keeps the object at
	/// its screen depth and moves it each fixed update until the left button is released.
	/// </summary>
	IEnumerator OnMouseDown()
	{

        Vector3 ScreenSpace = Camera.main.WorldToScreenPoint (transform.position);//三维物体坐标转屏幕坐标
		Vector3 offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z));//将坐标转换到三维空间,然后解决偏移问题

            while (Input.GetMouseButton(0))
		{
			Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z);
			Vector3 CurPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
            // Checked on every step, so a mode switch or a second finger stops movement without
            // ending the loop.
            if(canMove&&move)
            {
                transform.position = CurPosition;
            }
            yield return new WaitForFixedUpdate();
        }
	}

    // Update is called once per frame
    void Update()
    {

        if (Input.touchCount > 1)
        {
            move = false;
        }
        else
        {
            move = true;
        }
    }
}
