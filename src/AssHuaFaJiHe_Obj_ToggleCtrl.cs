/*
 * A toolbar toggle: turning it on hides the scene's AssXiDaoTou_None objects and shows its own
 * showObjs, and turning it off shows those objects again.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// AssHuaFaJiHe模块三维展示中Toolbar里面的控制脚本
/// </summary>
public class AssHuaFaJiHe_Obj_ToggleCtrl : MonoBehaviour
{
    //显示对应的三维对象
    public GameObject[] showObjs;
    private Toggle toggle;
    public AssXiDaoTou_None[] obj;
    /// <summary>
    /// 主控制器的动画状态信息
    /// </summary>
    private AnimatorStateInfo info;
    /// <summary>   
    /// 动画控制器 
    /// </summary>
    public Animator ballValue;
    void Start()
    {
        Init();

        // Only objects that are active at Start are found, and this fixed list is what both
        // branches switch.
        obj = FindObjectsOfType<AssXiDaoTou_None>();
        ballValue = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
    }

    private void Init()
    {
        toggle = transform.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }

    /// <summary>
    /// 显示三维实例化模型
    /// </summary>
    /// <param name="isShow">true表示显示</param>
    private void ShowMoldule(bool isShow)
    {
        info = ballValue.GetCurrentAnimatorStateInfo(0);
        if (isShow)
        {
            foreach (var item in obj)
            {
                item.gameObject.SetActive(false);
            }
            showObjs[0].SetActive(true);
            // The second showObjs entry is shown only when the Player animator's base layer is in
            // state zero3d.
            if (info.IsName("zero3d") && showObjs.Length > 1)
            {
                showObjs[1].SetActive(true);
            }
        }
        else
        {
            // Turning the toggle off restores the other objects but leaves showObjs as they are.
            foreach (var item in obj)
            {
                item.gameObject.SetActive(true);//显示场景中其他三维物体
            }
        }
    }
}
