/*
 * A scene controller driven from outside through BsaseStart once and BsaseUpdate every frame.
 * Start looks up fixed child paths under its own transform and sets up several parts: background
 * cycling, a sound registry, finger-driven camera orbit and zoom, highlighting and isolating of
 * model parts, a text panel and model dragging. It then returns everything to BaseState and runs
 * the overridable State between WxlStateManager Init and End. Audio and camera angles live in
 * static fields, and restoring materials depends on the list recorded at start. The init order
 * therefore matters: BaseState needs every earlier init to have run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System;
using UnityEngine.UI;
using DG.Tweening;



public class WxlWulishiyanCommon : MonoBehaviour
{
    private static WxlWulishiyanCommon m_Instance;
    /// <summary>
    /// Resolved lazily from the object named GameLoop. If that object has no such component, the
    /// lookup only logs and returns null, so the next access tries again.
    /// </summary>
    public static WxlWulishiyanCommon Instance
    {
        get
        {          
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<WxlWulishiyanCommon>();
                if (m_Instance==null)
                {
                    Debug.Log("没有找到GameLoop无法实例化");
                }
            }  
            return m_Instance;
        }
    }
    # region  公共词条
    /// <summary>
    /// Steps run in order. Later steps such as BaseState touch the materials, parts, camera, text
    /// panel and audio, so those must be set up first.
    /// </summary>
    public  void BsaseStart()
    {
        WxlHelper.AutoLeft();
        Debug.Log(WxlHelper.Log(gameObject.name + "开始运行"));
        InitBackBtn();//帮助和返回需要最先加载
        ButtonInit();
        JieGouInit();//初始化物体结构
        CameraInit();//摄像机方向初始化
        SoundInit();
        BgInit();
        TextInt();
        ModelMoveInit();
        ModelInit();

        // Puts every part into its default view before State runs, so State overrides start from a
        // known base.
        BaseState();//让整个程序设置为基本状态
        // Runs last, so subclass State logic sees a fully built controller.
        StateChange();
    }
    /// <summary>
    /// Must be called every frame by the driver. It handles only camera gestures, and only while
    /// fingerCanDo is set.
    /// </summary>
    public  void BsaseUpdate()
    {
        CameraUpdate();
    }
    #endregion
    #region 背景管理

    /// <summary>
    /// Index into allBgChild of the visible background. It starts at 0 to match the first child
    /// passed to AddCameraBg2.
    /// </summary>
    private int bgState = 0;
    private Button changeSceneBtn;
    GameObject allBg;
    GameObject[] allBgChild;
    private void BgInit()
    {
        changeSceneBtn = transform.Find("UIManager/UI/CanvasMenuCtr/Buttonbg/ChangeScene/Button (1)").GetComponent<Button>();
        allBg = transform.Find("BGManager").gameObject;
        // The array is sized by BGManager's child count and filled in hierarchy order.
        allBgChild = new GameObject[allBg.transform.childCount];
        int i = 0;
        foreach (Transform item in allBg.transform)
        {
            allBgChild[i] = item.gameObject;
            i++;
        }
        // BGManager needs at least one child here, or index 0 is out of range.
        WxlHelper.AddCameraBg2(allBgChild[0]);
        if (changeSceneBtn != null)
        {
            changeSceneBtn.onClick.AddListener(ChangeTheScene);
        }
    }
    public void ChangeTheScene()
    {
        StartCoroutine(ChangeScene());
    }
    /// <summary>
    /// Advances the background with wraparound. With 3 backgrounds, bgState goes 0, 1, 2, 0. The
    /// switch happens before the yield.
    /// </summary>
    IEnumerator ChangeScene()
    {
        bgState++;
        if (bgState >= allBgChild.Length)
        {
            bgState = 0;
        }
        // Every background is hidden before the chosen one is shown, so exactly one stays visible.
        for (int i = 0; i < allBgChild.Length; i++)
        {
            allBgChild[i].SetActive(false);
        }
        allBgChild[bgState].SetActive(true);
        yield return null;
    }

    #endregion

    #region 声音管理

    GameObject sound;
    /// <summary>
    /// Static registry of every AudioSource under SoundManager, searched recursively and keyed by
    /// GameObject name. SoundInit clears it each start, because the static dictionary outlives any
    /// one instance.
    /// </summary>
    private static Dictionary<string, AudioSource> allAudio = new Dictionary<string, AudioSource>();
    /// <summary>
    /// The source most recently started by Play, which Pause and Stop act on.
    /// </summary>
    private static AudioSource runingAudio;
    /// <summary>
    /// The source named BG; Play pauses it and the wait coroutine resumes it.
    /// </summary>
    private static AudioSource BgAudio;
    /// <summary>
    /// Kept so that a new Play or a Stop can cancel the previous wait, before its callback resumes
    /// the background early.
    /// </summary>
    private Coroutine waitRoutine;//等待音效结束的协程
    private void SoundInit()
    {
        sound = transform.Find("SoundManager").gameObject;
        allAudio.Clear();
        AddSound(sound);
    }
    /// <summary>
    /// Unknown names are ignored. Otherwise Play stops the previous clip, pauses the background and
    /// starts a wait that plays the clip and resumes the background when the clip ends. Example: a
    /// 3 s clip A interrupted at 1 s by B stops A's wait, so the background resumes only when B
    /// ends.
    /// </summary>
    public void Play(string name)
    {
        if (allAudio.ContainsKey(name))
        {
            if (runingAudio != null)
            {
                runingAudio.Stop();
            }
            runingAudio = allAudio[name];
            // Needs a source named BG under SoundManager.
            BgAudio.Pause();
            if (waitRoutine != null) StopCoroutine(waitRoutine);
            waitRoutine = StartCoroutine(WaiteSoundEnd(runingAudio, () => { BgAudio.Play(); }));
        }
    }
    /// <summary>
    /// Pauses only the clip. The wait coroutine keeps counting, so the background still resumes
    /// once the clip's full length has passed.
    /// </summary>
    public void Pause()
    {
        if (runingAudio != null)
        {
            runingAudio.Pause();
        }
    }
    /// <summary>
    /// Cancels the wait, stops the clip and resumes the background at once.
    /// </summary>
    public void Stop()
    {
        if (waitRoutine != null) StopCoroutine(waitRoutine);
        if (runingAudio != null) runingAudio.Stop();
        if (BgAudio != null) BgAudio.Play();
    }
    /// <summary>
    /// If the source is gone, it skips straight to the callback. WaitForSeconds uses scaled time,
    /// so timeScale changes stretch the wait.
    /// </summary>
    static IEnumerator WaiteSoundEnd(AudioSource myAudio, Action toDo)
    {
        if (myAudio)
        {
            myAudio.Play();
            yield return new WaitForSeconds(myAudio.clip.length);
            myAudio.Stop();
            //判断播放完成后
        }
        toDo();
    }

    /// <summary>
    /// Walks the tree depth first. The first source with a given name wins; later duplicates are
    /// logged and skipped, and BgAudio is taken only from that first BG entry.
    /// </summary>
    void AddSound(GameObject obj)
    {
        foreach (Transform item in obj.transform)
        {
            if (item.GetComponent<AudioSource>() != null)
            {
                if (allAudio.ContainsKey(item.name))
                {
                    Debug.Log("已经有音效：" + item.name);
                }
                else
                {
                    allAudio.Add(item.name, item.GetComponent<AudioSource>());
                    if (item.name == "BG")
                    {
                        BgAudio = item.GetComponent<AudioSource>();
                    }
                }
            }
            // Recurses into children whether or not this node has a source, so sounds can be
            // nested at any depth.
            if (item.childCount != 0)
            {
                AddSound(item.gameObject);
            }
        }
    }
    #endregion

    #region 摄像机方向管理

    /// <summary>
    /// Step applied per gesture callback, in degrees for rotation and for field of view. The limits
    /// below are checked before the step is added, so a value can pass a limit by one step.
    /// </summary>
    private float m_FuDu = 2.0f;
    /// <summary>
    /// Current yaw and pitch of the rig. The finger callbacks accumulate them and ReshGuiWei resets
    /// them.
    /// </summary>
    public static float m_LeftRightTemp = 0;
    public static float m_UpDownTemp = 0;
    private float m_MaxUp = 80;
    private float m_MixDown = -10;
    private float m_MaxYuan = 50;
    private float m_Mixjin = 20;
    private GameObject m_LeftRight;
    private GameObject m_Camera;
    private GameObject camerBase;
    /// <summary>
    /// Home pitch, yaw and field of view, which ReshGuiWei restores.
    /// </summary>
    private float[] m_GuiWei = new float[3];
    private void CameraInit()
    {
        m_LeftRight = transform.Find("CameraManager/CameraFinger").gameObject;
        m_Camera = transform.Find("CameraManager/CameraFinger/Main Camera").gameObject;
        // Object returned by WxlHelper.CopyObjPosition for the rig. ReshGuiWei uses it as the move
        // target.
        camerBase = WxlHelper.CopyObjPosition(m_LeftRight);
        WxlHelper.FingerInit(m_LeftRight);
        // Home pitch comes from this controller's transform, not the rig. DeltaAngle maps it into
        // -180..180, so 350 becomes -10, which compares correctly against the -10..80 pitch
        // limits.
        m_GuiWei[0] = Mathf.DeltaAngle(0f, transform.localEulerAngles.x);
        m_GuiWei[1] = transform.localEulerAngles.y;
        m_GuiWei[2] = m_Camera.GetComponent<Camera>().fieldOfView;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        // Applies the home view right after setup.
        ReshGuiWei();
    }
    /// <summary>
    /// 关键摄像头设置，可以设置关键物体的位置，在加复原按键
    /// </summary>
    public GameObject GetCameraBase()
    {
        return camerBase;
    }
    /// <summary>
    /// Cleared while the model is being dragged, so the same pointer gesture does not also orbit
    /// the camera.
    /// </summary>
    bool fingerCanDo = true;
    private void CameraUpdate()
    {
        if (fingerCanDo) MyFingerDo();
    }
    /// <summary>
    /// Passes six callbacks and a null to WxlHelper.FingerDo. The first two change yaw by minus and
    /// plus one step, the next two change pitch within limits, and the last two change field of
    /// view. Each rotation callback writes the whole euler set with roll 0.
    /// </summary>
    private void MyFingerDo()
    {
        WxlHelper.FingerDo(() =>
        {
            m_LeftRightTemp -= m_FuDu;
            m_LeftRight.transform.localEulerAngles = new UnityEngine.Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            m_LeftRightTemp += m_FuDu;
            m_LeftRight.transform.localEulerAngles = new UnityEngine.Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            // The check runs before subtracting, so pitch at -10 still drops to -12. On the other
            // side, 80 rises to 82.
            if (m_UpDownTemp >= m_MixDown)
                m_UpDownTemp -= m_FuDu;
            m_LeftRight.transform.localEulerAngles = new UnityEngine.Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            if (m_UpDownTemp <= m_MaxUp)
                m_UpDownTemp += m_FuDu;
            m_LeftRight.transform.localEulerAngles = new UnityEngine.Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            // The same check-then-step order applies: a field of view of 20 becomes 18, and 50
            // becomes 52.
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)//查看最小值
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
        }, () =>
        {
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)//查看最大值
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
        }, null);
    }
    /// <summary>
    /// 复原到初始的视野
    /// </summary>
    public void ReshGuiWei()
    {
        // Does nothing before CameraInit. Otherwise it resets angles and field of view, moves the
        // rig back to camerBase and restores the model's drag transform.
        if (m_LeftRight != null)
        {
            m_UpDownTemp = m_GuiWei[0];
            m_LeftRightTemp = m_GuiWei[1];
            m_Camera.GetComponent<Camera>().fieldOfView = m_GuiWei[2];
            m_LeftRight.transform.localEulerAngles = new UnityEngine.Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            CameraMove(camerBase);
            ModelMoveResh();

        }
    }

    public void CameraMove(GameObject endPosition)
    {
        // Tweens the rig over 0.5 s toward the target's localPosition.
        WxlHelper.MoveTo(m_LeftRight, 0.5f, endPosition.transform.localPosition);
    }
    /// <summary>
    /// 设置归位状态
    /// </summary>
    public void SetGuiWei(float a, float b, float c)
    {
        // Overrides the home view and applies it immediately.
        m_GuiWei[0] = a;
        m_GuiWei[1] = b;
        m_GuiWei[2] = c;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        ReshGuiWei();
    }
    /// <summary>
    /// 设置摄像机是否起作用
    /// </summary>
    public void SetCanDo(bool canDo = true)
    {
        // Defaults to true; ModelMoveInit turns this off on pointer down and back on on pointer
        // up.
        fingerCanDo = canDo;
    }
    #endregion

    #region 物体结构控制

    GameObject model;
    /// <summary>
    /// Material applied to parts that are not selected.
    /// </summary>
    Material materialBase;
    /// <summary>
    /// Material applied to the selected part and its subtree.
    /// </summary>
    Material materialShow;
    GameObject allBtnParent;//用于点击隐藏的部分
    List<GameObject> allBtn;//点击隐藏的部分
    /// <summary>
    /// Original materials of every renderer under Model, in depth-first order, used by MaterialRe
    /// to restore them.
    /// </summary>
    List<Material> allMaterial;
    /// <summary>
    /// Stage of the repeated-click cycle on one part name: 0, 1, 2, then back to 0.
    /// </summary>
    int erJiState = 0;
    /// <summary>
    /// Name of the part clicked last; a different name restarts the cycle.
    /// </summary>
    StringBuilder tempBtnName;
    private void JieGouInit()
    {
        model = transform.Find("ModelManager/BaseModel/MoveObj/Model").gameObject;
        materialBase = transform.Find("ModelManager/Shader/TouMing").GetComponent<MeshRenderer>().material;
        materialShow = transform.Find("ModelManager/Shader/Base").GetComponent<MeshRenderer>().material;

        allBtnParent = transform.Find("UIManager/UI/CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn").gameObject;
        allBtn = new List<GameObject>();
        foreach (Transform item in allBtnParent.transform)
        {
            allBtn.Add(item.gameObject);
        }
        erJiState = 0;
        tempBtnName = new StringBuilder();
        tempBtnName.Length = 0;
        // Recorded before any highlighting, so the list holds the original materials.
        ObjMaterialRember();
    }
    /// <summary>
    /// Cursor into allMaterial. It is a field so that the recursive calls in MaterialRe share it.
    /// </summary>
    int index;
    private void ObjMaterialRember()
    {
        if (allMaterial == null)
        {
            allMaterial = new List<Material>();
        }
        allMaterial.Clear();
        MaterialRember(model);
    }
    /// <summary>
    /// Walks Model's descendants in pre-order, the same order MaterialRe uses, so indexes line up
    /// only while the hierarchy and its renderer set stay unchanged. Renderer.material returns
    /// per-renderer instances, and those instances are what gets stored.
    /// </summary>
    private void MaterialRember(GameObject objMaterial)
    {
        foreach (Transform item in objMaterial.transform)
        {
            if (item.GetComponent<MeshRenderer>() != null)
            {
                allMaterial.Add(item.GetComponent<MeshRenderer>().material);
            }
            if (item.childCount != 0)
            {
                MaterialRember(item.gameObject);
            }
        }
    }
    private void MaterialShow(string name)
    {
        MaterialShow(model, name);
    }

    /// <summary>
    /// Non-matching nodes get materialBase, and the search continues below them. Every node with a
    /// matching name gets materialShow over its whole subtree and starts a WxlHelper.ObjectShan
    /// coroutine on itself.
    /// </summary>
    private void MaterialShow(GameObject objMaterial, string name)
    {
        foreach (Transform item in objMaterial.transform)
        {
            if (!name.Equals(item.name))
            {
                if (item.GetComponent<MeshRenderer>() != null)
                {
                    item.GetComponent<MeshRenderer>().material = materialBase;
                }
                if (item.childCount != 0)
                {
                    MaterialShow(item.gameObject, name);
                }

            }
            else
            {
                if (item.GetComponent<MeshRenderer>() != null)
                {
                    item.GetComponent<MeshRenderer>().material = materialShow;
                }
                if (item.childCount != 0)
                {
                    MaterialShowChild(item.gameObject, true);
                }
                StartCoroutine(WxlHelper.ObjectShan(item.gameObject, null, 0.5f, 2));
            }
        }
    }
    /// <summary>
    /// Sets every renderer in the subtree to the show or base material, depending on isShow.
    /// </summary>
    private void MaterialShowChild(GameObject objMaterial, bool isShow)
    {
        foreach (Transform item in objMaterial.transform)
        {
            if (!isShow)
            {
                if (item.GetComponent<MeshRenderer>() != null)
                {
                    item.GetComponent<MeshRenderer>().material = materialBase;
                }

            }
            else
            {
                if (item.GetComponent<MeshRenderer>() != null)
                {
                    item.GetComponent<MeshRenderer>().material = materialShow;
                }
            }
            if (item.childCount != 0)
            {
                MaterialShowChild(item.gameObject, isShow);
            }
        }

    }
    /// <summary>
    /// Restarts the cursor at 0 and restores in recording order. Example: children A (renderer) and
    /// B (no renderer) with C (renderer) under B were recorded as [A, C], so A gets entry 0 and C
    /// gets entry 1.
    /// </summary>
    private void MaterialRe()
    {
        index = 0;
        MaterialRe(model);
    }
    private void MaterialRe(GameObject objMaterial)
    {
        if (objMaterial != null)
        {
            foreach (Transform item in objMaterial.transform)
            {
                if (item.GetComponent<MeshRenderer>() != null)
                {
                    // If nothing was recorded, the traversal still runs but changes no materials.
                    if (allMaterial != null)
                    {
                        item.GetComponent<MeshRenderer>().material = allMaterial[index];
                        index++;
                    }
                }
                if (item.childCount != 0)
                {
                    MaterialRe(item.gameObject);
                }
            }
        }

    }


    /// <summary>
    /// Repeated clicks on one name cycle through three views: highlight in context, show the part
    /// alone, then reset. A new name first resets the camera, shows all parts, restores materials
    /// and starts at stage 0. Example: X, X, X, X gives highlight, isolate, reset, highlight; X
    /// then Y gives highlight X, then reset and highlight Y.
    /// </summary>
    private void ErJiErJijieGouRenZh(string name)
    {
        // Stops every coroutine on this component, including running blinks and Play's wait
        // routine.
        StopAllCoroutines();
        if (name != tempBtnName.ToString())
        {
            ReshGuiWei();
            tempBtnName.Length = 0;
            tempBtnName.Append(name);
            erJiState = 0;
            BuJianShow();//先让零件都显示出来
            ModelShow();
        }
        switch (erJiState)
        {
            case 0:
                ModelShow(name);
                // Only the direct children of Model are searched for the move target, and the
                // first match is used.
                foreach (Transform item in model.transform)
                {
                    if (name.Equals(item.name))
                    {
                        WxlHelper.MoveTo(m_LeftRight, 0.5f, item.transform.position);
                        break;
                    }
                }
                break;
            case 1:
                ModelShow();
                BuJianShow(name, (m) =>
                {
                    WxlHelper.MoveTo(m_LeftRight, 0.5f, m.transform.position);
                });//指定结构显示---有闪烁
                break;
            case 2:
                ReshGuiWei();
                BuJianShow();//重新显示所有零件
                break;
        }
        erJiState++;
        // Wraps the stage from 2 back to 0.
        if (erJiState >= 3)
        {
            erJiState = 0;
        }
    }
    /// <summary>
    /// 主模型显示
    /// </summary>
    private void ModelShow(string name = null)
    {
        // A name highlights that part; null restores the original materials.
        if (name != null)
        {
            MaterialShow(name);
        }
        else
        {
            MaterialRe();
        }
    }
    /// <summary>
    /// 部件拆分显示
    /// </summary>
    private void BuJianShow(string name = null, Action<GameObject> todo = null)
    {
        bool a = true;
        if (name != null)
        {
            foreach (Transform item in model.transform)
            {
                if (!name.Equals(item.name))
                {
                    item.gameObject.SetActive(false);
                }
                else
                {
                    item.gameObject.SetActive(true);
                    if (todo != null && a)//只回调一次
                    {
                        a = false;
                        todo(item.gameObject);
                    }
                }
            }
        }
        else
        {
            if (model != null)
            {
                foreach (Transform item in model.transform)
                {
                    item.gameObject.SetActive(true);
                }
            }
        }
    }
    #endregion
    #region 返回按键描述
    private GameObject mainBack;
    public void InitBackBtn()
    {
        // Only looks up the back object; BackBtn toggles it later and does nothing if it was not
        // found.
        mainBack = transform.Find("UIManager/UI/CanvasMenuCtr/Back").gameObject;
    }
    public void BackBtn(bool isShow)
    {
        if (mainBack != null)
        {
            mainBack.SetActive(isShow);
        }
    }
    #endregion
    #region 文字和图片的描述
    private GameObject showTextPanel;
    private Text showTextParrnt;
    public bool IsUseTextShow;
    private void TextInt()
    {
        // The panel is looked up only when IsUseTextShow is set. Otherwise it stays null and
        // SetTextPanel does nothing.
        if (IsUseTextShow)
        {
            showTextPanel = transform.Find("UIManager/UI/CanvasMenuCtr/ShowTextBG").gameObject;
        }
        if (showTextPanel != null)
        {
            showTextParrnt = showTextPanel.GetComponentInChildren<Text>();
        }
        SetTextPanel(false);
    }
    private void SetTextPanel(bool isShow)
    {
        if (showTextPanel != null)
        {
            showTextPanel.SetActive(isShow);
        }
    }
    public void ShowText(string soundName, string textData)
    {
        // Shows the panel, plays the named sound if it is registered, and sets the text laid out
        // by WxlHelper.PaiBanText with hang.
        SetTextPanel(true);
        Play(soundName);
        showTextParrnt.text = WxlHelper.PaiBanText(textData, hang);
    }

    #endregion

    #region 移动部分

    private GameObject modelMove;
    private GameObject modelMoveBase;
    private void ModelMoveInit()
    {
        modelMove = transform.Find("ModelManager/BaseModel/MoveObj").gameObject;//移动管理
        // Snapshot of MoveObj's starting transform, which ModelMoveResh copies back through
        // SameTransform.
        modelMoveBase = WxlHelper.CopyObjPosition(modelMove);
        WxlHelper.AddMouseMove(modelMove);
        // Camera gestures are off while the pointer is down on the model and back on at release,
        // so dragging does not also rotate the view.
        WxlHelper.EventTriggerListener.Get(modelMove).onDown = (m) =>
        {
            SetCanDo(false);           
        };
        WxlHelper.EventTriggerListener.Get(modelMove).onUp = (m) =>
        {
            SetCanDo(true);
        };
    }
    private void ModelMoveResh()
    {
        WxlHelper.SameTransform(modelMove, modelMoveBase);
    }


    #endregion

    #region 按键

    GameObject BtnBase;
    private void ButtonInit()
    {
        BtnBase = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
    }
    /// <summary>
    /// Virtual entry point for menu buttons; the base version only returns to BaseState.
    /// </summary>
    public virtual void BtnDo(GameObject obj)
    {
        BaseState();
    }

    /// <summary>
    /// Restores materials, shows all parts, resets view and drag, hides the text panel and pauses
    /// the running clip. Pausing leaves the background to resume when that clip's wait ends.
    /// </summary>
    public virtual void BaseState()
    {
        ModelShow();
        BuJianShow();
        ReshGuiWei();
        SetTextPanel(false);
        Pause();
    }
    #endregion 

    #region 按键返回
    public void Back()
    {
        BaseState();
    }
    #endregion 

    #region 术语拆分       
    private static Action bli;

    GameObject[] allModel;
    private void ModelInit()
    {
        allModel = new GameObject[2];
        // This is the same Model object used by the material and part methods.
        allModel[0] = transform.Find("ModelManager/BaseModel/MoveObj/Model").gameObject;
        allModel[1] = transform.Find("ModelManager/BaseModel/MoveObj/ModelDo").gameObject;
        // Starts with Model visible and ModelDo hidden.
        ChangeModel(0);
    }
    /// <summary>
    /// Deactivates both models and then activates the one at index, so index must be 0 or 1.
    /// </summary>
    public void ChangeModel(int index)
    {
        for (int i = 0; i < allModel.Length; i++)
        {
            allModel[i].SetActive(false);
        }
        allModel[index].SetActive(true);
    }
    /// <summary>
    /// Runs the overridable State between WxlStateManager Init and End.
    /// </summary>
    private void StateChange()
    {
        WxlStateManager.Instance.Init();
        State();
        WxlStateManager.Instance.End();
    }

    /// <summary>
    /// 注意方法应该在Gameloop发生调用才能发生效果
    /// </summary>
    public virtual void State()
    {
    }


    #endregion 
    /// <summary>
    /// 设置行数,控制文字显示
    /// </summary>
    private int hang = 20;

    private void OnDestroy()
    {
        //关闭这里的类内存
        Debug.Log("清空");
        // Clears the cached instance so the next Instance access searches again. The other static
        // fields keep their values until the next SoundInit or CameraInit.
        m_Instance = null;
    }
    private static void blj()
    {
        // Resumes the background source if called.
        BgAudio.Play();
    }



}
