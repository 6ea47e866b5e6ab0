/*
 * On Start, gives each direct child that has a Toggle or Button a ToggleDo or ButtonDo, adding one
 * if absent, and attaches it to a shared subject that TongZhi then notifies.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 按钮的管理器
/// </summary>
public class ButtonManager : MonoBehaviour {
    protected ButtonCreate theSubject = new ButtonCreate();

    void Start()
    {
        foreach (Transform temp in gameObject.transform)
        {
            // Toggle is checked first, so a child with both a Toggle and a Button gets only a
            // ToggleDo; children added after Start are never attached.
            if (temp.gameObject.GetComponent<Toggle>() != null)
            {
                if (temp.gameObject.GetComponent<ToggleDo>() == null)
                {
                    temp.gameObject.AddComponent<ToggleDo>();
                }
                theSubject.Attach(temp.gameObject.GetComponent<ToggleDo>());
            }
            else if (temp.gameObject.GetComponent<Button>() != null)
            {
                if (temp.gameObject.GetComponent<ButtonDo>() == null)
                {
                    temp.gameObject.AddComponent<ButtonDo>();
                }
                theSubject.Attach(temp.gameObject.GetComponent<ButtonDo>());
            }
        }
    }

    /// <summary>
    /// 通知操作
    /// </summary>
    public void TongZhi()
    {
        theSubject.Notify();
    }
}
