/*
 * Drives a step-by-step panel that shows one instruction adding two user-entered numbers as 16-bit
 * binary. Awake binds Text, Button and Image references by child name, Start resets the panel and
 * registers button listeners, and Update converts both inputs each frame into binary halves held
 * in fields. Buttons only start Animator states; the public methods set cell texts and colors, and
 * the init methods enable just the next step's button, giving the order confirm, fetch
 * instruction, decode, fetch data twice, add. Every init method leaves the reset button enabled.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class theOperationOfOneInstruction : MonoBehaviour
{
    Text daima1;
    Text daima2;
    Text shuju1;
    Text shuju2;
    Text shuju3;
    Text shuju4;
    Text shujucunchuqi1;
    Text shujucunchuqi2;
    Text dizhicunchuqi1;
    Text dizhicunchuqi2;
    Text pc1;
    Text pc2;
    Text ir1;
    Text ir2;
    Text ir3;
    Text gr1;
    Text gr2;
    Text grxia1;
    Text grxia2;
    
    //得到指令译码的资源
    public Text shuzi1;
    public Text shuzi2;
    public Text shuzi3;
    public Text shuzi4;
    public GameObject colorword;

    //得到button
    Button mbutton_confirm;
    Button mbutton_quzl;
    Button mbutton_zhilym;
    Button mbutton_qusj;
    Button mbutton_jiafjs;
    Button mbutton_reset;

    public InputField input1;
    public InputField input2;

    Text inputone;
    Text inputtwo;

    /// <summary>
    /// Both inputs as zero-padded 16-character binary, refreshed each frame by getInputFiled. The
    /// four half fields below hold the first and last eight characters of each.
    /// </summary>
    string numone;
    string numtwo;

    //声明指令传送的动画
    Image anishujucunchuqi;
    Image anidizhicunchuqi;

    /// <summary>
    /// Set by the confirm button and cleared by the back button and Retset. While it is true, an
    /// out-of-range input shows the error object.
    /// </summary>
    bool isSure;

    /// <summary>
    /// Alternates between 0 and 1 across fetch-data clicks to pick which of the two fetch clips
    /// plays.
    /// </summary>
    int qushujuCounter;

    string onehalffirst;
    string onehalflast;
    string twohalffirst;
    string twohalflast;

    public Button fanhui;

    public GameObject cuowu;
    //声明animation组件
    Animator myAnimator;
    public Text myone;
    public Text mytwo;

    //获得设置ir结果的坐标
    Text shurushuzi1;
    Text shurushuzi2;
    public GameObject irtex111;

    //获得GR的位置
    public Text newshuju1;
    public Text newshuju2;
    public Text newshuju3;
    public Text newshuju4;
    public Text newgr;
    public Text newgrxia;

    //设置最后GR的位置
    public Text GR1;
    public Text GR2;

    /// <summary>
    /// Gates the second fetch clip. setCanGetTwiceTrue sets it and Retset clears it.
    /// </summary>
    bool CanGetTwice;

    //获得两个输入框
    public InputField inputfield1;
    public InputField inputfield2;
    public Text inputfield3;


    //最终展示加法是的放大镜
    public GameObject finalAniObj;
    /// <summary>
    /// Seconds that StartWaitFinalAni waits before hiding finalAniObj.
    /// </summary>
    public float WaitAniTime = 3f;
    void Awake()
    {
        getCompoment();
        myAnimator = GetComponent<Animator>();

        // Takes the Text on shurushuzi1 or any of its descendants, so the label may sit on a
        // nested object.
        shurushuzi1 = TransformHelper.FindChild(this.transform, "shurushuzi1").GetComponentInChildren<Text>();
        shurushuzi2 = TransformHelper.FindChild(this.transform, "shurushuzi2").GetComponentInChildren<Text>();


    }

    void Start()
    {
        isSure = false;
        initialize();
        buttonBack();

        buttonSure();
        buttonQuzhiling();
        buttonZhilingyima();
        buttonQushuju();
        buttonjiafajisuan();
    }

    // Update is called once per frame
    void Update()
    {
        getInputFiled();

    }



    void getCompoment()
    {
        daima1 = TransformHelper.FindText(this.transform, "daima1");
        daima2 = TransformHelper.FindText(this.transform, "daima2");
        // The four data fields bind to objects shuju3 through shuju6, so each field number and its
        // object number differ by two.
        shuju1 = TransformHelper.FindText(this.transform, "shuju3");
        shuju2 = TransformHelper.FindText(this.transform, "shuju4");
        shuju3 = TransformHelper.FindText(this.transform, "shuju5");
        shuju4 = TransformHelper.FindText(this.transform, "shuju6");
        shujucunchuqi1 = TransformHelper.FindText(this.transform, "shujucunchuqi1");
        shujucunchuqi2 = TransformHelper.FindText(this.transform, "shujucunchuqi2");
        dizhicunchuqi1 = TransformHelper.FindText(this.transform, "dizhicunchuqi1");
        dizhicunchuqi2 = TransformHelper.FindText(this.transform, "dizhicunchuqi2");
        //引用WR图
        pc1 = TransformHelper.FindText(this.transform, "pc1");
        pc2 = TransformHelper.FindText(this.transform, "pc2");
        //ir
        ir1 = TransformHelper.FindText(this.transform, "ir1");
        ir2 = TransformHelper.FindText(this.transform, "ir2");
        ir3 = TransformHelper.FindText(this.transform, "ir3");
        //gr
        gr1 = TransformHelper.FindText(this.transform, "gr1");
        gr2 = TransformHelper.FindText(this.transform, "gr2");
        grxia1 = TransformHelper.FindText(this.transform, "grxia1");
        grxia2 = TransformHelper.FindText(this.transform, "grxia2");
        //得到button
        mbutton_quzl = TransformHelper.FindButton(this.transform, "Buttonqu");
        mbutton_zhilym = TransformHelper.FindButton(this.transform, "Buttonyi");
        mbutton_qusj = TransformHelper.FindButton(this.transform, "Buttonshu");
        mbutton_jiafjs = TransformHelper.FindButton(this.transform, "Buttonjia");
        mbutton_reset = TransformHelper.FindButton(this.transform, "Buttonchong");

        mbutton_confirm = TransformHelper.FindButton(this.transform, "Buttonsure");

        // These are the same object names inputFieldCtr checks, so the range check and the binary
        // conversion read the same text.
        inputone = TransformHelper.FindText(this.transform, "inputField1");
        inputtwo = TransformHelper.FindText(this.transform, "inputField2");

        //得到传送的图片
        anishujucunchuqi = TransformHelper.FindImage(this.transform, "anishujucunchuqi");
        anidizhicunchuqi = TransformHelper.FindImage(this.transform, "anidizhicunchuqi");


    }

    /// <summary>
    /// 打开面板时时的初始值
    /// </summary>
    void initialize()
    {
        shuzi1.color = Color.white;
        shuzi2.color = Color.white;
        shuzi3.color = Color.white;
        // shuzi4 stays hidden until quzhilingbiansefuzhi shows it.
        shuzi4.gameObject.SetActive(false);
        shuzi4.color = Color.white;

        // Only confirm and reset start enabled; the step init methods enable the others one at a
        // time.
        mbutton_confirm.interactable = true;
        mbutton_quzl.interactable = false;
        mbutton_zhilym.interactable = false;
        mbutton_qusj.interactable = false;
        mbutton_jiafjs.interactable = false;
        mbutton_reset.interactable = true;

        cuowu.SetActive(false);
        //单元格
        daima1.text = "00011101";
        daima2.text = "00110110";
        shuju1.text = string.Empty;
        shuju2.text = string.Empty;
        shuju3.text = string.Empty;
        shuju4.text = string.Empty;
        shujucunchuqi1.text = string.Empty;
        shujucunchuqi2.text = string.Empty;
        dizhicunchuqi1.text = string.Empty;
        dizhicunchuqi2.text = string.Empty;
        //WR图
        pc1.text = "00000000";
        pc2.text = "00001010";

        //ir////
        ir1.text = String.Empty;
        ir2.text = string.Empty;
        ir3.text = string.Empty;
        //GR
        gr1.text = string.Empty;
        gr2.text = string.Empty;
        grxia1.text = string.Empty;
        grxia2.text = string.Empty;
    }

    /// <summary>
    /// 得到输入框的值
    /// </summary>
    void getInputFiled()
    {
        // Once shown, the error object stays up even after the inputs become valid; only the back
        // button or Retset hides it.
        if (isSure && !inputFieldCtr.instance.mybool)
        {
            cuowu.SetActive(true);
        }

        // Text that is not a valid integer, such as a lone minus sign, leaves the cells as they were.
        int one, two;
        if (int.TryParse(inputone.text, out one))
        {
            // Example: 5 gives "101", padded to "0000000000000101", so the halves are "00000000"
            // and "00000101".
            numone = System.Convert.ToString(one, 2).ToString().PadLeft(16, '0');
            onehalffirst = numone.Substring(0, 8);
            onehalflast = numone.Substring(8, 8);
        }
        if (int.TryParse(inputtwo.text, out two))
        {
            numtwo = System.Convert.ToString(two, 2).ToString().PadLeft(16, '0');
            twohalffirst = numtwo.Substring(0, 8);
            twohalflast = numtwo.Substring(8, 8);
        }
    }

    /// <summary>
    /// 退出当前界面
    /// </summary>
    void buttonBack()
    {
        // Clears only the first input's text and myone; the second input keeps its text.
        fanhui.onClick.AddListener(
            () =>
            {
                isSure = false;
                cuowu.SetActive(false);
                inputone.text = string.Empty;
                myone.text = string.Empty;
                input1.interactable = true;
                input2.interactable = true;
            }
            );
    }

    /// <summary>
    /// 确认按键响应
    /// </summary>
    void buttonSure()
    {
        mbutton_confirm.onClick.AddListener(
            () =>
            {
                isSure = true;
                // The echo labels take the latest converted values even when the range check
                // fails; only the clip waits for a valid pair.
                shurushuzi1.text = numone;
                shurushuzi2.text = numtwo;
                if (isSure && inputFieldCtr.instance.mybool)
                {
                    myAnimator.Play("querenAnimation");
  

                }
            }
            );
    }

    /// <summary>
    /// 停止动画
    /// </summary>

    public void StopAni()
    {
        // Returns the Animator to its New State state, which Retset also uses as the idle state.
        myAnimator.Play("New State");
    }

    /// <summary>
    /// 来自querenAnimation的text给赋值
    /// </summary>
    public void SetText1Value()
    {
        // Relies on getInputFiled having parsed the first input. Otherwise the halves stay null or
        // keep an earlier value.
        shuju1.text = onehalffirst;
        shuju2.text = onehalflast;
    }

    public void SetText2Value()
    {
        shuju3.text = twohalffirst;
        shuju4.text = twohalflast;
    }
    /// <summary>
    /// 读取指令初始化
    /// </summary>
    public void initquzhiling()
    {
        mbutton_confirm.interactable = false;
        mbutton_quzl.interactable = true;
        mbutton_zhilym.interactable = false;
        mbutton_qusj.interactable = false;
        mbutton_jiafjs.interactable = false;
        mbutton_reset.interactable = true;
    }


    void buttonQuzhiling()
    {
        mbutton_quzl.onClick.AddListener(
            () =>
            {
                myAnimator.Play("quzhilingAnimation");
            }
            );
    }

    /// <summary>
    /// 在地址存储器里面添加值
    /// </summary>
    public void SetDiZhiCunChuQiValue()
    {
        dizhicunchuqi1.text = "00000000";
        dizhicunchuqi2.text = "00001010";
    }

    public void DiZhiCunChuQiGai()
    {
        dizhicunchuqi1.text = "00000000";
        dizhicunchuqi2.text = "00110110";
    }


    public void Tianjiagaishuzi2()
    {
        pc1.text = "00000000";
        pc2.text = "00001011";
    }
    /// <summary>
    /// 更改指令译码的值和颜色
    /// </summary>
    public void quzhilingbiansefuzhi()
    {
        // Shows shuzi4, which initialize hides, and marks the address red on both labels.
        shuzi4.gameObject.SetActive(true); ;
        shuzi1.text = "0x000A"; ;
        shuzi4.text = "0x000A";
        shuzi1.color = Color.red;
        shuzi4.color = Color.red;
    }

    /// <summary>
    /// 数据存储器1的值赋值
    /// </summary>
    public void setShuJuCunChuQi1Value()
    {
        shujucunchuqi1.text = "00011101";
    }

    public void setShuJuCunChuQi2Value()
    {
        shujucunchuqi2.text = "00110110";
    }

    public void setIR1Value()
    {
        // The three instruction fields get fixed strings, each in its own color so they stand
        // apart.
        ir1.text = "0001";
        ir1.color = Color.red;
        ir2.text = "110100";
        ir2.color = Color.yellow;
        ir3.text = "110110";
        ir3.color = Color.green;
    }
    /// <summary>
    /// 指令译码界面初始化
    /// </summary>
    public void initZhiLingYiMa()
    {
        colorword.SetActive(true);
        mbutton_confirm.interactable = false;
        mbutton_quzl.interactable = false;
        mbutton_zhilym.interactable = true;
        mbutton_qusj.interactable = false;
        mbutton_jiafjs.interactable = false;
        mbutton_reset.interactable = true;
    }
    void buttonZhilingyima()
    {
        mbutton_zhilym.onClick.AddListener(
            () =>
            {
                myAnimator.Play("zhilingyimaAnimation");

            }
            );
    }
    /// <summary>
    /// 取数据界面初始化
    /// </summary>
    public void iniqushuju()
    {
        mbutton_confirm.interactable = false;
        mbutton_quzl.interactable = false;
        mbutton_zhilym.interactable = false;
        mbutton_qusj.interactable = true;
        mbutton_jiafjs.interactable = false;
        mbutton_reset.interactable = true;
        // Retset hides this object again.
        irtex111.SetActive(true);
    }

    public void setCanGetTwiceTrue()
    {
        // Also re-enables the fetch button that the first fetch click disabled, so the second
        // fetch can run.
        CanGetTwice = true;

        mbutton_qusj.interactable = true;
    }

    void buttonQushuju()
    {
        mbutton_qusj.onClick.AddListener(
                  () =>
                  {
                      // Counter 0 plays the first clip; counter 1 plays the second only when
                      // CanGetTwice is set. The counter advances mod 2 either way. So a click at 1
                      // without CanGetTwice plays nothing and returns to 0, and the next click
                      // replays the first clip.
                      if (qushujuCounter == 0)
                      {
                          myAnimator.Play("qushuju1Animation");
                          mbutton_qusj.interactable = false;
                        
                      }
                      else if (qushujuCounter == 1&&CanGetTwice)
                      {
                          myAnimator.Play("qushuju2Animation");
                          mbutton_qusj.interactable = false;
                         
                      }
                      qushujuCounter++;
                      qushujuCounter = (qushujuCounter % 2);

                  }
                         );

    }

    /// <summary>
    /// 当GR保存的最终结果的时候把数值写到数据存储器里
    /// </summary>
    public void setshuju4()
    {
        // Copies the four data cells into their second display set.
        newshuju1.text = shuju1.text;
        newshuju2.text = shuju2.text;
        newshuju3.text = shuju3.text;
        newshuju4.text = shuju4.text;
    }

    public void setshujucunchuqiText12()
    {
        // The upper GR path moves the first value's halves through the data register in two steps,
        // then setgrtext copies the register into gr1 and gr2.
        shujucunchuqi1.text = shuju1.text;
    }
    public void setshujucunchuqiText2()
    {
        shujucunchuqi2.text = shuju2.text;
        shuzi2.color = Color.white;
    }

    public void setgrtext()
    {
        gr1.text = shujucunchuqi1.text;
        gr2.text = shujucunchuqi2.text;
    }

    ///**************GRXIA*************

    public void setshujucunchuqiText3()
    {
        // The lower path does the same with the second value's halves, ending in grxia1 and
        // grxia2.
        shujucunchuqi1.text = shuju3.text;
    }
    public void setshujucunchuqiText22()
    {
        shuzi3.color = Color.white;
        shujucunchuqi2.text = shuju4.text;

    }
    public void setgrxiatext()
    {
        grxia1.text = shujucunchuqi1.text;
        grxia2.text = shujucunchuqi2.text;
    }
    ///**************GRXIA*************

    public void inijiafa()
    {
        mbutton_confirm.interactable = false;
        mbutton_quzl.interactable = false;
        mbutton_zhilym.interactable = false;
        mbutton_qusj.interactable = false;
        mbutton_jiafjs.interactable = true;
        mbutton_reset.interactable = true;

    }
    void buttonjiafajisuan()
    {
        mbutton_jiafjs.onClick.AddListener(
          () =>
          {
              mbutton_jiafjs.interactable = false;
              myAnimator.Play("grxiaAnimation");
          }
          );

    }

    public void mergeNum()
    {
        // mmmmm1 overwrites this unspaced value at once with its spaced form.
        newgrxia.text = numtwo;
        mmmmm1();

    }

    public void mergegrNumFinal()
    {
        // mmmmm2 replaces this with the spaced form, then inireset leaves only reset enabled.
        newgr.text = numone;
        mmmmm2();

        inireset();

    }

    public void mergegrxiaNumFina2()
    {
        // Example: 3 and 5 sum to 8, binary "1000", padded to "0000000000001000" and shown as
        // "00000000    00001000". Convert.ToInt32 throws FormatException on text that is not an
        // integer, unlike the TryParse in getInputFiled.
        newgr.text = System.Convert.ToString(System.Convert.ToInt32(inputone.text) + System.Convert.ToInt32(inputtwo.text), 2).ToString().PadLeft(16, '0').Insert(8, "    ");

        mmmmm3();
    }

    public void final()
    {
        // Expects newgr in the spaced 20-character form: characters 0 to 7 are the high byte, 8 to
        // 11 the four spaces, and 12 to 19 the low byte.
        GR1.text = newgr.text.Substring(0, 8);
        GR2.text = newgr.text.Substring(12, 8);
        inireset();

    }
    void inireset()
    {
        mbutton_confirm.interactable = false;
        mbutton_quzl.interactable = false;
        mbutton_zhilym.interactable = false;
        mbutton_qusj.interactable = false;
        mbutton_jiafjs.interactable = false;
        mbutton_reset.interactable = true;
    }

    /// <summary>
    /// Replaces the value shown on shuzi4; setword40036 sets the other fixed value.
    /// </summary>
    public void setword40034()
    {
        shuzi4.text = "0x0034";
    }



    public void setshuzi1white()
    {
        shuzi1.color = Color.white;
    }



    public void setshuzi3white()
    {
        shuzi3.color = Color.white;
    }


    public void setshuzi2red()
    {
        shuzi2.color=Color.red;
    }
    public void setshuzi2white()
    {
        shuzi2.color = Color.white;
    }

    public void setshuzi3red()
    {
        shuzi3.color = Color.red;
    }


    public void setword40036()
    {
        shuzi4.text = "0x0036";
    }

    #region 测试代码

    /// <summary>
    /// Restores the opening state. It clears the three input texts, returns the Animator to New
    /// State, reruns initialize, and resets the confirm flag plus the fetch counter and gate.
    /// </summary>
    public void Retset()
    {
        irtex111.SetActive(false);
        inputfield1.text = string.Empty;
        inputfield2.text = string.Empty;
        inputfield3.text = string.Empty;

        myAnimator.Play("New State");
        initialize();
        isSure = false;
        qushujuCounter = 0;
        CanGetTwice = false;
    }



    public void GetResult()
    {
        // Shows the decimal sum only when both texts are non-empty. Convert.ToInt32 throws on text
        // that is not an integer.
        if (!string.IsNullOrEmpty(inputone.text) && !string.IsNullOrEmpty(inputtwo.text))
        {

            inputfield3.text = (Convert.ToInt32(inputone.text) + Convert.ToInt32(inputtwo.text)).ToString();
        }
       
    }


    /// <summary>
    /// 开放最后口袋解释的东东
    /// </summary>
    public void FinalAniOpen()
    {
        // Unity's object truth test skips an unassigned or destroyed object.
        if (finalAniObj)
        {
            finalAniObj.SetActive(true);
            
        }
    }

    public void FinalAniClose()
    {
        if (finalAniObj)
        {
            finalAniObj.SetActive(false);
        }
    }

    /// <summary>
    /// Each StartWaitFinalAni call starts its own timer that closes the object when it ends.
    /// </summary>
    IEnumerator WaitStop()
    {
        yield return new WaitForSeconds(WaitAniTime);
        FinalAniClose();
    }

    public void StartWaitFinalAni()
    {
        StartCoroutine(WaitStop());
    }

    #endregion

    public void mmmmm1()
    {
        // Four spaces after the eighth character separate the two bytes, which is the layout final
        // reads back.
        newgrxia.text = numtwo.Insert(8, "    ");
    }

    public void mmmmm2()
    {
        newgr.text = numone.Insert(8, "    ");
    }

    public void mmmmm3()
    {
        newgr.text.Insert(8, "    ");

    }
}
