/*
 * Base for buttons that show or hide a group of objects, where ObjDo sets every entry of m_AllObj
 * active or inactive. ToggleDo drives it from a Toggle: on Start it joins its parent's
 * ToggleGroup, then copies isOn into the objects once and again on every value change.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 按钮的根
/// </summary>
public abstract class ButtonStrategy : MonoBehaviour
{

    public GameObject[] m_AllObj;
    /// <summary>
    /// 抽象方法，目标变化时执行
    /// </summary>
    public abstract void TheUpdate();

    /// <summary>
    /// 物体显隐
    /// </summary>
    /// <param name="_IsOn"></param>
    public void ObjDo(bool _IsOn)
    {
        // An unassigned array is skipped, so ObjDo then does nothing.
        if (m_AllObj != null)
        {
            foreach (var item in m_AllObj)
            {
                item.gameObject.SetActive(_IsOn);
            }
        }
    }



}


/// <summary>
/// 按钮实体类
/// </summary>
public class ToggleDo : ButtonStrategy
{


    Toggle m_Toggle;
    void Start()
    {
        m_Toggle = this.gameObject.GetComponent<Toggle>();


        //先添加Toggle到ToggleGroup，才修改ToggleGroup  
        m_Toggle.group = this.gameObject.transform.parent.GetComponent<ToggleGroup>();



        ObjDo(m_Toggle.isOn);

        m_Toggle.onValueChanged.AddListener(delegate (bool m)
        {
            print(gameObject.name + ":" + m);

            ObjDo(m_Toggle.isOn);
        });
    }





    /// <summary>
    /// ToggleDo does nothing when it is notified.
    /// </summary>
    public override void TheUpdate()
    {
    }
} 
