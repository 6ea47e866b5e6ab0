/*
 * Runs a heated-bar measurement scene. A singleton MonoBehaviour on the "GameLoop" object
 * registers a nested "CeLiang" state and wires four menu buttons, and "btn_3" switches into that
 * state, whose enter and exit calls swap the model and call back into this class. StartExperimemt
 * lengthens the bar one step, then chains tweens: two light beams, a colour fade, a temperature
 * count-up and a rule slide. It disables startCeShi until DoOverAni enables it again. CheckOne
 * checks the current input field against its MaxArray/MinArray bounds and advances StartInt, which
 * indexes the fields, the readings and the rule positions.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class ar_wulishiyan_jinshupengzhangxishu : MonoBehaviour
{

     static ar_wulishiyan_jinshupengzhangxishu m_Instance;
    /// <summary>
    /// The lookup runs only while the cached reference is null, so a failed lookup is tried again
    /// on the next access. The log covers a GameLoop object that lacks this component.
    /// </summary>
    public static  ar_wulishiyan_jinshupengzhangxishu Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_jinshupengzhangxishu>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }

    string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    GameObject mainBtnParent;

    /// <summary>
    /// Created in Start and registered under the key "CeLiang". BtnDo switches to it by that
    /// string, so the two strings must match.
    /// </summary>
    CeLiang celiang;
	//测量类（实验仪器，数据，动画，状态）
	class CeLiang : MonoBehaviour,IWxlStateBase
	{
	    public void Init()
	    {

	    }

	    public void OnEnter()
	    {
	        // Model 1 is shown before the outer OnEnter opens the panels. OnExit restores model 0
	        // before resetting the data.
	        WxlManagerCtrl.ModelManager.ChangeModel(1);
            ar_wulishiyan_jinshupengzhangxishu.Instance.OnEnter();
	    }

	    public void OnExit()
	    {
	        WxlManagerCtrl.ModelManager.ChangeModel(0);
            
            ar_wulishiyan_jinshupengzhangxishu.Instance.OnExit();
		    
	    }

	   

	}

    //模型类
    public GameObject MetelBar;//被加热的细金属杆模型
    public Transform Mechine;//金属杆模型
    public GameObject Shenchang;

    /// <summary>
    /// Bar growth per step: one step per StartExperimemt call, or one per frame while Z is held.
    /// </summary>
    public float delatZ = 0.001f;//加热细金属片的快慢
    /// <summary>
    /// Starts at 0, so the caculate call in Start gives bar scale z = 1 and angle 0.
    /// </summary>
    float delatZeng;//细金属杆长度变化量
    float ratio = 8f; //细杆旋转角度公式系数 
    float hengdaopinfang;//公式伸长量，去除里面的平方、
    float heng;//中间数据
    float Q;//细杆角度
	void Start () {
		WxlDebug.Debu.Log("动画开始");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);
        
        // The state is registered before the buttons are wired, so a "btn_3" press always finds
        // "CeLiang".
        celiang = WxlUtil.ManagerIntance<CeLiang>(null);
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
		WxlManagerCtrl.CameraManager.SetCanDo (true);
        Init();
        caculate();
        IniData();
    }
	
	

	void OnDestroy(){
		WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    /// <summary>
    /// Every press first calls BaseState, then plays "B(n)" and chains "Main (n)" when it ends.
    /// Only btn_3 enters a state; the other buttons pass null, and unknown names do nothing
    /// further.
    /// </summary>
    public void BtnDo(GameObject obj)
    {
        WxlManagerCtrl.ManagerCtrl.BaseState();

        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("B(1)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (1)", null);
                });
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("B(2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (2)", null);
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("B(3)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (3)", null);
                });
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("点击“开始测试”，将读出的温度填写到表格中，再验证数据。");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("B(4)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (4)", null);
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
                
          }
    }

    void Init()
    {
    }

    public void Ondetroy()
    {
        
    }
	
    /// <summary>
    /// IniData hides the three panels opened just above. The final call reopens only FuncFrame, so
    /// FuncFrame ends visible while ShowData and Fangdajing end hidden. Resetting StartInt restarts
    /// the sequence at the first field.
    /// </summary>
    public void OnEnter()
    {
        OpenOrCloseFuncFrame(true);
        OpenOrCloseShowData(true);
        OpenOrCloseFangdajing(true);
        StartInt = 0;
        StartInt2 = 0;
        IniData();
        OpenOrCloseFuncFrame(true);
    }
    public void OnExit()
    {
        IniData();
    }

    void caculate() {
        MetelBar.transform.localScale = new Vector3(1,1,1+ delatZeng);
        // This converts the arctangent from radians to degrees. Example: delatZeng 0.01 with ratio
        // 8 gives atan(0.08) ≈ 0.0798 rad, about 4.57°.
        Q = Mathf.Atan(delatZeng * ratio)*180/3.1415926f;
        // Example: delatZeng 0 gives sqrt(0.01625) ≈ 0.1275, so Shenchang x ≈ 1.02. With 0.01 the
        // sum is 0.01635, its root ≈ 0.1279, and x ≈ 1.023.
        hengdaopinfang = 0.01625f+delatZeng*delatZeng;
        heng = Mathf.Sqrt(hengdaopinfang);        
        Mechine.localEulerAngles = new Vector3(Q,0,0);
        Shenchang.transform.localScale = new Vector3(heng*8f, 1, 1);        
    }

    public Color OverClolor;//模型颜色改变值
    public Color StartClolor;//模型颜色改变值
        void Update()
        {
            // The step is applied once per frame, so growth while Z is held depends on frame rate.
            if(Input.GetKey(KeyCode.Z))//金属片伸长测试专用按键
            {
                delatZeng = delatZeng + delatZ;
                caculate();
            }

            // While the WenDuShow tween changes wenduNum, this redraws it every frame with one
            // decimal. A value of exactly 0 is never drawn.
            if (wenduNum != 0)
            {
                wendu.text = wenduNum.ToString("f1")+"°";
            }
        }



    





	public MeshRenderer hot;
    public GameObject guang1;
    public GameObject guang2;

    /// <summary>
    /// Chain: guang1 scales z from 0 to 1 in 1 s, then DomoveLight2 scales guang2 in 1 s, then
    /// DoOverAni runs. The 2 s colour fade runs alongside and lasts as long as both beams together.
    /// </summary>
    void DomMoveStart()
    {
        delatZeng = delatZeng + delatZ;
        caculate();

        hot.material.color = StartClolor;
        guang1.transform.localScale = new Vector3(1,1,0);
        guang2.transform.localScale = new Vector3(1, 1, 0);
        guang2.SetActive(false);
        guang1.SetActive(true);
        guang1.transform.DOScale(new Vector3(1,1,1f), 1).OnComplete(DomoveLight2);
        hot.material.DOColor(OverClolor, 2);
    }
    void DomoveLight2() {
        guang2.SetActive(true);
        guang2.transform.DOScale(new Vector3(1, 1, 1f), 1).OnComplete(DoOverAni);
        WenDuShow();
    }


    /// <summary>
    /// Steps 0–3 slide rules1 and later steps slide rules2. allRulePos is indexed by StartInt, so
    /// it needs an entry for every step StartInt reaches (0–8).
    /// </summary>
    void DoOverAni() {
        guang1.SetActive(false);
        guang2.SetActive(false);
        WindowShow.SetActive(true);

        if (StartInt < 4)
        {
            rules1.SetActive(true);
            rules2.SetActive(false);
            DoAnimation(rules1,allRulePos[StartInt]);
        }
        else {
            rules1.SetActive(false);
            rules2.SetActive(true);
            DoAnimation(rules2, allRulePos[StartInt]);
        }
        
        // This is the only place in the run chain that enables the start button again.
        startCeShi.enabled = true;
    }
    /// <summary>
    /// The 5-second move is created first, and then both rules are set to local x −9.6. FrameOn
    /// shows the data panel and popup when the move completes.
    /// </summary>
    void DoAnimation(GameObject obj,Transform pos) {
        obj.transform.DOMove(pos.position, 5).OnComplete(FrameOn);

        rules1.transform.localPosition = new Vector3(-9.6f,0,0);
        rules2.transform.localPosition = new Vector3(-9.6f, 0, 0);

    }


    public Text[] allText;
    void WenDuShow() {
        // At StartInt 0 the target is always 29.6, but StartInt2 still advances, so later steps
        // read allWenDuNums by run count, not by StartInt.
        StartInt2 = StartInt2 % 9;
        StartInt2++;
        float DomoveNum;
        if (StartInt == 0)
        {
            DomoveNum = 29.6f;
        }
        else {
            // StartInt2 is taken mod 9 and then incremented, so it lies in 1..9 and the ninth
            // reading shows allWenDuNums[8].
            DomoveNum = allWenDuNums[StartInt2 - 1];
        }
        // Counts wenduNum from its current value to the target over 1 s.
        DOTween.To(() => wenduNum, (x) => wenduNum = x, DomoveNum, 1);
        Debug.Log("StartInt="+ StartInt);

        // Writes the value as it is before the tween moves it, with no fixed decimals. Update
        // replaces it on later frames.
        wendu.text = wenduNum.ToString()+ "°";
    }

    void FrameOn() {
        OpenOrCloseShowData(true);
        WindowShow.SetActive(true);
    }

    public TextMesh wendu;
    public float wenduNum;

    public Button[] allBtn;
    //界面切换
    public GameObject FuncFrame;

    public GameObject ShowData;

    public GameObject Fangdajing;


    public Button[] allbtn;

    public void OpenOrCloseFuncFrame(bool ir) {
        FuncFrame.SetActive(ir);
    }
    public void OpenOrCloseShowData(bool ir)
    {
        ShowData.SetActive(ir);

        // The button label is kept in step with the panel state. CloseOrOpenData toggles the same
        // pair using activeInHierarchy.
        if (ir)
        {
            ShowDataText.text = "关闭数据";
        }
        else
        {
            ShowDataText.text = "打开数据";
        }
    }
    public void OpenOrCloseFangdajing(bool ir)
    {
        Fangdajing.SetActive(ir);
    }
    public void CloseOrOpenData()
    {
        if (ShowData.gameObject.activeInHierarchy)
        {
            ShowData.SetActive(false);
            ShowDataText.text = "打开数据";
        }
        else
        {
            ShowData.SetActive(true);
            ShowDataText.text = "关闭数据";
        }        
    }


    public InputField[] allFields;
    public Text[] allWenDu;
    public inputClass[] allClass;
    void IniData()
    {
        // The nine readings that TextAnimation and WenDuShow index, in step order.
        allWenDuNums = new float[] {29.6f,30.9f,42.3f,46.5f,52.3f,56,60.3f,66.6f,70.3f };
        allClass = new inputClass[allFields.Length];
        for (int i = 0; i <allFields.Length; i++)
        {
            // IniData runs from Start, OnEnter and OnExit; each call gives every field a fresh
            // inputClass in place of the old one.
            allClass[i] = DraUtil.AddComponent<inputClass>(allFields[i].gameObject);
        }
        for (int i = 0; i < allWenDu.Length; i++)
        {
            allWenDu[i].text = string.Empty;
        }      
        OpenOrCloseFuncFrame(false);
        OpenOrCloseShowData(false);
        OpenOrCloseFangdajing(false);
        WindowShow.SetActive(false);

        IniInputClassData();
        // Every reset enables the start button, even if a run chain has not yet reached DoOverAni.
        startCeShi.enabled=true;

    }

    public float[] MaxArray;
    public float[] MinArray;
    /// <summary>
    /// A field without a matching MaxArray or MinArray entry keeps the new component's default
    /// bounds of 0. No number is both &gt; 0 and &lt; 0, so such a field can never pass.
    /// </summary>
    void IniInputClassData() {
        for (int i = 0; i < allClass.Length; i++)
        {
            if (MaxArray.Length > i)
            {
                allClass[i].RightDatMax = MaxArray[i];
            }
            if (MinArray.Length > i)
            {
                allClass[i].RightDatMin = MinArray[i];
            }
        }        
    }
    /// <summary>
    /// StartInt is the step being measured (0–8). StartInt2 counts light runs for WenDuShow.
    /// </summary>
    int StartInt;
    int StartInt2;
    public Text ShowDataText;
    public GameObject WindowShow;//弹窗
    public GameObject rules1;
    public GameObject rules2;
    public Transform[] allRulePos;
    /// <summary>
    /// The reading for the current step is written into its table cell at once, before the light
    /// and rule animations finish.
    /// </summary>
    public void StartExperimemt() {
        DomMoveStart();
        TextAnimation();
        startCeShi.enabled = false;
    }


    void TextAnimation() {
        // Indexes both arrays by StartInt, so allWenDu needs at least nine entries.
        allWenDu[StartInt].text = allWenDuNums[StartInt].ToString();

    }
    public Button startCeShi;
    public class inputClass : MonoBehaviour {
        public InputField result;
        float resultNum;
        public Image errorMark;
        public Image rightMark;

        /// <summary>
        /// This runs when the component is added to its field. It expects child 2 to be the error
        /// mark and child 3 the right mark.
        /// </summary>
        void Awake()
        {
            errorMark = transform.GetChild(2).GetComponent<Image>();
            rightMark = transform.GetChild(3).GetComponent<Image>();
            result = GetComponent<InputField>();
            IniData();
        }
        public float rightDataMax;
        public float rightDataMin;
        public float RightDatMin
        {
            get
            {
                return rightDataMin;
            }

            set
            {
                rightDataMin = value;
            }
        }

        public float RightDatMax
        {
            get
            {
                return rightDataMax;
            }

            set
            {
                rightDataMax = value;
            }
        }

        public void IniData()
        {
            errorMark.gameObject.SetActive(false);
            rightMark.gameObject.SetActive(false);
            IniAni();

        }
        void IniAni() {
            errorMark.transform.localScale = new Vector3(1, 1, 1);
            rightMark.transform.localScale = new Vector3(1, 1, 1);
        }

        /// <summary>
        /// Bounds are exclusive. With min 29 and max 31, 30 passes while 29 and 31 fail. Text that
        /// does not parse, including an empty field, throws; the catch shows the error mark.
        /// </summary>
        public bool CheckData()
        {
            try
            {
                resultNum =Convert.ToSingle(result.text);
            }
            catch (Exception)
            {
                Debug.Log("数据错误");
                errorMark.gameObject.SetActive(true);
                rightMark.gameObject.SetActive(false);
                // The mark grows to 1.5 over 0.5 s, then IniAni sets the scale back to 1 and
                // leaves the mark visible.
                errorMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f),0.5f).OnComplete(IniAni);
                return false;
            }

            // A parsed value of exactly 0 returns false and shows neither mark.
            if (resultNum != 0)
            {
                print("sdasbdjabsid="+ resultNum);
                if (resultNum > rightDataMin && resultNum < rightDataMax)
                {
                    Debug.Log("数据合法");
                    errorMark.gameObject.SetActive(false);
                    rightMark.gameObject.SetActive(true);
                    rightMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(IniAni);

                    return true;
                }
                else
                {
                    Debug.Log("数据错误"+resultNum+"-"+ rightDataMin +"-"+ rightDataMax);
                    errorMark.gameObject.SetActive(true);
                    rightMark.gameObject.SetActive(false);
                    errorMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(IniAni);
                    return false;
                }
            }
            else { return false; }
            
        }
    }
    public void CheckOne()
    {
        // CheckData runs twice per click; only the second call's result decides whether StartInt
        // advances. A text that fails to parse is marked wrong, so StartInt stays put.
        allClass[StartInt].CheckData();
        if (allClass[StartInt].CheckData()) {
            StartInt++;
        }
        // After nine accepted steps StartInt wraps to 0. allClass must hold as many fields as
        // StartInt reaches.
        StartInt = StartInt % 9;
    }

    
    /// <summary>
    /// Until IniData runs, all nine entries are zero; Start calls IniData after caculate.
    /// </summary>
    float[] allWenDuNums = new float[9];
}
