/*
 * Looks up objects under this transform by fixed relative paths to set the title text and to show
 * or hide the back button; a missing title is logged, and a missing back button is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI管理器（GameLoop/UIManager）：实验标题、二维界面路径、返回按钮
/// </summary>
public class WxlUIManager : MonoBehaviour
{
    private string base2DPath = "UI/CanvasMenuCtr/";                        //二维界面相对本物体的路径
    private string mainNamePath = "UI/CanvasMenu/MainPanel/mian_windows/MainName";   //标题文字

    /// <summary>
    /// 设置实验标题
    /// </summary>
    public void SetMainName(string name)
    {
        Transform mainName = transform.Find(mainNamePath);
        if (mainName != null && mainName.GetComponent<Text>() != null)
        {
            mainName.GetComponent<Text>().text = name;
        }
        else
        {
            WxlDebug.Debu.Log("没有标题文字", mainNamePath);
        }
    }

    /// <summary>
    /// 二维界面的路径（相对 UIManager）
    /// </summary>
    public string Get2DPath()
    {
        // The path ends with a slash so callers can append a child name, as SetBackBtnShow does
        // with Back.
        return base2DPath;
    }

    /// <summary>
    /// 返回按钮（UI/CanvasMenuCtr/Back）的显示隐藏
    /// </summary>
    public void SetBackBtnShow(bool isShow)
    {
        Transform back = transform.Find(base2DPath + "Back");
        if (back != null)
        {
            back.gameObject.SetActive(isShow);
        }
    }
}
