/*
 * Lets a UI piece be dragged onto a named drop target, and accepts the drop only when the
 * controller reports that every step up to indexorder is done. While dragging, the piece is moved
 * under ParentObject and follows the pointer. On release it is either accepted, with an optional
 * full-screen video, its source hidden and the target image shown per istrue, or sent back to its
 * start with one of two message canvases. returnMain and posreturnMain close those canvases.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AssDianNaoZuZhuang_DragImage : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    public string des_name;//放置片的名字
    private Transform parentObj;
    private CanvasGroup canvasGroup;
    private Vector3 postf;
    private Transform myObj;
    public RectTransform origintf;
    private bool bo;
    private float winTime;
    private Vector3 mytrans;
    private AssDianNaoZuZhuang_GameCtr myctr;
    public Image des_ima;
    public bool istrue;
    public string videoname;//视频名字，为了后期影片的调用	此时为需要播放的影片 filepath
    float time;

    public Canvas mycanvas, mycanvas2;
    public int indexorder;


    void Start()
    {
        myctr = GetComponentInParent<AssDianNaoZuZhuang_GameCtr>();
        // The return position is taken from origintf, not this transform, and applied to this
        // RectTransform when a drop is rejected.
        mytrans = origintf.localPosition;
        parentObj = GameObject.Find("ParentObject").transform;
        canvasGroup = transform.GetComponent<CanvasGroup>();
        bo = false;

    }


    // Update is called once per frame
    void Update()
    {

    }


    public void OnBeginDrag(PointerEventData eventData)
    {
        // Remembered so a rejected drop can put the piece back under its original parent.
        myObj = transform.parent;

        postf = transform.position;
        transform.SetParent(parentObj);
        // Without this, the dragged piece would sit under the pointer and be reported as
        // pointerEnter, hiding the real drop target.
        canvasGroup.blocksRaycasts = false;

    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }
    void OnEnable()
    {
        if ((time += Time.deltaTime) > 0.1f)
        {
            canvasGroup.blocksRaycasts = true;
            time = 0;
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        GameObject obj = eventData.pointerEnter;
        canvasGroup.blocksRaycasts = true;
        // A hit needs both the target's exact name and all earlier steps done.
        if (obj && obj.name == des_name && myctr.isInOrder(indexorder))
        {
            if (!string.IsNullOrEmpty(videoname))
            {//触发视频
                Handheld.PlayFullScreenMovie(videoname, Color.black, FullScreenMovieControlMode.CancelOnInput);
            }
            origintf.gameObject.SetActive(false);
            des_ima.gameObject.SetActive(istrue);

        }
        else if (myctr.isInOrder(indexorder))
        {

            // Right order but wrong target shows mycanvas2; wrong order shows mycanvas instead.
            mycanvas2.gameObject.SetActive(true);
            transform.SetParent(myObj);
            GetComponent<RectTransform>().localPosition = mytrans;
        }
        else
        {
            transform.SetParent(myObj);
            GetComponent<RectTransform>().localPosition = mytrans;
            mycanvas.gameObject.SetActive(true);
        }

    }
    public void returnMain()
    {
        mycanvas.gameObject.SetActive(false);
    }
    public void posreturnMain()
    {
        mycanvas2.gameObject.SetActive(false);
    }

}
