/*
 * Runs a timed falling-ball measurement: the player drags a steel ball onto a tube, the ball
 * tweens down past two sensor objects, and each sensor reports a random time to the controller.
 * The controller stores the times of three drops, averages them and multiplies the mean by a fixed
 * coefficient. It shows the mean, the product and that product's distance from a reference value
 * in a window, then checks a typed answer against the product. A state object registered under
 * "CeLiang" links the state manager to the controller's OnEnter and OnExit, which reset the
 * counter and the window. Balls and sensors find the controller on the object named "GameLoop" and
 * read its shared drop counter.
 */
using DG.Tweening;
using HighlightingSystem;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MouseMoveObj = WxlHelper.MouseMoveObj;
using static WxlManagerCtrl;

public class ar_wulishiyan_yetilianzhixishu : MonoBehaviour
{
    public GameObject xiaogangqiu;

    private static ar_wulishiyan_yetilianzhixishu m_Instance = null;
    /// <summary>
    /// Finds the component on "GameLoop" on first access and caches it for later reads.
    /// </summary>
    public static ar_wulishiyan_yetilianzhixishu Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_yetilianzhixishu>();
                if (m_Instance == null)
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
            }
            return m_Instance;
        }
    }



    GameObject mainBtnParent; //按钮 按钮父体

    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    CeLiang celiang;

    public GameObject[] shanObj;

    public GameObject[] xiaoGangQiu;

    private float StartTime;

    private float OverTime;




    public TextMesh TimeText;

    public GameObject JiSuanChuangKou;

    public Text[] allText;

    public GameObject[] gongShiAni;

    public int indexJiShu = 0;

    float t1 = 0;
    float t2 = 0;
    float t3 = 0;
    float tavarage = 0;

    float cenian = 0;
    float wucha = 0;

    float zongXiShu = 0.01665f;

    private float biaoZhuNianDu = 0.6f;



    /// <summary>
    /// Registers the measuring state under "CeLiang", so that the "btn_3" case in BtnDo can enter
    /// it by that name, and routes clicks on the main button parent to BtnDo.
    /// </summary>
    private void Base()
    {
        WxlDebug.Debu.Log("动画开始");
        //获取按钮的父物体
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        

        CameraManager.SetGuiWei(34.0f, 45.0f, 42.0f);

        //实例化
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        //添加状态
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        //添加按钮事件
        DraButtonManager.AddButtonParent(mainBtnParent, obj => {
            BtnDo(obj);
        });

        CameraManager.SetCanDo(true);

        Init();
    }


    /// <summary>
    /// Base must run first because it finds and wires the UI. wodeIni then attaches the sensor and
    /// ball components, and ChuangKouIni clears the result window.
    /// </summary>
    private void Start()
    {
        Base();

        wodeIni();

        ChuangKouIni();
    }


    public GameObject gongnengList;
    public ParticleSystem qipao;
    /// <summary>
    /// Adding the component runs its Awake at once, so the role is set afterwards. The first flash
    /// object reports start times and the second reports stop times.
    /// </summary>
    private void wodeIni()
    {
        shanObj[0].gameObject.AddComponent<XingHaoJieShouQi>().ChangeJieChuQi(XingHaoJieShouQi.JieChuQi.fasheqi);
        shanObj[1].gameObject.AddComponent<XingHaoJieShouQi>().ChangeJieChuQi(XingHaoJieShouQi.JieChuQi.jieshouqi);

        TimeText.text = string.Empty;

        for (int i = 0; i < xiaoGangQiu.Length; i++)
        {
            xiaoGangQiu[i].gameObject.AddComponent<XiaoGangQiu>();
        }
        gongnengList.SetActive(false);
    }


    /// <summary>
    /// Prepares a new set of three drops after the first time is written. It keeps allText[0],
    /// which has just received t1, and clears every later text and value.
    /// </summary>
    private void DiErCiJiIni()
    {
        for (int i = 0; i < gongShiAni.Length; i++)
        {
            gongShiAni[i].SetActive(false);
        }
        for (int i = 1; i < allText.Length; i++)
        {
            allText[i].text = string.Empty;
        }
        input.text = string.Empty;
        t2 = 0;
        t3 = 0;
        tavarage = 0;
        cenian = 0;
        wucha = 0;
    }

    /// <summary>
    /// Clears every result text, including the first time, hides the window and zeroes all the
    /// times and derived values.
    /// </summary>
    private void ChuangKouIni()
    {
        input.text = string.Empty;
        JiSuanChuangKou.SetActive(false);
        jisuantext.text = "关闭数据";
        for (int i = 0; i < gongShiAni.Length; i++)
        {
            gongShiAni[i].SetActive(false);
        }
        for (int i = 0; i < allText.Length; i++)
        {
            allText[i].text = string.Empty;
        }
        t1 = 0;
        t2 = 0;
        t3 = 0;
        tavarage = 0;

        cenian = 0;
        wucha = 0;
    }
    /// <summary>
    /// A start call only stores and shows the time. Each stop call advances the counter modulo 4:
    /// 1, 2 and 3 store t1, t2 and t3, and 0, reached on the fourth stop, records nothing. The
    /// fifth stop returns the counter to 1 and starts a new set.
    /// </summary>
    public void JiLuShiJian(bool isStart, float Totime)
    {

        if (isStart)
        {
            StartTime = Totime;
            TimeText.text = "时间是" + StartTime.ToString("0.00") + "s";
        }
        else
        {
            OverTime = Totime;

            TimeText.text = "时间是" + OverTime.ToString("0.00") + "s";

            // This cancels any pending window, result or check coroutine before the window
            // coroutine is started again.
            StopAllCoroutines();

            indexJiShu++;
            indexJiShu %= 4;


            if (indexJiShu == 1)
            {
                t1 = OverTime - StartTime;
                allText[0].text = t1.ToString("f2");

                DiErCiJiIni();
            }
            else if (indexJiShu == 2)
            {
                t2 = OverTime - StartTime;

                allText[1].text = t2.ToString("f2");
            }
            else if (indexJiShu == 3)
            {
                t3 = OverTime - StartTime;

                allText[2].text = t3.ToString("f2");

                caculate();
            }

            StartCoroutine(occurWindows());
        }
    }


    /// <summary>
    /// Multiplies by 0.3333 rather than dividing by three. For example, t1=t2=t3=40 gives a sum of
    /// 120 and a mean of 39.996. That mean times 0.01665 gives about 0.6659, and the distance from
    /// 0.6 is about 0.0659, shown as "0.67" and "0.07".
    /// </summary>
    void caculate()
    {
        tavarage = (t1 + t2 + t3) * 0.3333f;

        cenian = tavarage * zongXiShu;
        wucha = cenian - biaoZhuNianDu;
        if (wucha < 0)
            wucha = -wucha;
        allText[3].text = tavarage.ToString("f2");
        
        StartCoroutine(JiuSuan());
    }
    /// <summary>
    /// Shows the first formula object and fills in the product and the error after a 0.2 s delay.
    /// </summary>
    IEnumerator JiuSuan()
    {
        gongShiAni[0].SetActive(true);

        yield return new WaitForSeconds(0.2f);



        allText[4].text = cenian.ToString("0.00");
        allText[5].text = wucha.ToString("0.00");

        yield return new WaitForSeconds(0.2f);
    }
    /// <summary>
    /// Opens the result window after every stop reading, whichever count it produced.
    /// </summary>
    IEnumerator occurWindows()
    {
        TipManager.ShowTip("重复3次，计算出小球的平均时间，得到实验结果");

        yield return new WaitForSeconds(0.5f);



        JiSuanChuangKou.SetActive(true);
        jisuantext.text = "关闭数据";
        
    }

    /// <summary>
    /// Toggles the window. The label always names the action that a later click would perform.
    /// </summary>
    public void CloseJiSuanChuangKou()
    {
        if (JiSuanChuangKou.activeInHierarchy)
        {
            jisuantext.text = "打开数据";
            JiSuanChuangKou.SetActive(false);
        }
        else
        {
            jisuantext.text = "关闭数据";
            JiSuanChuangKou.SetActive(true);
        }
    }


    /// <summary>
    /// Returns every ball to its base position and makes it draggable again, then clears the
    /// results and restarts the drop count at zero.
    /// </summary>
    public void Reset()
    {
        for(int i = 0; i<xiaoGangQiu.Length; i++)
        {
            xiaoGangQiu[i].gameObject.GetComponent<XiaoGangQiu>().iniBall();
        }

        ChuangKouIni();
        JiSuanChuangKou.SetActive(false);
        jisuantext.text = "关闭数据";
        indexJiShu = 0;
    }

    public void OpenJiSuanChuangKou()
    {
        JiSuanChuangKou.SetActive(true);
        jisuantext.text = "关闭数据";
    }







    /// <summary>
    /// State object whose enter and exit switch the model index and then forward to the
    /// controller's OnEnter and OnExit.
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {

        }
        public void OnEnter()
        {
            ModelManager.ChangeModel(1);
            ar_wulishiyan_yetilianzhixishu.Instance.OnEnter();
        }
        public void OnExit()
        {
            ModelManager.ChangeModel(0);
            ar_wulishiyan_yetilianzhixishu.Instance.OnExit();
        }
    }

    /// <summary>
    /// Sensor on a flash object. When a moving ball enters it, it reports a random time to the
    /// controller and briefly shows a flash child.
    /// </summary>
    class XingHaoJieShouQi : MonoBehaviour
    {
        GameObject shanshan;

        bool indexTrigger = false;


        public enum JieChuQi
        {
            fasheqi = 1,
            jieshouqi =2
        }

        JieChuQi myJieChuQi = JieChuQi.fasheqi;

        float time = 0;

        ar_wulishiyan_yetilianzhixishu myWuli;

        private void Awake()
        {
            // The flash object is the first child, three levels down. Its parent is the part that
            // is shown and hidden.
            shanshan = transform.GetChild(0).GetChild(0).GetChild(0).gameObject ;
            myWuli = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_yetilianzhixishu>();
        }

        public void ChangeJieChuQi(JieChuQi jie)
        {
            myJieChuQi = jie;
        }

        /// <summary>
        /// Random.Range with int bounds excludes the upper one, so starts fall between 10.00 and
        /// 10.99 s and stops between 50.00 and 50.99 s. Each recorded difference therefore lies
        /// between 39.01 and 40.99 s.
        /// </summary>
        void ChanShengSuiJiTime()
        {
            if(myJieChuQi == JieChuQi.fasheqi)
            {
                time = UnityEngine.Random.Range(1000, 1100) * 0.01f;

                myWuli.JiLuShiJian(true,time);
            }
            else if (myJieChuQi == JieChuQi.jieshouqi)
            {
                time = UnityEngine.Random.Range(5000, 5100) * 0.01f;

                myWuli.JiLuShiJian(false,time);
            }
            else
            {

            }
        }

        void Start()
        {
            shanshan.transform.parent.gameObject.SetActive(false);
        }

        /// <summary>
        /// The move to its own current position only acts as a 0.5 s timer that hides the flash on
        /// completion. Without a MeshRenderer no timer starts, and the flash stays shown until the
        /// component is disabled.
        /// </summary>
        void ShanAni()
        {
            ChanShengSuiJiTime();
            shanshan.transform.parent.gameObject.SetActive(true);

            if (shanshan.GetComponent<MeshRenderer>())
            {
                shanshan.transform.DOMove(shanshan.transform.position, 0.5f).OnComplete(() => { fadeBack(); });
            }
        }

        void fadeBack()
        {
            shanshan.transform.parent.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reacts only to a collider named "gangqiu" whose ball is in the falling phase, so a ball
        /// being dragged past the sensors reports nothing.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            if (other.name == "gangqiu"&& other.GetComponent<XiaoGangQiu>().isMoving)
                ShanAni();
        }

        private void OnDisable()
        {
            fadeBack();
        }
    }

    /// <summary>
    /// Draggable ball. Touching the "dropobj" trigger arms it, and releasing the mouse then tweens
    /// it to the top of the tube and down to a bottom marker.
    /// </summary>
    class XiaoGangQiu : MonoBehaviour
    {
        string name;

        bool isMove;
        float moveSpeed;

        GameObject nieZi;

        GameObject basePosition;

        BoxCollider baseBox;

        Transform dropDownStartPos;
        public Transform dropDownOverPos;
        public Transform dropDownOverPos2;
        public Transform dropDownOverPos3;

        bool isCanMove = false;

        public bool isMoving = false;

        public ParticleSystem qipao;


        public ar_wulishiyan_yetilianzhixishu myCtr;

        public GameObject haha;
        public GameObject wawa;

        void Awake()
        {
            // Records the spawn position so that iniBall and ToBack can return the ball there.
            basePosition = WxlHelper.BasePosition(this.gameObject);

            name = gameObject.name;

            baseBox = GetComponent<BoxCollider>();
            nieZi = transform.GetChild(0).gameObject;

            if (nieZi)
            {
                nieZi.SetActive(false);
            }

            dropDownStartPos = GameObject.Find("dropDownStartPos").GetComponent<Transform>();
            dropDownOverPos = GameObject.Find("dropDownOverPos").GetComponent<Transform>();
            dropDownOverPos2 = GameObject.Find("dropDownOverPos2").GetComponent<Transform>();
            dropDownOverPos3 = GameObject.Find("dropDownOverPos3").GetComponent<Transform>();

            myCtr = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_yetilianzhixishu>();

            haha = GameObject.Find("haha");
            wawa = GameObject.Find("haha");
        }

        public void iniBall()
        {
            gameObject.transform.position = basePosition.transform.position;
            GetComponent<MouseMoveObj>().SetIsCanDo(true);
            isCanMove = false;
            isMoving = false;
        }

        private void OnEnable()
        {
            if (baseBox != null)
            {
                WxlHelper.AddMouseMove(baseBox.gameObject);
            }
        }
        /// <summary>
        /// While the ball is held, camera control is off and the first child is shown. Release
        /// restores both, and it starts the drop only if the ball has been armed.
        /// </summary>
        void Start()
        {
            WxlHelper.EventTriggerListener.Get(this.gameObject).onDown = (GameObject m) =>
            {
                CameraManager.SetCanDo(false);

                Debug.Log(name);
                if (nieZi)
                {
                    nieZi.SetActive(true);
                }
            };

            WxlHelper.EventTriggerListener.Get(this.gameObject).onUp = (GameObject m) =>
            {
                CameraManager.SetCanDo(true);

                Debug.Log(name);
                if (nieZi)
                {
                    nieZi.SetActive(false);
                }

                if (isCanMove)
                {
                    objMove();
                }
            };
        }

        /// <summary>
        /// Dragging is disabled for the whole fall and is only enabled again by moveOver.
        /// </summary>
        void objMove()
        {
            if (nieZi)
            {
                nieZi.SetActive(false);
            }

            GetComponent<MouseMoveObj>().SetIsCanDo(false);
            gameObject.transform.DOMove(dropDownStartPos.position, 1.0f).OnComplete(() => { moveToBottom(); });
        }

        void moveToBottom()
        {
            // indexJiShu still holds the count of falls already recorded, so the first, second and
            // third drops end at three different bottom markers. When the count is 3, the drop
            // ends at the first marker again.
            if(myCtr.indexJiShu == 0 || myCtr.indexJiShu == 3)
            {
                gameObject.transform.DOMove(dropDownOverPos.transform.position, 2.0f).OnComplete(() => { moveOver(); });
            }
            else if(myCtr.indexJiShu == 1)
            {
                gameObject.transform.DOMove(dropDownOverPos2.transform.position, 2.0f).OnComplete(() => { moveOver(); });
            }
            else if (myCtr.indexJiShu == 2)
            {
                gameObject.transform.DOMove(dropDownOverPos3.transform.position, 2.0f).OnComplete(() => { moveOver(); });
            }
            
            // This is set as soon as the downward tween starts. Sensors ignore the ball during the
            // 1 s move to the start point but catch it on the way down.
            isMoving = true;
        }

        public void ToBack()
        {
            gameObject.transform.position = basePosition.transform.position;
        }

        /// <summary>
        /// Ends a fall by making the ball draggable again and clearing both flags. OnDisable also
        /// calls this, so disabling mid-fall leaves the ball unarmed.
        /// </summary>
        void moveOver()
        {
            GetComponent<MouseMoveObj>().SetIsCanDo(true);
            isCanMove = false;
            isMoving = false;
        }

        /// <summary>
        /// Nothing clears the flag when the ball leaves the trigger. Once armed, the ball drops on
        /// any release until moveOver runs.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            if(other.name == "dropobj")
            {
                isCanMove = true;
            }
        }

        private void OnDisable()
        {
            moveOver();
        }
    }


    /// <summary>
    /// 模型相关交互
    /// </summary>
    public void BtnDo(GameObject obj)
    {
        // ManagerCtrl.BaseState runs before every button's own action. Each button plays one sound
        // and starts a second from the first's completion callback.
        ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("B(1)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (1)");
                });
                WxlClassStateManager.Instance.ChangeState();
                TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");

                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("B(2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (2)");
                });
                WxlClassStateManager.Instance.ChangeState();
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("B(3)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (3)");
                });
                // Only this button enters the measuring state by name. The other buttons call
                // ChangeState with no argument.
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                TipManager.ShowTip("拖动托盘里的小钢球到测量圆筒上，使其掉入圆筒中");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("B(4)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (4)");
                });
                WxlClassStateManager.Instance.ChangeState();
                break;
            default:
                break;
        }
    }

    private void Init()
    {

    }
    public void Ondetroy()
    {

    }

    private void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    /// <summary>
    /// The drop counter, the window and the values are cleared on every entry into the measuring
    /// state.
    /// </summary>
    public void OnEnter()
    {
        ChuangKouIni();
        indexJiShu = 0;
        gongnengList.SetActive(true);
    }

    /// <summary>
    /// The function list is shown only while the measuring state is active, and the window is
    /// cleared on the way out.
    /// </summary>
    public void OnExit()
    {
        gongnengList.SetActive(false);
        ChuangKouIni();
    }

    public InputField input;

    public GameObject CheckObj;
    public Text CheckData;

    /// <summary>
    /// The answer is accepted only when it parses and lies strictly within 5 % of the product. For
    /// a product of 0.6659, that means between about 0.6326 and 0.6992. Before any third drop the
    /// product is 0, so no input is accepted.
    /// </summary>
    public void Check()
    {
        float xindegaocheng;
        bool isNumber = float.TryParse(input.text, out xindegaocheng);

        if(isNumber && xindegaocheng < cenian * 1.05f && xindegaocheng > cenian * 0.95f)
        {
            CheckData.text = "输入正确";
        }
        else
        {
            CheckData.text = "输入错误";
        }

        

        StartCoroutine(Toresult());
    }

    /// <summary>
    /// Shows the verdict object for 0.5 s and then hides it.
    /// </summary>
    IEnumerator Toresult()
    {
        CheckObj.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        CheckObj.SetActive(false);
    }

    public Text jisuantext;
}
