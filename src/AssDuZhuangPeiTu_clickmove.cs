/*
 * Makes an object draggable with the mouse and hides it on a double-click. Awake finds the objects
 * named "Main Camera" and "CanvasScend" and stores the starting local position. When is3dModel is
 * set, enabling resets this object and the CanvasScend instance to their start positions and turns
 * off CanvasScend dragging after the frame; disabling turns that dragging back on. During a drag,
 * any AssDuZhuangPeiTu_CtrlModel_3DTool on the object is disabled so swipes don't also rotate it,
 * and OnMouseUp enables it again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AssDuZhuangPeiTu_clickmove : MonoBehaviour, IPointerClickHandler
{
    private float t1;
    private float t2;
    /// <summary>
    /// Maximum number of seconds between two clicks for them to count as a double-click.
    /// </summary>
    public float deltatime = 0.5f;
    Vector3 pos;
    AssDuZhuangPeiTu_ActiveCtr mac;

    public bool canDispear;

    public bool is3dModel;

    AssDuZhuangPeiTu_clickmove canSecond;

    public bool canMove = true;
    void Awake()
    {
        mac = GameObject.Find("Main Camera").GetComponent<AssDuZhuangPeiTu_ActiveCtr>();
        canSecond = GameObject.Find("CanvasScend").GetComponent<AssDuZhuangPeiTu_clickmove>();
        pos = transform.localPosition;
    }

    void OnEnable()
    {

        if (is3dModel)
        {
            // The coroutine sets canSecond.canMove to false only at the end of this frame, after
            // both positions below are reset.
            StartCoroutine(Dis());
            canSecond.posRet();
            posRet();
        }
    }

    IEnumerator Dis()
    {
        yield return new WaitForEndOfFrame();
        canSecond.canMove = false;
    }

    public void posRet()
    {
        transform.localPosition = pos;
    }

    void OnDisable()
    {
        if (is3dModel)
        {
            canSecond.canMove = true;
        }
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("点击");
        // Uses unscaled real time, so the check ignores Time.timeScale. t1 starts at 0, so a click
        // within 0.5 s of startup also counts as a double-click.
        t2 = Time.realtimeSinceStartup;
        if (t2 - t1 < deltatime)
        {
            if (canDispear)
            {
                // Hiding the object makes the next enable reset its position through OnEnable when
                // is3dModel is set.
                gameObject.SetActive(false);

                if (transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>())
                {
                    transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>().Angleback();
                }

            }
            Debug.Log("双击");
        }
        t1 = t2;
        Debug.Log("单击");
    }




    IEnumerator OnMouseUp()
    {
        if (transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>())
        {
            transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>().enabled = true;
        }
        yield return new WaitForFixedUpdate();
    }

    IEnumerator OnMouseDown()
    {
        Vector3 ScreenSpace = Camera.main.WorldToScreenPoint(transform.position);
        // Offset between the object and the mouse point at the object's screen depth, so the
        // object keeps its grab point instead of jumping to the cursor.
        Vector3 offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z));
        // Unity runs this handler as a coroutine. The loop follows the mouse once per fixed update
        // until the left button is released.
        while (Input.GetMouseButton(0))
        {
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z);
            Vector3 CurPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
            if (canMove)
            {
                transform.position = CurPosition;

                if (transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>())
                {
                    transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>().enabled = false;
                }
            }

            yield return new WaitForFixedUpdate();

        }
    }

}
