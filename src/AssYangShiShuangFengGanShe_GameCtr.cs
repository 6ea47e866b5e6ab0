/*
 * Flies the camera rig thisCam between its start pose and blackCam's pose with iTween and shows
 * one of three panels there. Start records both poses. ConCerptOrFenxiOrApplyCtr either flies to
 * blackCam and has iTween call the named method (active1, active2 or active3) on arrival or, when
 * the rig is already there, shows that panel at once. The finger controller on thisCam is disabled
 * during flights, and Update hides all panels whenever the rig is away from blackPos.
 */
using UnityEngine;

public class AssYangShiShuangFengGanShe_GameCtr : MonoBehaviour 
{
    public GameObject blackCam;
    /// <summary>
    /// 父物体的位置
    /// </summary>
    private Vector3 blackPos;
    private Vector3 blackRot;
    /// <summary>
    /// 子物体的位置
    /// </summary>    
    public GameObject thisCam;
    private Vector3 thisPos;
    private Vector3 thisRot;
    /// <summary>
    /// 摄像机焦距大小
    /// </summary>
    private float OriginFieldOfView = 60f;
    /// <summary>
    /// 飞行动画的时间
    /// </summary>
    public float t = 4;
    /// <summary>
    /// 动画插值
    /// </summary>
    public iTween.EaseType type;

    public GameObject concerpt;
    public GameObject apply;
    public GameObject femxi;
    

    AssYangShiShuangFengGanShe_FingerCtrl3DModel MyCtr;
    private void GetPosition()
    {

        MyCtr = thisCam.GetComponent<AssYangShiShuangFengGanShe_FingerCtrl3DModel>();
        if(blackCam)
        {
            blackPos = blackCam.transform.position;
        }
        blackRot = blackCam.transform.rotation.eulerAngles;
        if (thisCam)
        {
           thisPos = thisCam.transform.position;
        }
        thisRot = thisCam.transform.rotation.eulerAngles;
    }
    /// <summary>
    /// 从my位置到actual位置
    /// </summary>
    public void moveToApplyCamera(string FunCname) 
    {
        // Disabled so touch input does not turn the rig during the tween. This path does not
        // re-enable it; only PosBackEnd and PosBackBegin do.
        MyCtr.enabled = false;
        thisCam.GetComponentInChildren<Camera>().fieldOfView = OriginFieldOfView;
        // iTween calls the method named FunCname on this GameObject when the move ends, so the
        // string must match a method here such as active1 or PosBackEnd. The rotation tween has no
        // easetype and uses iTween's default.
        iTween.MoveTo(thisCam, iTween.Hash("position", blackPos,
          "time", t,
          "easetype", type,
          "oncomplete", FunCname,
          "oncompletetarget", gameObject));
        iTween.RotateTo(thisCam, iTween.Hash("rotation", blackRot,
            "time", t));
    }
    /// <summary>
    /// 从Actual位置到My位置
    /// </summary>
    public void moveTothisCamera(string FunCname)
    {
        MyCtr.enabled = false;
        thisCam.GetComponentInChildren<Camera>().fieldOfView = OriginFieldOfView;
        iTween.MoveTo(thisCam, iTween.Hash("position", thisPos,
          "time", t,
          "easetype", type,
          "oncomplete", FunCname,
          "oncompletetarget", gameObject));
        iTween.RotateTo(thisCam, iTween.Hash("rotation", thisRot,
            "time", t));
    }
    /// <summary>
    /// 动画结束后再开启焦距放大
    /// </summary>
    private void PosBackEnd() {
        MyCtr.enabled = true;
    }

    /// <summary>
    /// 重置主摄像机的位置
    /// </summary>
    public void Show()
    {
        // PosBackBegin snaps the rig to its start pose and re-enables the controller. The tween
        // then disables it again and moves to the same pose, so PosBackEnd turns control back on
        // after t seconds (4 by default).
        PosBackBegin();
        moveTothisCamera("PosBackEnd");
    }
    public void ConCerptOrFenxiOrApplyCtr(string func1)
    {
        if (!judgePos(thisCam.transform.position, blackPos))
        {
            moveToApplyCamera(func1);
        }
        else
        {
            // Names other than active1, active2 and active3 leave all three panels hidden.
            ObjShow(func1);
        }
    }
    private void ObjShow(string name)
    {
        concerpt.SetActive(false);
        apply.SetActive(false);
        femxi.SetActive(false);
        switch (name)
        {
            case "active1":
                concerpt.SetActive(true);
                break;
            case "active2":
                apply.SetActive(true);
                break;
            case "active3":
                femxi.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// 物体开始的位置
    /// </summary>
    private void PosBackBegin()
    {
        MyCtr.enabled = true;
        thisCam.transform.position = thisPos;
        thisCam.transform.rotation = Quaternion.Euler(thisRot);
    }

    #region 方法的拓展
    private void active1()
    {
        concerpt.SetActive(true);
    }
    private void active2()
    {
        apply.SetActive(true);
    }
    private void active3()
    {
        femxi.SetActive(true);
    }
    #endregion

    /// <summary>
    /// 判断摄像机是否处于指定的位置
    /// </summary>
    /// <param name="blackborad"></param>
    /// <param name="des"></param>
    /// <returns></returns>
    bool judgePos(Vector3 blackborad, Vector3 des)
    {
        float distance = Vector3.Distance(blackborad, des);
        if (distance < 0.05f)
        {
            return true;
        }
        return false;
    }
    void Start()
    {
        GetPosition();
    }
    void Update()
    {
        // Runs every frame, so a panel shown after arrival disappears as soon as the rig leaves
        // blackPos.
        if (!judgePos(thisCam.transform.position,blackPos))
        {
            if (concerpt.activeInHierarchy)
            {
                concerpt.SetActive(false);
            }
            if (apply.activeInHierarchy)
            {
                apply.SetActive(false);
            }
            if (femxi.activeInHierarchy)
            {
                femxi.SetActive(false);
            }
        }
    }
}
