/*
 * Observer-style button pair. ButtonCreate stores a state string and calls Notify on every
 * SetState, even when the value is unchanged. ButtonDo shows its objects when clicked and hides
 * them in TheUpdate. Its click handler calls TongZhi on the parent's ButtonManager before
 * ObjDo(true).
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 继承ButtonContext，是Subject对象。
/// </summary>
public class ButtonCreate : ButtonContext
{
    //目标的行为
    private string m_SubjectState;
    public void SetState(string State)
    {
        this.m_SubjectState = State;
        this.Notify();
    }
    public string GetState()
    {
        return m_SubjectState;
    }
}


/// <summary>
/// Observer(观察者)这里是按钮的具体实现
/// </summary>
public class ButtonDo : ButtonStrategy
{
    /// <summary>
    /// Sets only the visibility at start; clicking never changes this field.
    /// </summary>
    public bool m_IsOn;
    ButtonManager m_ButtonCreate;
    Button m_Button;



    // Use this for initialization  
    void Start()
    {
        m_Button = this.gameObject.GetComponent<Button>();


        //获取父物体上的ButtonManager脚本。  
        m_ButtonCreate = this.gameObject.transform.parent.GetComponent<ButtonManager>();



        ObjDo(m_IsOn);

        //按钮点击监听。  
        m_Button.onClick.AddListener(delegate ()
        {
            // A button without a ButtonManager on its parent still shows its objects when clicked.
            if (m_ButtonCreate != null)
            {
                //标记按钮改变。  
                m_ButtonCreate.TongZhi();
            }

            ObjDo(true);

        });
    }
    public override void TheUpdate()
    {
        print(gameObject.name + "关闭物品");
        ObjDo(false);
    }

} 
