/*
 * Menu control panel. Its toggle button rotates the jia icon and fades the Scale image, and it
 * alternately closes and replays the running panel. Each frame it reads the first touch and calls
 * LookObjHelper.SetCanDo accordingly. It registers as the manager's control panel, so
 * QiangZhiClose drives the same toggle.
 */
using UnityEngine;
using DG.Tweening;

public class PhysicalMenuCtrl : PhysicalBaseUIPanel
{
    public UnityEngine.UI.Image jia;
    /// <summary>
    /// Counts toggle presses modulo 8. An odd value follows a close and an even value follows a
    /// reopen.
    /// </summary>
    int index = 0;
    public UnityEngine.UI.Image Scale;
    private CanvasGroup canvasGroup;

    RaycastHit ObjHit;
    Ray CustomRay;

    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        PhysicalUIManger.Instance.AddPanel(this);
        PhysicalUIManger.Instance.SetCtrlPanel(this);
        // Makes the panel visible again after AddPanel deactivated it.
        gameObject.SetActive(true);
    }

    void Update()
    {
        isPointerOverObj();
    }

    public override void OnEnter()
    {
        base.OnEnter();

    }

    public override void OnPause()
    {
        if (canvasGroup != null)
        {
            canvasGroup.blocksRaycasts = false;
        }
    }

    public override void OnResume()
    {
        if (canvasGroup != null)
        {
            canvasGroup.blocksRaycasts = true;
        }
    }
    public override void OnExit()
    {
        base.OnExit();

    }

    public void ChangePanel(PhysicalBaseUIPanel panelTypeString)
    {
        PhysicalUIManger.Instance.OpenPanel(panelTypeString, this);
    }

    public void Back()
    {
        PhysicalUIManger.Instance.Back();
    }
    public void ButtonCtr()
    {
        // Example: from index 7 the next press gives 8 % 8 = 0, which rotates jia back to 0
        // degrees. Index 3 rotates it to 135 degrees and, because 3 is odd, closes the running
        // panel.
        index++;
        index = index % 8;
        iTween.RotateTo(jia.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 45 * index), "time", 0.25f));
        // iTween calls Fun1 by name on this GameObject when the 0.25 s scale tween ends, so
        // renaming Fun1 silently breaks that callback.
        iTween.ScaleTo(Scale.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.25f, "type", iTween.EaseType.linear, "oncomplete", "Fun1", "oncompletetarget", this.gameObject));
        if (index % 2 == 1)
        {
            iTween.ColorTo(Scale.gameObject, iTween.Hash("a", 0, "time", 0.25f));
            PhysicalBackManger.SetBackShow(false);
            PhysicalUIManger.Instance.Close();

        }
        else
        {
            iTween.ColorTo(Scale.gameObject, iTween.Hash("a", 1, "time", 0.25f));
            PhysicalUIManger.Instance.ShowTempAni();
        }
    }
    void Fun1()
    {
        Scale.transform.localScale = Vector3.zero;
    }



    //-----------------------
    void isPointerOverObj()
    {

        // When the first touch has ended, SetCanDo(true) is called. A touch still in progress
        // calls SetCanDo(false) only when CheckOverSelfUI returns true.
        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
            {
                WhenHandRelease();
            }
            else
            {
                if (CheckOverSelfUI())
                {
                    WhenHandClick();
                }
            }
        }

        // Only logs, when a mouse-down arrives while a touch is over UI.
        if (Input.GetMouseButtonDown(0) && Input.touchCount > 0)
        {
            //测点击的是否在ui上
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                Debug.Log("检测点击到当前点击在UI上");
            }
        }

    }

    /// <summary>
    /// Returns true only when a touch exists, the first finger is over an EventSystem UI object, a
    /// GameObject is currently selected, and that object's tag is not CullMasks. Every other path
    /// returns false.
    /// </summary>
    bool CheckOverSelfUI()
    {
        if (Input.touchCount > 0)
        {
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                Debug.Log("点击到了=" + UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
                if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != null)
                {
                    Debug.Log("点击到了=" + UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag);
                    if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag != "CullMasks")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }
    }

    void WhenHandClick()
    {
        LookObjHelper.SetCanDo(false);
    }

    void WhenHandRelease()
    {
        LookObjHelper.SetCanDo(true);
    }
}
