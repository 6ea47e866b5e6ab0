/*
 * Drives a layered, animated menu and a toggle button. Each transition method plays an out clip on
 * one Animator and an in clip on another, and only the in methods record which layer is showing in
 * myAniState. mButtonCtr uses that record to hide or reshow whichever layer is current, while it
 * spins the jia image and fades the Scale image. Every frame, Update polls the first touch: a
 * release calls LookObjHelper.SetCanDo(true), and a touch on an accepted UI element calls
 * SetCanDo(false). The sound methods only forward to the required ar_WuliShiYan_AudioCtr.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using DG.Tweening;  //使用TWEEN动画必须添加此命名空间

/// <summary>
/// 综合Manager
/// </summary>
[RequireComponent(typeof(ar_WuliShiYan_AudioCtr))]
[RequireComponent(typeof(LookObjHelper))]
public class ar_WuLiShiYan_UIManager : MonoBehaviour {


    /// <summary>
    /// Nothing in this class assigns this field. RequireComponent only guarantees that the
    /// component exists on the object, so the reference must be set before any sound method runs.
    /// </summary>
    public ar_WuliShiYan_AudioCtr AudioCtr;
    /// <summary>
    /// 动画参数
    /// </summary>
    //不同层动画控制器
    public Animator ani_main_window;
    public Animator ani_Two_windows;      //导航界面动画控制器
    public Animator ani_Three_windows;
    public Animator ani_Four_windows;
    public Animator ani_Bottom_windows;
    public Animator ani_Setting_windows;
    public Animator ani_Menu_Ctr;
    //当前层控制
    public AnimatorState myAniState;      //动画状态机
    //导航层动画控制

    public enum AnimatorState {
        /// <summary>
        /// There is one value per panel layer. OpenEvent and CloseEvent each have a case for every
        /// value, so a new value needs matching cases there or the toggle button will ignore that
        /// layer.
        /// </summary>
        Main,
        Second,
        Third,
        Fourth,
        Bottom,
        Setting
    }
    
    /// <summary>
    /// 相机射线检测参数
    /// </summary>
    RaycastHit ObjHit;
    Ray CustomRay;
    /// <summary>
    /// 夹紧点击参数
    /// </summary>
    public Image jia;
    /// <summary>
    /// 效果块点击参数
    /// </summary>
    private int index = 0;
    /// <summary>
    /// mButtonCtr scales this image to full size and fades it, and Fun1 then collapses it to zero
    /// scale.
    /// </summary>
    public Image Scale;


    //同步声音控制
    private void CloseSound()
    {
        // Each wrapper only forwards to AudioCtr, which picks a random clip from the matching
        // array.
        AudioCtr.CloseSound();
    }
    private void AppearSound()
    {
        AudioCtr.AppearSound();
    }

    private void CloseSoundLong()
    {
        AudioCtr.CloseSoundLong();
    }
    private void AppearSoundLong()
    {
        AudioCtr.AppearSoundLong();
    }
    public void ButtonSound()
    {
        AudioCtr.ButtonSound();
    }    
    public void ButtonNormalSound()
    {
        AudioCtr.ButtonNormalSound();
    }
    //主界面到二级界面切换
    public void MainInTwoOut() {
        // Only the in half of each pair writes myAniState, so afterwards the state names the layer
        // brought in, here Main.
        main_window_in();
        ani_Two_out();
    }
    //二级界面到主界面切换
    public void MainOutTwoIn()
    {
        main_window_out();
        ani_Two_in();
    }
    //主界面到控制面板切换
    public void MainOutSettngIn()
    {
        main_window_out();
        setting_windows_in();
    }
    public void MainInSettngOut()
    {
        main_window_in();
        setting_windows_out();
    }


    public void TwoOutThreeIn()
    {
        ani_Two_out();
        ani_Three_in();
    }
    public void ThreeOutTwoIn() {
        ani_Three_out();
        ani_Two_in();
    }

    public void ThreeOutFourIn()
    {
        ani_Three_out();
        ani_Four_in();
    }
    public void ThreeInFourOut()
    {
        ani_Three_in();
        ani_Four_out();
    }


    /// <summary>
    /// After this call myAniState is Bottom, so the toggle button acts on the bottom panel.
    /// </summary>
    public void OccurBottomWindows()
    {
        main_window_out();
        bottom_window_in();
    }

    public void DespearBottomWindows()
    {
        main_window_in();
        bottom_window_out();
    }

    //调试代码
    public void Menu_window_out()
    {
        // This uses different clips from main_window_out and leaves myAniState unchanged.
        // CloseEvent and OpenEvent use this pair for the Main layer.
        ani_main_window.Play("main_Close");
    }
    public void Menu_window_in()
    {
        ani_main_window.Play("main_Start");
        myAniState = AnimatorState.Main;
    }


    /// <summary>
    /// 主界面动画
    /// </summary>
    public void main_window_out()
    {
        ani_main_window.Play("main_windows_out");
    }
    public void main_window_in()
    {
        ani_main_window.Play("main_windows_in");
        myAniState = AnimatorState.Main;
    }
    /// <summary>
    /// 层二动画
    /// </summary>
    public void ani_Two_in()
    {
        ani_Two_windows.Play("main_windows_seting_in");
        myAniState = AnimatorState.Second;
    }
    public void ani_Two_out()
    {
        ani_Two_windows.Play("main_windows_seting_out");
    }
    /// <summary>
    /// 层三动画
    /// </summary>
    public void ani_Three_in() {
        ani_Three_windows.Play("volume_in");
        myAniState = AnimatorState.Third;
    }
    public void ani_Three_out() {
        ani_Three_windows.Play("volume_out");
    }
    /// <summary>
    /// 层四动画
    /// </summary>
    public void ani_Four_in()
    {
        ani_Four_windows.Play("four_win_in");
        myAniState = AnimatorState.Fourth;
    }
    public void ani_Four_out()
    {
        ani_Four_windows.Play("four_win_out");
    }
    /// <summary>
    /// 下层动画
    /// </summary>
    public void bottom_window_out()
    {
        ani_Bottom_windows.Play("bottom_windows_out");
    }
    public void bottom_window_in()
    {
        ani_Bottom_windows.Play("bottom_windows_in");
        myAniState = AnimatorState.Bottom;
    }
    /// <summary>
    /// 右层动画
    /// </summary>
    public void setting_windows_in()
    {
        // The setting panel uses the same clip names as layer three, but plays them on its own
        // Animator.
        ani_Setting_windows.Play("volume_in");
        myAniState = AnimatorState.Setting;
    }
    public void setting_windows_out()
    {
        ani_Setting_windows.Play("volume_out");
    }
    //NGUI同步射线替换
    void isPointerOverObj()
    {
        // Only the first touch is checked. When it ends, interaction is turned back on. In any
        // other phase, interaction is turned off if CheckOverSelfUI accepts the selected object.
        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Ended&&Input.touches[0].phase != TouchPhase.Moved)
            {
                WhenHandRelease();
            }
            else if (CheckOverSelfUI())
            {
                WhenHandClick();
            }
        }
        // This branch only logs and changes no state.
        if (Input.GetMouseButtonDown(0))
        {
            if (Input.touchCount>0)
            {
                if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {
                    Debug.Log("检测点击到当前点击在UI上");
                }
            }        
           
        }
    }
    bool CheckOverSelfUI()
    {
        // Returns true only when there is a touch, the first finger is over a UI element, the
        // EventSystem has a selected object, and that object's tag is not CullMasks. Every other
        // case returns false. The selected object is the EventSystem's current selection, which is
        // not necessarily the element under the finger.
        if (Input.touchCount>0)
        {
            if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                Debug.Log("点击到了="+EventSystem.current.currentSelectedGameObject);
                if (EventSystem.current.currentSelectedGameObject !=null)
                {
                    Debug.Log("点击到了=" + EventSystem.current.currentSelectedGameObject.tag);
                    if (EventSystem.current.currentSelectedGameObject.tag != "CullMasks")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
               
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    void WhenHandClick()
    {
        LookObjHelper.SetCanDo(false);
    }

    void WhenHandRelease()
    {
        LookObjHelper.SetCanDo(true);
    }

    // Use this for initialization
    void Awake() {
        // This runs in Awake, so the layer state is set before Start methods run.
        ini();
    }
    void ini()
    {
        myAniState = AnimatorState.Main;
    }
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        // Touch input is polled every frame instead of being received through UI event callbacks.
        isPointerOverObj();
    }

    public void mButtonCtr()
    {
        // index cycles through 0 to 7. From 7 it becomes 8 and wraps to 0, so the jia rotation is
        // 45 times index degrees: 1 gives 45, 2 gives 90, and after eight presses it returns to 0.
        index++;
        index %= 8;
        iTween.RotateTo(jia.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 45 * index), "time", 0.25f));
        // iTween calls Fun1 by name on this object when the 0.25 s scale tween ends. Scale
        // therefore grows to full size and then snaps to zero, and renaming Fun1 would break this
        // without any error.
        iTween.ScaleTo(Scale.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.25f, "oncomplete", "Fun1", "oncompletetarget", this.gameObject));
        // An odd index fades Scale out and hides the current layer. An even index fades it in and
        // reshows the layer, so presses alternate between closing and opening.
        if (index % 2 == 1)
        {
            iTween.ColorTo(Scale.gameObject, iTween.Hash("a", 0, "time", 0.25f));
            CloseEvent();
        }
        else
        {
            iTween.ColorTo(Scale.gameObject, iTween.Hash("a", 1, "time", 0.25f));
            OpenEvent();
        }
    }
    public void OpenEvent()
    {
        // Reopens the layer named by myAniState. For Main it plays the start clip rather than
        // main_windows_in.
        switch (myAniState)
        {
            case AnimatorState.Main:
                Menu_window_in();
                break;
            case AnimatorState.Second:
                ani_Two_in();
                break;
            case AnimatorState.Third:
                ani_Three_in();
                break;   
            case AnimatorState.Fourth:
                ani_Four_in();
                break;
            case AnimatorState.Bottom:
                bottom_window_in();
                break;
            case AnimatorState.Setting:
                setting_windows_in();
                break;
        }
    }
    public void CloseEvent()
    {
        // None of the out methods change myAniState, so the next OpenEvent reopens the same layer.
        switch (myAniState)
        {
            case AnimatorState.Main:
                Menu_window_out();
                break;
            case AnimatorState.Second:
                ani_Two_out();
                break;
            case AnimatorState.Third:
                ani_Three_out();
                break;
            case AnimatorState.Fourth:
                ani_Four_out();
                break;
            case AnimatorState.Bottom:
                bottom_window_out();
                break;
            case AnimatorState.Setting:
                setting_windows_out();
                break;
        }
    }
    void Fun1()
    {
        // iTween calls this when the scale tween in mButtonCtr finishes.
        Scale.transform.localScale = Vector3.zero;
    }
}
