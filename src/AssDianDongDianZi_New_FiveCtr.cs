/*
 * Drives an exhibit scene with three selectable items. On start it plays an entry animation. After
 * `time` seconds it switches from the moving camera to the main camera and sends the home pose to
 * LookObjHelper_DianGong. One, Two and Three each play their own Main animator state, set the
 * homing field of view to 10, play the matching clip, swap the start button for the close button
 * and cancel the pending delayed homing. Close restores the configured home pose and the buttons,
 * and UIone to UIthree show one threeGS panel together with its shared first entry. Background
 * music restarts on enable and on the Menu, Escape or Home keys.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AssDianDongDianZi_New_FiveCtr : MonoBehaviour
{
    public Animator Main;
    //动画控制器
    public GameObject[] threeGS;
    //图片数组
    public AudioClip[] clips;
    //声音数组
    public AudioSource mySouce;
    //播放器
    public GameObject startObj;
    //开始按钮
    public GameObject CloseObj;
    //关闭按钮
    public GameObject MainCam;
    //主摄像头
    public GameObject MoveCam;
    //移动摄像头
    public Animator mainCtr;
    //进场动画
    public float time;
    //刷新时间
    //摄像机归位值
    public int guiweiY;
    /// <summary>
    /// These go to LookObjHelper_DianGong.SetGuiWei as (guiweiY, guiweiX, guiweiF), which stores
    /// them as yaw, pitch and field of view; while an item is shown, guiweiF is replaced by 10.
    /// </summary>
    public int guiweiX;
    public int guiweiF;
    public AudioSource bgSounds;  //背景音乐
    void Start()
    {
        AniStart();
    }
    void OnEnable()
    {
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }
    void Update()
    {
        // AudioSource.Play restarts the clip from the beginning, so each of these key presses
        // starts the background music over.
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }
    #region 声音控制
    //声音控制
    void PlayClip(int index)
    {
        if (mySouce)
        {
            // clips needs at least three entries, since One, Two and Three use indices 0 to 2.
            mySouce.clip = clips[index];
            mySouce.Play();
        }
    }
    #endregion
    #region 开始动画
    /// <summary>
    /// 开始动画
    /// </summary>
    void AniStart()
    {
        if (mainCtr)
        {
            mainCtr.Play("startAni");
        }
        StartCoroutine(waitForTime());
    }
    /// <summary>
    /// 刷新动画
    /// </summary>
    /// <returns>The for time.</returns>
    IEnumerator waitForTime()
    {
        yield return new WaitForSeconds(time);
        change();
        LookObjHelper_DianGong.SetGuiWei(guiweiY, guiweiX, guiweiF);
    }
    /// <summary>
    /// 转换摄像头方法
    /// </summary>
    void change()
    {
        MainCam.SetActive(true);
        MoveCam.SetActive(false);
    }
    #endregion
    #region 真机点击区域
    public void One()
    {
        Main.Play("myone");
        CamerGUiWei();
        PlayClip(0);
        startObj.gameObject.SetActive(false);
        CloseObj.gameObject.SetActive(true);
        change();
        // Stopping waitForTime here keeps it from firing later and resetting the field of view to
        // guiweiF while the item is still shown.
        StopAllCoroutines();
    }
    public void Two()
    {
        Main.Play("mytwo");
        CamerGUiWei();
        PlayClip(1);
        startObj.gameObject.SetActive(false);
        CloseObj.gameObject.SetActive(true);
        change();
        StopAllCoroutines();
    }
    public void Three()
    {
        Main.Play("mythree");
        CamerGUiWei();
        PlayClip(2);
        startObj.gameObject.SetActive(false);
        CloseObj.gameObject.SetActive(true);
        change();
        StopAllCoroutines();
    }
    /// <summary>
    /// 设置摄像机的归位值
    /// </summary>
    void CamerGUiWei()
    {
        LookObjHelper_DianGong.SetGuiWei(guiweiY, guiweiX, 10);
    }
    void SetActive(int index)
    {
        // The loop skips index 0 and turns it on afterwards, so it acts as a shared backdrop; for
        // example SetActive(2) hides 1 and 3 and shows 2 and 0.
        for (int i = 1; i < threeGS.Length; i++)
        {
            if (index != i)
            {
                threeGS[i].SetActive(false);
            }
            else
            {
                threeGS[i].SetActive(true);
            }

        }
        threeGS[0].SetActive(true);
    }
    public void UIone()
    {
        SetActive(1);
    }
    public void UItwo()
    {
        SetActive(2);
    }
    public void UIthree()
    {
        SetActive(3);
    }
    #endregion
    #region 电脑点击区域
    /// <summary>
    /// 点击关闭按钮 摄像头初始化归位
    /// </summary>
    public void Close()
    {
        threeGS[0].SetActive(false);
        LookObjHelper_DianGong.SetGuiWei(guiweiY, guiweiX, guiweiF);
        Main.Play("none");
        startObj.gameObject.SetActive(true);
        CloseObj.gameObject.SetActive(false);
    }
    #endregion
    #region 返回按钮
    /// <summary>
    /// 返回按钮方法
    /// </summary>
    public void BackMenu()
    {
        ResetSceneButton.Close();
    }
    #endregion
}
