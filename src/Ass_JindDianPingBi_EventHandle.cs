/*
 * Relays signals from the object it sits on to subscribers. It declares a parameterless delegate
 * type and five events, and each raise method invokes one event only when it has subscribers, so a
 * call with none attached does nothing. CanPlay only stores and logs a flag. The controller
 * subscribes to PlayWithElc through its e and MainEvent fields.
 */
using UnityEngine;
public class Ass_JindDianPingBi_EventHandle : MonoBehaviour
{
    #region 变量
    public delegate void PlayDianLiu();

    public event PlayDianLiu PlayWithElc;
    public event PlayDianLiu CloseLongZi;
    public event PlayDianLiu CloseAni;
    public event PlayDianLiu OpenAni;
    public event PlayDianLiu StopWAni;
    #endregion



    public bool isPlayElc;
    private Animator anim;
    #region 方法
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }
    private void OnEnable()
    {

    }
    /// <summary>
    /// 判断是否进行动画
    /// </summary>
    /// <param name="bl"></param>
    public void CanPlay(bool bl)
    {
        isPlayElc = bl;
        Debug.Log("开关的状态是+" + isPlayElc);
    }

    /// <summary>
    /// 开灯动画
    /// </summary>
    public void PlAYELC()
    {
        if (PlayWithElc != null)
        {
            PlayWithElc();
        }
    }

    public void ActionTwo()
    {
        if (CloseLongZi != null)
        {
            CloseLongZi();
        }
    }
    public void CloseWoManAni()
    {
        if (CloseAni != null)
        {
            CloseAni();
        }
    }

    public void OpenWoManAni()
    {
        if (OpenAni != null)
        {
            OpenAni();
        }
    }

    public void StopAni()
    {
        if (StopWAni != null)
        {
            StopWAni();
        }
    }



    #endregion

}
