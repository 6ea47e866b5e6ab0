/*
 * Turns IMGUI mouse drags into calls of the two actions set with SetAction. Each drag event is
 * compared to the previous position, so one drag fires the actions repeatedly.
 */
using UnityEngine;

public class WxlMouseCtrl : MonoBehaviour {

    //开始拖拽的位置
    private Vector2 first = Vector2.zero;
    //结束拖拽的位置
    private Vector2 second = Vector2.zero;

    //左右拖拽执行的东东
    private System.Action left;
    private System.Action right;

    private bool isUse = true;

    private void OnGUI()
    {

        if (isUse)
        {
            if (Event.current.type == EventType.MouseDown)
            {
                first = Event.current.mousePosition;
            }

            if (Event.current.type == EventType.MouseDrag)
            {
                second = Event.current.mousePosition;
                // GUI y grows downward, so moving left or up calls left and moving right or down
                // calls right; a diagonal move calls two actions, and an up-left move calls left
                // twice.
                if (second.x < first.x)
                {
                    ToDo(left);
                    WxlDebug.Debu.Log("a");
                }

                if (second.x > first.x)
                {
                    ToDo(right);
                    WxlDebug.Debu.Log("b");
                }

                if (second.y < first.y)
                {
                    ToDo(left);
                    WxlDebug.Debu.Log("c");
                }

                if (second.y > first.y)
                {
                    ToDo(right);
                    WxlDebug.Debu.Log("d");
                }
               // Moving the reference point makes each event measure only the step since the last
               // one.
               first = second;
            }
        }
        
        



    }

    public void SetCanDo(bool isCanDo)
    {
        isUse = isCanDo;
    }

    /// <summary>
    /// 设置动作
    /// </summary>
    /// <param name="left"></param>
    /// <param name="right"></param>
    public void SetAction(System.Action left, System.Action right)
    {
        this.left = left;
        this.right = right;
    }

    private void ToDo(System.Action toDo)
    {
        if (toDo != null)
        {
            toDo();
        }
    }

}
