/*
 * Holds two models, Model and ModelDo, under BaseModel/MoveObj and keeps one active at a time. The
 * user can drag the MoveObj group while dragging is switched on. Dragging starts off; a
 * three-finger touch toggles it, holding F turns it on until F is released, and lifting the
 * pointer off the object turns it off. Camera finger control is paused while the object is
 * pressed, and ModelMoveResh copies the stored start placement back.
 */
using System.Collections.Generic;
using UnityEngine;

public class WxlModelManager : MonoBehaviour
{
    private GameObject modelMove;               //模型移动的大空间
    private GameObject modelMoveBase;           //拷贝出的起时位置默认方向为z轴
    private List<GameObject> allModel;          //所有模型
    private WxlHelper.MouseMoveObj move;
    private bool m_CanMove;
    private BoxCollider box;
    private float passTime;
    private float idleTime = 0.5f;
    private bool isCan3Click = true;

    public void Awake()
    {
        WxlDebug.Debu.Log("模型管理器初始化");
        allModel = new List<GameObject>();
        allModel.Clear();
        allModel.Add(this.transform.Find("BaseModel/MoveObj/Model").gameObject);
        allModel.Add(this.transform.Find("BaseModel/MoveObj/ModelDo").gameObject);
        // Index 0 shows Model and hides ModelDo; ChangeModel expects an index below the list count
        // of two.
        ChangeModel(0);
        modelMove = this.transform.Find("BaseModel/MoveObj").gameObject;
        modelMoveBase = WxlHelper.CopyObjPosition(modelMove);
        WxlHelper.AddMouseMove(modelMove);
        move = modelMove.GetComponent<WxlHelper.MouseMoveObj>();
        // Movement and its BoxCollider start disabled, so the object takes no drag until something
        // turns them on.
        move.SetIsCanDo(false);
        box = move.GetComponent<BoxCollider>();
        box.enabled = false;
    }

    private void Start()
    {
        WxlHelper.EventTriggerListener.Get(modelMove).onDown = (m) =>
        {
            WxlManagerCtrl.CameraManager.SetCanDo(false);
        };
        WxlHelper.EventTriggerListener.Get(modelMove).onUp = (m) =>
        {
            WxlManagerCtrl.CameraManager.SetCanDo(true);
            WxlDebug.Debu.Log("松开模型，恢复正常");
            m_CanMove = false;
            move.SetIsCanDo(m_CanMove);
            box.enabled = m_CanMove;
        };
    }
    
    void Update()
    {
        if (Input.touchCount == 3&&isCan3Click)
        {
            WxlDebug.Debu.Log("三指点击屏幕");
            // isCan3Click debounces the toggle: later three-finger touches are ignored until
            // passTime reaches idleTime, which is 0.5 s. Holding three fingers down therefore
            // toggles about every 0.5 s.
            isCan3Click = false;
            m_CanMove = !m_CanMove;
            move.SetIsCanDo(m_CanMove);
            box.enabled = m_CanMove;
        }
        if (!isCan3Click)
        {
            passTime += Time.deltaTime;
            if (passTime>= idleTime)
            {
                isCan3Click = true;
                passTime = 0;
            }
        }

        // F turns dragging on only while it is held and leaves m_CanMove unchanged.
        if (Input.GetKeyDown(KeyCode.F))
        {
            move.SetIsCanDo(true);
            box.enabled = true;
        }
        else if(Input.GetKeyUp(KeyCode.F))
        {
            move.SetIsCanDo(false);
            box.enabled = false;
        }

    }
    /// <summary>
    /// 模型恢复起始位置
    /// </summary>
    public void ModelMoveResh()
    {
        WxlHelper.SameTransform(modelMove, modelMoveBase);
    }

    /// <summary>
    /// 轮流设置模型
    /// </summary>
    /// <param name="index"></param>
    public void ChangeModel(int index)
    {
        for (int i = 0; i < allModel.Count; i++)
        {
            allModel[i].SetActive(false);
        }
        allModel[index].SetActive(true);
    }

    public string GetModelBasePath()
    {
        // Returns a fixed path string, with a trailing slash, to ModelDo under an object named
        // ModelManager.
        return "ModelManager/BaseModel/MoveObj/ModelDo/";
    }
}
