/*
 * Opens a detail window when this object is clicked, but only while CanUse is true. It turns off
 * camera look control through LookObjHelper, hides every assigned CloseObj, shows SingleWindows,
 * and sets CamTwo's culling mask right away. After WaitWime seconds it activates one of two
 * things. If Slider is assigned and active in the hierarchy, it activates CameraTwoNoMove.
 * Otherwise it activates every assigned OpenObj. AssWuLiNew_YangShiShuangFengMainCtr switches
 * CanUse off and on for a whole set of these handlers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class AssWuLiNew_OnClickRespond : MonoBehaviour, IPointerClickHandler
{
    public GameObject SingleWindows;

    [SerializeField]
    private GameObject[] CloseObj;

    [SerializeField]
    private GameObject[] OpenObj;

    [SerializeField]
    private Camera CamTwo;

    private Animator myAni;

    public GameObject CameraTwoNoMove;

    public float WaitWime = 1f;

    public GameObject Slider;

    public bool CanUse = true;

    /// <summary>
    /// Assigned straight to cullingMask, so this is a bit mask, not a layer index: showing only
    /// layer 8 needs 256 (1 &lt;&lt; 8).
    /// </summary>
    public int layerNum;

    void Start()
    {
        myAni = GetComponent<Animator>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        print("点击的物体是" + eventData.pointerEnter.name);
        if (CanUse)
        {
            // Camera look control stays off while the detail window is open.
            LookObjHelper.SetCanDo(false);
            for (int i = 0; i < CloseObj.Length; i++)
            {
                if (CloseObj[i])
                {
                    CloseObj[i].SetActive(false);
                }
            }

            SingleWindows.gameObject.SetActive(true);
            if (Slider)
            {
                if (Slider.activeInHierarchy)
                {
                    StartCoroutine(OpenOrCloseT(CameraTwoNoMove));
                    print("不正常旋转");
                }
                else
                {
                    StartCoroutine(OpenOrClose(true, OpenObj));
                    print("正常旋转");
                }
            }
            else
            {
                StartCoroutine(OpenOrClose(true, OpenObj));
                print("正常旋转");
            }
            CamTwo.cullingMask = layerNum;
        }

    }

    /// <summary>
    /// Null slots are skipped, and the delay comes from WaitWime, so a value of 0 still waits one
    /// frame before activating.
    /// </summary>
    IEnumerator OpenOrClose(bool mb, GameObject[] obj)
    {
        yield return new WaitForSeconds(WaitWime);
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj[i])
            {
                obj[i].SetActive(mb);
            }
        }

    }

    IEnumerator OpenOrCloseT(GameObject obj)
    {
        yield return new WaitForSeconds(WaitWime);
        if (obj)
        {
            obj.SetActive(true);
        }
    }
}
