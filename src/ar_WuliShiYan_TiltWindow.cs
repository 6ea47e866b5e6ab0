/*
 * Tilts this object slightly toward the pointer. With isBack false, it follows the mouse position
 * every frame. With isBack true, it follows the pointer only while the first touch is on a UI
 * element tagged TagName. A touch elsewhere holds the rotation at MovePos, and releasing the touch
 * starts coroutines that step MovePos from Clickpos back to Startpos. StateID carries the touch
 * state from Update to CaculateLocalRotation: 0 means released, 1 means on its own UI, and 2 means
 * elsewhere.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ar_WuliShiYan_TiltWindow : MonoBehaviour
{
    public bool isBack = false;
    /// <summary>
    /// x scales yaw and y scales pitch, in degrees, at full pointer offset. With (-7, -5), the
    /// pointer at the right edge gives -7 degrees of yaw and at the top edge gives 5 degrees of
    /// pitch.
    /// </summary>
    public Vector2 range = new Vector2(-7f, -5f);
    /// <summary>
    /// Smoothed pointer offset, with each component in -1 to 1.
    /// </summary>
    Vector2 mRot = Vector3.zero;
    Transform mTrans;
    Quaternion mStart;
    Vector3 Startpos;
    Vector3 Clickpos;
    int StateID;
    Vector3 MovePos;
    public string TagName;
    RaycastHit ObjHit;
    Ray CustomRay;
    public bool isOverSelfUI;
    // Use this for initialization
    void Start()
    {
        StateID = 0;
        mTrans = transform;
        // Tilts are applied on top of mStart, and MovePos and Startpos both begin as the initial
        // Euler angles.
        mStart = mTrans.localRotation;
        MovePos = transform.localEulerAngles;
        Startpos = transform.localEulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        Test_Fill();
        if (isBack == true)
        {
            // The previous frame's StateID is applied before touch input is read, so a state
            // change takes effect one frame later.
            CaculateLocalRotation();
            if (Input.touchCount > 0)
            {
                if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Moved)
                {
                    OnHandOver();
                    Debug.Log("hand Leave");
                }
                else if (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)
                {
                    // StateID defaults to 2 for a began or moved touch and is raised to 1 only if
                    // CheckOverSelfUI accepts the selection.
                    OnHandMoveOther();
                    if (CheckOverSelfUI())
                    {
                        OnHandMoveSelf();
                        Debug.Log("hand Began or Moved Self");
                    }
                    else
                    {
                        OnHandMoveOther();
                        Debug.Log("hand Began or Moved Other");
                    }
                    Debug.Log("result is =" + CheckOverSelfUI());
                }  
            }
        }
        else
        {
            ClickCtr();
        }
    }
    void OnHandOver()
    {
        // Starts easing MovePos from Clickpos toward Startpos at 0.001 per frame on each axis.
        VectorChangeInit(Clickpos, Startpos, 0.001f);
        StateID = 0;
    }
    void OnHandMoveOther()
    {
        StateID = 2;
    }

    void OnHandMoveSelf()
    {
        StateID = 1;
    }
    void CaculateLocalRotation()
    {
        if (StateID == 1)
        {
            ClickCtr();
        }
        else if (StateID == 0)
        {
            // States 0 and 2 both hold the object at MovePos. In state 0, the release coroutines
            // are animating MovePos.
            ClickCtrWithOutMove();
        }
        else if (StateID == 2)
        {
            ClickCtrWithOutMove();
        }
    }
    void ClickCtr()
    {
        Clickpos = Input.mousePosition;
        float w = Screen.width * 0.5f;
        float h = Screen.height * 0.5f;
        // Maps the pointer to -1 to 1 around the screen centre. On a 1920-wide screen w is 960, so
        // x = 1440 gives (1440 - 960) / 960 = 0.5.
        float px = Mathf.Clamp((Clickpos.x - w) / w, -1f, 1f);
        float py = Mathf.Clamp((Clickpos.y - h) / h, -1f, 1f);
        // Each frame mRot moves a fraction Time.deltaTime * 5 toward the target, about 0.083 at 60
        // fps, so the tilt eases in. Vector2.Lerp clamps the fraction at 1 on long frames.
        mRot = Vector2.Lerp(mRot, new Vector2(px, py), Time.deltaTime * 5f);
        mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
    }

    void ClickCtrWithOutMove()
    {
        mTrans.localEulerAngles = MovePos;
    }



    //卡顿补救
    public static IEnumerator ValueChangeInit(float a,float b, System.Action<float> toDo,float sudu)
    {
        if (a > b)
        {
            while (true)
            {
                // The coroutine yields before the first step, so the first change appears on the
                // next frame.
                yield return null;
                a -= sudu;
                toDo(a);
                if (a <= b)
                {
                    toDo(b);
                    break;
                }
            }
        }
        else if (a < b)
        {
            while (true)
            {
                yield return null;
                a += sudu;
                toDo(a);
                if (a >= b)
                {
                    toDo(b);
                    break;
                }
            }
        }


    }

    public void VectorChangeInit(Vector3 value,Vector3 ToValue,float sudu=0.1f)
    {
        var x = value.x;
        var y = value.y;
        var z = value.z;
        var x1 = ToValue.x;
        var y1 = ToValue.y;
        var z1 = ToValue.z;
        // Each axis runs as its own coroutine and may finish on a different frame. Earlier
        // coroutines are not stopped, so overlapping calls write MovePos at the same time.
        StartCoroutine(ValueChangeInit(value.x, ToValue.x, (m) => { MovePos.x = m; }, sudu));
        StartCoroutine(ValueChangeInit(value.y, ToValue.y, (m) => { MovePos.y = m; }, sudu));
        StartCoroutine(ValueChangeInit(value.z, ToValue.z, (m) => { MovePos.z = m; }, sudu));
    }

    bool CheckOverSelfUI()
    {
        // Sets isOverSelfUI to match the result. It is true only when the first touch is over UI
        // and the EventSystem's selected object has the tag TagName. The selected object is the
        // current selection, not necessarily the element under the finger.
        if (Input.touchCount > 0)
        {
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                Debug.Log("点击到了=" + UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
                if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != null)
                {
                    Debug.Log("点击到了=" + UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag);
                    if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag == TagName)
                    {
                        isOverSelfUI = true;
                        return true;
                    }
                    else
                    {
                        isOverSelfUI = false;
                        return false;
                    }
                }
                else
                {
                    isOverSelfUI = false;
                    return false;
                }
            }
            else
            {
                isOverSelfUI = false;
                return false;
            }
        }
        else
        {
            isOverSelfUI = false;
            return false;
        }
    }
    void Test_Fill()
    {
        // && binds tighter than ||, so this fires on a mouse press or on a touch in its Began
        // phase. The parameterless IsPointerOverGameObject checks the mouse pointer.
        if (Input.GetMouseButtonDown(0)||Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
            {
            }
            else
            {
                // This branch only logs and changes no state.
                print("nothing over UI");
            }
        }
    }
}
