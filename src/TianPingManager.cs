/*
 * Runs the mass-measuring exercise on the balance. It holds the mass of the object on the left pan
 * (modelQuality) and the sum of weights on the right (weightQuality), compares them in
 * Calculation, and plays an Animator clip whenever the tilt state changes. TianPingItem drops call
 * SetModelQuality, AddWeight and RemoveWeight. The youMa rider adds its own share through
 * RiderWeight, and it is moved either by the ctrlYouMan scrollbar or by DraSingleFingerLRUD swipes
 * while the rider is held. Init wires the listeners and ends with Close; Open and Close then show
 * and reset the scene each time the measuring state is entered or left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// 天平的动画，具体实现，放到特或事件，到达质量需要的时候，播放动画
/// </summary>
public class TianPingManager : MonoBehaviour
{
    public enum BalanceState
    {
        Left,
        Middle,
        Right
    }
    private static TianPingManager m_Instance;
    /// <summary>
    /// Looked up lazily on the object named "GameLoop" and cached after the first read.
    /// </summary>
    public static TianPingManager Instance
    {
        get
        {
            if(m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<TianPingManager>();
            }
            return m_Instance;
        }
    }
    /// <summary>
    /// 天平动画控制器
    /// </summary>
    public Animator balanceAnimator;
    public Animator balanceOpen;

    public TianPingItem[] CeObj;
    public GameObject ObjEnd;

    public GameObject leftPan;
    public GameObject youMa;
    private float modelQuality = 0;
    private float weightQuality = 0;

    public TianPingItem[] faMa;
    public GameObject faMaEnd;
    public GameObject RightPan;
    public GameObject faMaParent;
    public Scrollbar ctrlYouMan;
    private float faMaX = 0;

    public InputField answer;
    public Button yanZheng;
    private float tempFamaQuality = 0;
    /// <summary>
    /// One tolerance shared by the tilt test in Calculation and the typed-answer check; Init
    /// replaces 0.05 with 0.15.
    /// </summary>
    private float fuDu = 0.05f;
    public GameObject Camera;

    public GameObject ShowResultPosition;
    public Button showBtn;
    private bool isShowResult = false;

    public GameObject ResultTip;
    public Text ResultTipText;

    public GameObject bg;

    private bool isFangDaFama = false;
    public Button fangDaFama;

    public GameObject CameraMain;
    public GameObject famaPosition;
    private GameObject cameraBase;
    public Button mCtrlYouMa;//调节游码
    public Button mCameraBack;
    public Button rightButton;
    public Button chaneSenButton;

    /// <summary>
    /// stateNext is the tilt last requested and stateLast the one before it; together they pick the
    /// transition clip.
    /// </summary>
    private BalanceState stateLast = BalanceState.Middle;
    private BalanceState stateNext = BalanceState.Middle;

    private DraSingleFingerLRUD weightCtrl;
    /// <summary>
    /// baseValue is the rider's local x, kept between -1.73 and 1.59. Each swipe moves it by speed,
    /// so the 3.32 span takes 100 steps.
    /// </summary>
    private float baseValue = 1.59f;
    private float speed = 0.0332f;
    public void Init()
    {
        RightBtnInit();
        fuDu = 0.15f;
        // Records the rider's x as it is placed in the scene; the scrollbar and Close both measure
        // from it.
        faMaX = youMa.transform.localPosition.x;
        ctrlYouMan.onValueChanged.AddListener(YouManMove);
        weightCtrl = GetComponent<DraSingleFingerLRUD>();
        weightCtrl.CanDo(false);
        // Left swipes move the rider toward 1.59 and right swipes toward -1.73. Only the position
        // changes here; the weight is applied when the rider is released.
        weightCtrl.left = () => {
            baseValue += speed;
            if(baseValue >= 1.59f)
            {
                baseValue = 1.59f;
            }
            MoveWeight(baseValue);
        };
        weightCtrl.right = () => {
            baseValue -= speed;
            if(baseValue <= -1.73f)
            {
                baseValue = -1.73f;
            }
            MoveWeight(baseValue);
        };
        // Holding the rider locks the camera and enables swipe input. Releasing reverses both and
        // then turns the final position into weight.
        WxlHelper.EventTriggerListener.Get(youMa.gameObject).onDown += (GameObject m) => {
            WxlManagerCtrl.CameraManager.SetCanDo(false);
            weightCtrl.CanDo(true);
        };
        WxlHelper.EventTriggerListener.Get(youMa.gameObject).onUp += (GameObject m) => {
            WxlManagerCtrl.CameraManager.SetCanDo(true);
            weightCtrl.CanDo(false);
            RiderWeight();
        };
        mCtrlYouMa.gameObject.SetActive(false);
        mCtrlYouMa.onClick.AddListener(() =>
        {
            WxlDebug.Debu.Log(new object[] { "点击调节游码按钮" });
            //游码移动实现
            if (WxlManagerCtrl.CameraManager.GetCamera().transform.localPosition.x.Equals(0f))
            {
                // An x of exactly 0 is taken as the camera's resting place, so the click zooms to
                // a fixed pose and shows the back button; any other x goes back instead.
                WxlManagerCtrl.CameraManager.CameraMove(new Vector3(0.55f,-2f,-0.27f),new Vector3(20f,-180f,15f));
                mCameraBack.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                CmeraBack();
            }
        });
        mCameraBack.onClick.AddListener(CmeraBack);
        yanZheng.onClick.AddListener(() => {
            if(!string.IsNullOrEmpty(answer.text))
            {
                // Text that is not a number is judged wrong. An answer is accepted within
                // ±fuDu of the object's mass: 12.5 with fuDu 0.15 accepts 12.35 to 12.65.
                float value;
                if (float.TryParse(answer.text, out value) && value >= modelQuality - fuDu && value <= modelQuality + fuDu)
                {
                    WxlManagerCtrl.SoundManager.Play("D (1)");
                    StartCoroutine(ResultTipShow("恭喜！输入正确！"));
                }
                else
                {
                    WxlManagerCtrl.SoundManager.Play("D (2)");
                    StartCoroutine(ResultTipShow("输入错误！再试试吧！"));
                }
            }
        });

        // Each click flips the result view and its background together.
        showBtn.onClick.AddListener(() => {
            isShowResult = !isShowResult;
            ShowReslu(isShowResult);
            bg.SetActive(isShowResult);
        });

        // Toggles a close-up. The camera rig moves to famaPosition with a field of view of 24, and
        // returns to the CameraManager base with 50.
        fangDaFama.onClick.AddListener(() => {
            isFangDaFama = !isFangDaFama;
            if(isFangDaFama)
            {
                WxlHelper.MoveTo(CameraMain, 0.5f, famaPosition.transform.position);
                CameraMain.transform.Find("Main Camera").GetComponent<Camera>().fieldOfView = 24;
            }
            else
            {
                WxlHelper.MoveTo(CameraMain, 0.5f, WxlManagerCtrl.CameraManager.GetCameraBase().transform.position);
                CameraMain.transform.Find("Main Camera").GetComponent<Camera>().fieldOfView = 50;
            }
        });

        // Leaves the scene hidden and every counter at zero until Open is called.
        Close();
    }
    /// <summary>
    /// 打开物理天平实验的时候调用
    /// </summary>
    public void Open()
    {
        mCtrlYouMa.gameObject.SetActive(true);
        faMaParent.SetActive(true);
        balanceOpen.Play("balanceOpen");
        ObjShow(true);
        leftPan.SetActive(true);
        RightPan.SetActive(true);
        yanZheng.gameObject.SetActive(true);
        answer.gameObject.SetActive(true);
        // 1.59 is the rider end that RiderWeight reads as 0. This matches tempFamaQuality being 0
        // after Close, so opening adds no weight.
        baseValue = 1.59f;
        MoveWeight(baseValue);
    }
    /// <summary>
    /// 关闭的时候调用
    /// </summary>
    public void Close()
    {
        bg.SetActive(false);
        modelQuality = 0;
        weightQuality = 0;
        stateLast = BalanceState.Middle;
        stateNext = BalanceState.Middle;
        faMaParent.SetActive(false);
        balanceAnimator.Play("TianPing");
        balanceOpen.Play("balanceClose");
        // Items go back to their start and have their enterState reset. Their weight is not
        // removed one by one, because modelQuality and weightQuality were already zeroed above.
        for (int i = 0; i < CeObj.Length; i++)
        {
            CeObj[i].GuiWei();
            CeObj[i].Close();
        }
        for(int i = 0;i < faMa.Length;i ++)
        {
            faMa[i].GuiWei();
            faMa[i].Close();
        }
        ObjShow(false);
        leftPan.SetActive(false);
        RightPan.SetActive(false);
        tempFamaQuality = 0;
        // The rider returns to faMaX; baseValue is set again by Open.
        youMa.transform.localPosition = new Vector3(faMaX, youMa.transform.localPosition.y, youMa.transform.localPosition.z);
        yanZheng.gameObject.SetActive(false);
        answer.gameObject.SetActive(false);
        isShowResult = false;
        ShowReslu(false);
        answer.text = string.Empty;
        ResultTipText.text = string.Empty;
        ResultTip.SetActive(false);
        mCtrlYouMa.gameObject.SetActive(false);
    }
    private void CmeraBack()
    {
        WxlDebug.Debu.Log(new object[] { "点击摄像机拉近之后显示的返回键" });
        mCameraBack.transform.parent.gameObject.SetActive(false);
        WxlManagerCtrl.CameraManager.ReshGuiWei();
    }
    public void MoveWeight(float value)
    {
        youMa.transform.localPosition = new Vector3(value, youMa.transform.localPosition.y, youMa.transform.localPosition.z);
    }

    IEnumerator ResultTipShow(string data)
    {
        ResultTip.SetActive(true);
        ResultTipText.text = data;
        // The tip hides itself after 2 seconds.
        yield return new WaitForSeconds(2);
        ResultTip.SetActive(false);
    }

    private void ShowReslu(bool isShow)
    {
        ShowResultPosition.SetActive(isShow);
    }
    /// <summary>
    /// 侧面模型显示
    /// </summary>
    private void ObjShow(bool isShow)
    {
        // Shows or hides CeObj[0] to CeObj[2].
        for(int i  = 0;i < 3;i ++)
        {
            CeObj[i].gameObject.SetActive(isShow);
        }
    }

    public void ShowCeObj(string objName)
    {
        // Hides all three, then shows the one whose item name matches; any other name leaves all
        // three hidden.
        ObjShow(false);
        switch (objName)
        {
            case "jin":
                CeObj[0].gameObject.SetActive(true);
                break;
            case "MianHua":
                CeObj[1].gameObject.SetActive(true);
                break;
            case "Mu":
                CeObj[2].gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }
    public void SetModelQuality(float quality)
    {
        modelQuality = quality;
        Calculation();
    }

    public void AddWeight(float quality)
    {
        weightQuality += quality;
        Calculation();
    }
    public void RemoveWeight(float quality)
    {
        weightQuality -= quality;
        // Clamped at 0, so removing more than was added cannot leave a negative total.
        if(weightQuality <= 0)
        {
            weightQuality = 0;
        }
        Calculation();
    }

    private void Calculation()
    {
        Debug.Log(modelQuality + "  " + weightQuality);
        // With fuDu 0.15 and modelQuality 12.5, a weight of 12.7 is above 12.65 and tilts Right. A
        // weight of 12.3 is below 12.35 and tilts Left. Anything from 12.35 to 12.65 stays Middle.
        if (weightQuality > modelQuality + fuDu)
        {
            SetNextAnimaotrState(BalanceState.Right);
        }
        else if(weightQuality < modelQuality - fuDu)
        {
            SetNextAnimaotrState(BalanceState.Left);
        }
        else
        {
            SetNextAnimaotrState(BalanceState.Middle);
        }
    }

    private void SetNextAnimaotrState(BalanceState a)
    {
        // Only a change of state plays a clip. Repeated requests for the current state do nothing,
        // so the clip does not restart on every drop.
        if(stateNext != a)
        {
            stateLast = stateNext;
            stateNext = a;
            TiangPingAnimatorShow(stateLast,stateNext);
        }
    }

    /// <summary>
    /// 天平展示动画
    /// </summary>
    private void TiangPingAnimatorShow(BalanceState a,BalanceState b)
    {
        // The clip is chosen from the pair of states; for example, Middle then Left plays
        // "TianPing_BaseToLeft". Same-state pairs never arrive here, because SetNextAnimaotrState
        // filters them out.
        switch (a)
        {
            case BalanceState.Left:
                switch (b)
                {
                    case BalanceState.Middle:
                        balanceAnimator.Play("TianPing_LeftToBase");
                        break;
                    case BalanceState.Right:
                        balanceAnimator.Play("TianPing_LeftToRight");
                        break;
                    default:
                        break;
                }
                break;
            case BalanceState.Middle:

                switch (b)
                {
                    case BalanceState.Left:
                        balanceAnimator.Play("TianPing_BaseToLeft");
                        break;
                    case BalanceState.Right:
                        balanceAnimator.Play("TianPing_BaseToRight");
                        break;
                    default:
                        break;
                }
                break;
            case BalanceState.Right:
                switch (b)
                {
                    case BalanceState.Middle:
                        balanceAnimator.Play("TianPing_RightToBase");
                        break;
                    case BalanceState.Left:
                        balanceAnimator.Play("TianPing_RighToLeft");
                        break;
                    default:
                        break;
                }
                break;
        }
    }

    private void YouManMove(float index)
    {
        // index is the scrollbar value from 0 to 1. With faMaX at 1.59, a value of 0.5 puts the
        // rider at 1.59 - 1.665 = -0.075. The result is copied into baseValue so that later swipes
        // continue from there.
        youMa.transform.localPosition = new Vector3(faMaX - index * 3.33f, youMa.transform.localPosition.y, youMa.transform.localPosition.z);
        baseValue = youMa.transform.localPosition.x;
        RiderWeight();
    }

    /// <summary>
    /// Puts the rider's reading at baseValue on the pans.
    /// </summary>
    private void RiderWeight()
    {
        // Maps the rider position to a reading from 0 to 1: 1.59 gives 0 and -1.73 gives 1. A
        // position of 0 gives 1 - 1.73/3.32 ≈ 0.479.
        float tempValue = 1 - ((baseValue + 1.73f) / 3.32f);
        WxlDebug.Debu.Log(new object[] { tempValue });
        // Only the change since the last reading is applied, scaled by 5. Moving from 0 to 0.479
        // adds about 2.39 to weightQuality, and moving back removes it; full travel is worth 5.
        if(tempValue > tempFamaQuality)
        {
            AddWeight((tempValue - tempFamaQuality) * 5.0f);
        }
        if(tempValue < tempFamaQuality)
        {
            RemoveWeight((tempFamaQuality - tempValue) * 5.0f);
        }
        tempFamaQuality = tempValue;
    }

    private void RightBtnInit()
    {
        // Both buttons run TestInit, which resets the result view and the close-up.
        rightButton.onClick.AddListener(TestInit);
        chaneSenButton.onClick.AddListener(TestInit);
    }

    private void TestInit()
    {
        isShowResult = false;
        ShowReslu(isShowResult);
        bg.SetActive(isShowResult);

        // Clears the close-up flag and restores the camera rig with a field of view of 50, the
        // same as the second branch of the fangDaFama toggle.
        isFangDaFama = false;
        WxlHelper.MoveTo(CameraMain, 0.5f, WxlManagerCtrl.CameraManager.GetCameraBase().transform.position);
        CameraMain.transform.Find("Main Camera").GetComponent<Camera>().fieldOfView = 50;
    }
}
