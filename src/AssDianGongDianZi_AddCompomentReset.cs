/*
 * Stores Obj's pose once at start, in parent space when isLocalPos is set and in world space
 * otherwise. It writes that pose back whenever ResetPos runs, which a pointer click on this object
 * triggers only if isClick is set. ResetPos can also restore a camera's field of view.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AssDianGongDianZi_AddCompomentReset : MonoBehaviour  ,  IPointerClickHandler{
    public GameObject Obj;
    Vector3 pos;
    Quaternion Qua;
    public bool isClick;
    public bool isLocalPos;

    public bool isCanField;
    public float view = 60;
    public Camera Mcam;
	void Start () {
        if (isLocalPos)
        {
            pos = Obj.transform.localPosition;
            Qua = Obj.transform.localRotation;
        }
        else
        {
            pos = Obj.transform.position;
            Qua = Obj.transform.rotation;
        }
	}
    public void ResetPos()
    {
        if (isLocalPos)
        {
            Obj.transform.localPosition = pos;
            Obj.transform.localRotation = Qua;
        }
        else
        {
            Obj.transform.position = pos;
            Obj.transform.rotation = Qua;
        }
        // The zoom is restored only when isCanField is set and Mcam is assigned; view starts at
        // 60.
        if (isCanField && Mcam)
        {
            Mcam.fieldOfView = view;
           print(view);
        }

    }
	// Update is called once per frame
	void Update () {
	}
    public void OnPointerClick(PointerEventData eventData)
    {
        if (isClick)
        {
            ResetPos();
        }

    }
}
