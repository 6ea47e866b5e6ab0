/*
 * Drives an interactive model-viewer scene: BsaseStart wires up the camera rig, sound,
 * backgrounds, part buttons, text panel, model dragging and view buttons, and BsaseUpdate is meant
 * to be called every frame to feed finger input to the camera. Sound state is static, so the clips
 * collected by the last instance to run SoundInit serve every caller of Play and Stop. Part
 * buttons cycle a three-step state machine that highlights a part, isolates it and flies the
 * camera to it, then restores the view. BaseState is the common reset path: it restores the
 * original materials, shows every part, returns the camera to its home values, hides the text and
 * shows the design model.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
public class PhysicalCommon : MonoBehaviour {
    //场景背景切换
    int bgState=0;//场景的状态
    /// <summary>
    /// BgInit passes allBg[0] to the helper, so allBg needs at least one entry; the button is
    /// optional.
    /// </summary>
    public Button changeSceneBtn;
    public GameObject[] allBg;

    //声音
    private static AudioSource runingAudio;//正在运行的音效
    /// <summary>
    /// The child named "BG" found by AddSound; it is paused while a clip plays and resumed when the
    /// clip finishes or Stop is called.
    /// </summary>
    private static AudioSource BgAudio;//背景音效
    /// <summary>
    /// Keyed by child GameObject name; static and cleared on each SoundInit, so it holds only the
    /// sounds of the most recently initialised instance.
    /// </summary>
    private static Dictionary<string, AudioSource> allAudio = new Dictionary<string, AudioSource>();
    /// <summary>
    /// The component whose coroutines time clips; until SoundInit sets it, Play selects a clip but
    /// never starts it, because the clip is only played inside WaiteSoundEnd.
    /// </summary>
    private static MonoBehaviour thisObj;
    private static Coroutine waitRoutine;//等待音效结束的协程
    private static MonoBehaviour waitOwner;//运行该协程的组件
    public GameObject sound;


    //相机变量
    public GameObject m_LeftRight;
    public GameObject m_Camera;
    /// <summary>
    /// Step size per input event, used both as degrees of rotation and as degrees of field of view.
    /// </summary>
    public float m_FuDu = 2.0f;
    public float m_MaxUp = 80f;
    public float m_MixDown = -10f;
    public float m_MaxYuan = 50f;
    public float m_Mixjin = 20f;
    /// <summary>
    /// Static, so every instance reads and writes the same yaw and pitch.
    /// </summary>
    public static float m_LeftRightTemp=0f;
    public static float m_UpDownTemp=0f;
    private GameObject camerBase;

    // 模型变量
    public Material materialBase;
    public Material materialShow;
    /// <summary>
    /// Filled depth-first by MaterialRember; MaterialRe relies on walking the model in exactly the
    /// same order to put each material back.
    /// </summary>
    private List<Material> allMaterial;
    public GameObject model;

    //结构按钮变量
    public GameObject allBtnParent;
    private List<GameObject> allBtn;
    private int erJiState = 0;//0一级1二级2聚集
    private StringBuilder tempBtnName;//用来判断当前按钮和上次按钮是不是一致，如果不一致重置状态

    //遍历变量
    int index = 0;

    //返回按钮
    public GameObject mainBack;
    private static GameObject mainBackS;

    //显示文本
    public GameObject showTextPanel;
    private Text showText;
    public int hang = 20;

    //控制模型旋转
    public GameObject modelMove;
    private GameObject modelMoveBase;

    //解决新加轨迹 快速运动导致的报错问题
    private bool fingerCanDo=true;
    /// <summary>
    /// Home values for the camera: pitch, yaw and field of view, applied by ReshGuiWei.
    /// </summary>
    private float[] m_GuiWei=new float[3];

    //切换按钮
    public GameObject[] BtnBase;

    //控制切换状态
    public GameObject BaseModel;
    public GameObject UseModel;

    public void BsaseStart(){
        PhysicalHelper.AutoLeft();
        Debug.Log(PhysicalHelper.Log(gameObject.name + "开始运行"));

        //相机
        CameraInit();

        //声音 
        SoundInit();

        //背景
        BgInit();

        //基础状态
        BaseState();

        //模型控制
        JieGouInit();

        //显示文本
        TextInt();

        //显示文本
        TextInt();

        //模型旋转
        ModelMoveInit();

        //按钮切换
        ButtonInit();

        //默认显示设计模型
        ChangeModel(true);

    }
    /// <summary>
    /// Only the camera is driven by input; InputUpdate registers empty handlers.
    /// </summary>
    public void BsaseUpdate(){
        CameraUpdate();
        InputUpdate();
    }
    #region 背景控制算法
    private void BgInit(){
        PhysicalHelper.AddCameraBg2(allBg[0]);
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
    /// Cycles to the next background and wraps, e.g. with three backgrounds bgState goes 2, then 3,
    /// then back to 0; all are hidden first so only one stays active.
    /// </summary>
    IEnumerator ChangeScene()
    {
        bgState++;
        if (bgState >= allBg.Length)
        {
            bgState = 0;
        }
        for (int i = 0; i < allBg.Length; i++)
        {
            allBg[i].SetActive(false);
        }
        allBg[bgState].SetActive(true);
        yield return null;
    }
    #endregion

    #region 声音控制算法
    void SoundInit()
    {
        allAudio.Clear();
        AddSound(sound);//添加所有声音
        thisObj = this;
    }
    /// <summary>
    /// An unknown name is ignored and the current clip keeps playing; a known name stops the
    /// current clip and replaces any pending wait, so only the newest clip resumes the background
    /// music.
    /// </summary>
    public static void Play(string name)
    {
        if (allAudio.ContainsKey(name))
        {
            if (runingAudio != null)
            {
                runingAudio.Stop();
            }
            runingAudio = allAudio[name];
            if (thisObj != null)
            {
                if (BgAudio != null)
                {
                    BgAudio.Pause();//停止播放背景音乐
                }
                if (waitRoutine != null && waitOwner != null)
                {
                    waitOwner.StopCoroutine(waitRoutine);
                }
                waitOwner = thisObj;
                waitRoutine = thisObj.StartCoroutine(WaiteSoundEnd(runingAudio, () =>
                {
                    if (BgAudio != null)
                    {
                        BgAudio.Play();//音乐播放完，背景音乐继续播放
                    }
                }));
            }
        }
    }
    public void TPlay(string name)
    {
        Play(name);
    }
    /// <summary>
    /// Resumes the background music even when no clip was playing.
    /// </summary>
    public static void Stop()
    {
        if (waitRoutine != null && waitOwner != null)
        {
            waitOwner.StopCoroutine(waitRoutine);
        }
        if (runingAudio != null)
        {
            runingAudio.Stop();
        }
        if (BgAudio != null)
        {
            BgAudio.Play();//音乐播放完，背景音乐继续播放
        }

    }
    public void TStop()
    {
        Stop();
    }
    /// <summary>
    /// Plays the clip, waits its full length, then runs the callback; if the AudioSource is missing
    /// or destroyed the callback runs at once.
    /// </summary>
    static IEnumerator WaiteSoundEnd(AudioSource myAudio, Action toDo)
    {
        if (myAudio)
        {
            myAudio.Play();
            yield return new WaitForSeconds(myAudio.clip.length);
            myAudio.Stop();
        }
        toDo();
    }
    //将所有音效添加进音效管理器中
    private void AddSound(GameObject obj)
    {
        foreach (Transform childrenT in obj.transform)
        {
            if (childrenT.GetComponent<AudioSource>() != null)
            {
                if (allAudio.ContainsKey(childrenT.name))
                {
                    Debug.Log("已经有音效：" + childrenT.name);
                }
                else
                {
                    allAudio.Add(childrenT.name, childrenT.GetComponent<AudioSource>());
                    if (childrenT.name=="BG")
                    {
                        BgAudio = childrenT.GetComponent<AudioSource>();
                    }
                }
            }
            if (childrenT.childCount != 0)
            {
                AddSound(childrenT.gameObject);
            }
        }

    }
    #endregion

    #region 摄像机控制算法

    private void CameraInit()
    {
        camerBase=PhysicalHelper.CopyObjPosition(m_LeftRight);

        PhysicalHelper.FingerInit(m_LeftRight);

        // DeltaAngle turns the stored 0 to 360 pitch into a signed angle, e.g. 350 becomes -10, so
        // it compares correctly with m_MixDown and m_MaxUp.
        m_GuiWei[0] = Mathf.DeltaAngle(0f, transform.localEulerAngles.x);//上下
        m_GuiWei[1] = transform.localEulerAngles.y;//左右
        m_GuiWei[2] = m_Camera.GetComponent<Camera>().fieldOfView;//远近
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        ReshGuiWei();
    }
    private void CameraUpdate()
    {
        if (fingerCanDo) {
            MyFingerDo();
        }
    }
    /// <summary>
    /// The six callbacks handed to the helper turn the rig left and right, pitch it down and up,
    /// and narrow or widen the field of view.
    /// </summary>
    private void MyFingerDo()
    {

        PhysicalHelper.FingerDo(() =>
        {
            m_LeftRightTemp -= m_FuDu;
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            m_LeftRightTemp += m_FuDu;
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            // The bound is tested before the step, so the value can pass it by up to one step:
            // with m_MaxUp 80 and m_FuDu 2, a pitch of 79 becomes 81 and then stops growing.
            if (m_UpDownTemp >= m_MixDown)
            {
                m_UpDownTemp -= m_FuDu;
            }
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            if (m_UpDownTemp <= m_MaxUp)
            {
                m_UpDownTemp += m_FuDu;
            }
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            // Same pattern for zoom: a field of view of 20.5 with m_Mixjin 20 is still allowed and
            // drops to 18.5.
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
            }
        }, () =>
        {
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
            }
        }, null);
    }

    private void InputUpdate()
    {
       
        PhysicalHelper.DoOnceTestMN(() =>
        {
        }, () =>
        {
        });
        
    }

    //刷新归位
    public void ReshGuiWei() {

        m_UpDownTemp = m_GuiWei[0];//上下
        m_LeftRightTemp = m_GuiWei[1];//左右
        m_Camera.GetComponent<Camera>().fieldOfView = m_GuiWei[2];//远近
        m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        CameraMove(camerBase);
        ModelMoveResh();
    }
    /// <summary>
    /// 让摄像机移动到指定位置
    /// </summary>
    /// <param name="endPosition"></param>
    public void CameraMove(GameObject endPosition)
    {
        PhysicalHelper.MoveTo(m_LeftRight, 0.5f, endPosition.transform.localPosition);
    }
    /// <summary>
    /// 设置归位的值
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <param name="c"></param>
    public void SetGuiWei(float a, float b, float c)
    {
        m_GuiWei[0] = a;
        m_GuiWei[1] = b;
        m_GuiWei[2] = c;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        ReshGuiWei();
    }

    /// <summary>
    /// 设置摄像机是否允许移动
    /// </summary>
    /// <param name="canDo"></param>
    public void SetCanDo(bool canDo = true) {
        fingerCanDo = canDo;
    }
    #endregion

    #region 结构算法
    /// <summary>
    /// Only direct children of allBtnParent become part buttons, and each press passes the button's
    /// name to the state machine, so button names must match model part names.
    /// </summary>
    private void JieGouInit()
    {
        allBtn = new List<GameObject>();
        foreach (Transform childrenT in allBtnParent.transform)
        {
            allBtn.Add(childrenT.gameObject);
        }
        PhysicalButtonManager manager = new PhysicalButtonManager();
        manager.AddBtn(allBtn);
        manager.toDo += delegate (GameObject m)
        {
            ErJiErJijieGouRenZh(m.name);
        };
        erJiState = 0;
        tempBtnName = new StringBuilder();
        // Starting empty makes the first press of any button count as a new part.
        tempBtnName.Length = 0;
        //开始计算模型默认材质
        ObjMaterialRember();
        Debug.Log(allMaterial.Count);
    }
    /*材质相关*/
    /// <summary>
    /// 记住模型默认材质
    /// </summary>
    void ObjMaterialRember()
    {
        if (allMaterial == null)
        {
            allMaterial = new List<Material>();
        }
        allMaterial.Clear();
        MaterialRember(model);
    }
    /// <summary>
    /// 记住模型材质
    /// </summary>
    void MaterialRember(GameObject objMaterial)
    {
        // Depth-first and including nested children; the order here must match MaterialRe.
        foreach (Transform childrenT in objMaterial.transform)
        {
            if (childrenT.GetComponent<MeshRenderer>() != null)
            {
                allMaterial.Add(childrenT.GetComponent<MeshRenderer>().material);
            }
            if (childrenT.childCount != 0)
            {
                MaterialRember(childrenT.gameObject);
            }
        }
    }
    void MaterialShow(string name)
    {
        MaterialShow(model, name);
    }
    /// <summary>
    /// 显示名称对应部分，隐藏其他
    /// </summary>
    /// <param name="name"></param>
    void MaterialShow(GameObject objMaterial, string name)
    {
        // The matching child and its whole subtree get materialShow and start flashing; every
        // other renderer gets materialBase, and the search continues only inside children that did
        // not match.
        foreach (Transform childrenT in objMaterial.transform)
        {
            if (name.Equals(childrenT.name))
            {
                if (childrenT.GetComponent<MeshRenderer>() != null)
                {
                    childrenT.GetComponent<MeshRenderer>().material = materialShow;
                }
                if (childrenT.childCount != 0)
                {
                    MaterialShowChild(childrenT.gameObject, true);
                }
                //让模型闪动                
                StartCoroutine(PhysicalHelper.ObjectShan(childrenT.gameObject));
            }
            else
            {
                if (childrenT.GetComponent<MeshRenderer>() != null)
                {
                    childrenT.GetComponent<MeshRenderer>().material = materialBase;
                }
                if (childrenT.childCount != 0)
                {
                    MaterialShow(childrenT.gameObject, name);
                }
            }
        }
    }
    /// <summary>
    /// 子节点的显示
    /// </summary>
    /// <param name="objMaterial"></param>
    /// <param name="isShow"></param>
    void MaterialShowChild(GameObject objMaterial, bool isShow)
    {
        foreach (Transform childrenT in objMaterial.transform)
        {
            if (!isShow)
            {
                if (childrenT.GetComponent<MeshRenderer>() != null)
                {
                    childrenT.GetComponent<MeshRenderer>().material = materialBase;
                }
            }
            else
            {
                if (childrenT.GetComponent<MeshRenderer>() != null)
                {
                    childrenT.GetComponent<MeshRenderer>().material = materialShow;
                }
            }
            if (childrenT.childCount != 0)
            {
                MaterialShowChild(childrenT.gameObject, isShow);
            }
        }
    }

    /// <summary>
    /// 恢复模型
    /// </summary>
    void MaterialRe()
    {
        index = 0;
        MaterialRe(model);
    }
    /// <summary>
    /// 恢复模型
    /// </summary>
    void MaterialRe(GameObject objMaterial)
    {
        foreach (Transform childrenT in objMaterial.transform)
        {
            if (childrenT.GetComponent<MeshRenderer>() != null&&allMaterial!=null)
            {
                childrenT.GetComponent<MeshRenderer>().material = allMaterial[index];
                index++;
            }
            if (childrenT.childCount != 0)
            {
                MaterialRe(childrenT.gameObject);
            }
        }
    }

    #region 二级结构
    /// <summary>
    /// 二级结构的三个状态的切换
    /// </summary>
    private void ErJiErJijieGouRenZh(string name)
    {
        // Stops every coroutine on this component, including the flashing started by MaterialShow
        // and any sound wait started through Play on this component.
        StopAllCoroutines();
        // A different button resets the view and restarts at state 0, so switching parts always
        // begins by highlighting the new one.
        if (name!=tempBtnName.ToString())
        {
            ReshGuiWei();
            tempBtnName.Length = 0;
            tempBtnName.Append(name);
            erJiState = 0;
            BuJianShow();
            ModelShow();
        }
        switch (erJiState)
        {
            case 0:
                ModelShow(name);//展开模型零部件结构
                break;
            case 1:
                ModelShow();//恢复模型为最初状态
                BuJianShow(name, (m) => {
                    PhysicalHelper.MoveTo(m_LeftRight, 0.5f, m.transform.position);
                    
                });//显示部件，移动，设置
                break;
            case 2:
                ReshGuiWei();
                BuJianShow();//显示部件，移动，设置
                break;
            default:
                break;
        }
        erJiState++;
        if (erJiState >= 3)
        {
            erJiState = 0;
        }
    }
    /// <summary>
    /// 展开模型零部件结构
    /// </summary>
    /// <param name="name"></param>
    void ModelShow(string name = null)
    {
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
    /// 显示部件
    /// </summary>
    /// <param name="name"></param>
    void BuJianShow(string name = null, Action<GameObject> todo = null)
    {
        bool hasTodo = true;
        if (name != null)
        {
            foreach (Transform childrenT in model.transform)
            {
                if (!name.Equals(childrenT.name))
                {
                    childrenT.gameObject.SetActive(false);
                }
                else
                {
                    childrenT.gameObject.SetActive(true);
                    if (todo != null&&hasTodo)
                    {
                        hasTodo = false;
                        todo(childrenT.gameObject);
                    }
                }
            }
        }
        else
        {
            foreach (Transform childrenT in model.transform)
            {
                childrenT.gameObject.SetActive(true);
            }
        }
    }
    #endregion
    #endregion
    #region 返回按钮
    public void BackBtn(bool isShow)
    {
        if (mainBack != null)
        {
            mainBack.SetActive(isShow);
        }
    }
    #endregion

    #region 显示文本
    /// <summary>
    /// showText is left null when there is no panel.
    /// </summary>
    void TextInt()
    {
        if (showTextPanel != null)
        {          
            showText = showTextPanel.GetComponentInChildren<Text>(true);
        }
        SetTextPanel(false);
    }
    void SetTextPanel(bool isShow)
    {
        if (showTextPanel != null)
        {
            showTextPanel.SetActive(isShow);
        }
    }
    /// <summary>
    /// 显示文本
    /// </summary>
    /// <param name="textData"></param>
    public void ShowText(string soundName,string textData)
    {
        SetTextPanel(true);
        PhysicalSoundManager.Play(soundName);
        showText.text = PhysicalHelper.PaiBanText(textData, hang);
    }

    #endregion

    #region 模型旋转算法
    /// <summary>
    /// Pressing on the draggable model turns off camera finger input until release, so a drag moves
    /// the model without also turning the camera.
    /// </summary>
    private void ModelMoveInit() {
        modelMoveBase = PhysicalHelper.CopyObjPosition(modelMove);
        PhysicalHelper.AddMouseMove(modelMove);
        PhysicalHelper.EventTriggerListener.Get(modelMove).onDown = delegate (GameObject m) {
            SetCanDo(false);
        };
        PhysicalHelper.EventTriggerListener.Get(modelMove).onUp= delegate (GameObject m) {
            SetCanDo(true);
        };
    }
    private void ModelMoveResh() {
        PhysicalHelper.SameTransform(modelMove,modelMoveBase);
    }
    #endregion

    #region 按钮外观平移操作
    /// <summary>
    /// Buttons are the children of each BtnBase entry, not the entries themselves.
    /// </summary>
    void ButtonInit() {
        PhysicalButtonManager manager = new PhysicalButtonManager();
        for (int i = 0; i < BtnBase.Length; i++)
        {
            foreach (Transform childrenT in BtnBase[i].transform) {
                manager.AddBtn(childrenT.gameObject);
            }
        }
        manager.toDo +=BtnDo;
    }
    /// <summary>
    /// Overrides should call this base version, since it is what resets the scene before any extra
    /// action.
    /// </summary>
    public virtual void BtnDo(GameObject obj) {
        BaseState();//一定执行
    }

    #endregion
    #region 切换模型显示
    /// <summary>
    /// true shows the design model and hides the other; false does the opposite.
    /// </summary>
    public void ChangeModel(bool isShow) {
        BaseModel.SetActive(isShow);
        UseModel.SetActive(!isShow);
    }
    #endregion

    /// <summary>
    /// Runs from BsaseStart and from every view button and Back, so overrides that skip it leave
    /// highlighted materials, hidden parts or a moved camera in place.
    /// </summary>
    public virtual void BaseState() {
        ModelShow();
        BuJianShow();
        ReshGuiWei();
        SetTextPanel(false);
        ChangeModel(true);
    }
    public void Back()
    {
        BaseState();
    }
}
