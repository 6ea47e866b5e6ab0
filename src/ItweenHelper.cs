/*
 * Thin wrappers that fill iTween argument tables and start shake, path-following and move tweens
 * on a GameObject. Every call reuses one of two static Hashtables, one for paths and one for
 * moves. Each call clears its table before adding keys, because Hashtable.Add throws on a key that
 * is already present. The shorter overloads fix some arguments to defaults and otherwise build the
 * same table as the longer ones.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ItweenHelper
/// iTween 的用法
/// </summary>
public class ItweenHelper : MonoBehaviour
{
    static Hashtable argsPath = new Hashtable();

    /// <summary>
    /// 震动都给定一个数值
    /// </summary>
    /// <param name="n_Obj"></param>
    /// <param name="n_Inx"></param>
    public static void ZhenDong(GameObject n_Obj, float n_Inx)
    {
        if (n_Obj != null)
        {
            // Shakes only along Y, by n_Inx, for one second. A null object is skipped silently.
            iTween.ShakePosition(n_Obj, new Vector3(0, n_Inx, 0), 1);
        }
    }

    /// <summary>
    /// 沿着路线走
    /// </summary>
    /// <param name="n_Obj"></param>
    /// <param name="n_Path"></param>
    /// <param name="n_Speed"></param>
    public static void Path(GameObject n_Obj, Transform[] n_Path, float n_Speed, bool n_Point, bool n_LookAt)
    {

        if (n_Path != null)
        {
            argsPath.Clear();
            argsPath.Add("path", n_Path);
            argsPath.Add("easeType", iTween.EaseType.linear);
            argsPath.Add("speed", n_Speed);
            argsPath.Add("movetopath", n_Point);//不是当前的对象要走到路线的开始点
            argsPath.Add("orienttopath", n_LookAt);//摄像机进行平滑的轨迹转换
            iTween.MoveTo(n_Obj, argsPath);
        }
        else
        {
            // A null path only logs and starts no tween.
            WXLLibs.Debuger.Log("没有路径");
        }

    }

    /// <summary>
    /// Same as the longer overload, with movetopath and orienttopath both true.
    /// </summary>
    public static void Path(GameObject n_Obj, Transform[] n_Path, float n_Speed)
    {

        if (n_Path != null)
        {
            argsPath.Clear();
            argsPath.Add("path", n_Path);
            argsPath.Add("easeType", iTween.EaseType.linear);
            argsPath.Add("speed", n_Speed);
            argsPath.Add("movetopath", true);//不是当前的对象要走到路线的开始点
            argsPath.Add("orienttopath", true);//摄像机进行平滑的轨迹转换
            iTween.MoveTo(n_Obj, argsPath);
        }
        else
        {
            WXLLibs.Debuger.Log("没有路径");
        }

    }
    /// <summary>
    /// 画出一条路线
    /// </summary>
    /// <param name="n_Path"></param>
    public static void DrawPath(Transform[] n_Path)
    {

        if (n_Path != null)
        {
            // Draws the same points twice, as a yellow line and a red path. A null array draws
            // nothing.
            iTween.DrawLine(n_Path, Color.yellow);
            iTween.DrawPath(n_Path, Color.red);

        }
    }
    /// <summary>
    /// MoveTo
    /// </summary>
    static Hashtable argsMove = new Hashtable();
    /// <summary>
    /// n_Move is the loop type name, such as "none" in the short overload. n_V is the point the
    /// object keeps facing while it moves.
    /// </summary>
    public static void MoveTo(GameObject n_Obj, float n_Speed, float n_Time, string Color, float n_YanChi, Vector3 n_V, string n_Move, Vector3 n_MoveTo)
    {
        argsMove.Clear();
        argsMove.Add("easeType", iTween.EaseType.easeInOutExpo);
        argsMove.Add("speed", n_Speed);
        argsMove.Add("time", n_Time);
        argsMove.Add("NamedValueColor", Color);//选择物体的颜色
        argsMove.Add("delay", n_YanChi);
        argsMove.Add("looktarget", n_V);//看目标的旋转操作//其中有个参数：looktarget是用于调整相机的旋转//用法：观察某个目标一直在该对象Y轴的正前方
        argsMove.Add("loopType", n_Move);
        //请求返回
        argsMove.Add("onstart", "AnimationStart");
        // iTween calls AnimationStart, AnimationEnd and AnimationUpdate by name on n_Obj, passing
        // 5f, "end" and true. n_Obj needs those methods to react.
        argsMove.Add("onstartparams", 5f);
        argsMove.Add("onstarttarget", n_Obj);
        //请求结束
        argsMove.Add("oncomplete", "AnimationEnd");
        argsMove.Add("oncompleteparams", "end");
        argsMove.Add("oncompletetarget", n_Obj);
        //请求更新
        argsMove.Add("onupdate", "AnimationUpdate");
        argsMove.Add("onupdatetarget", n_Obj);
        argsMove.Add("onupdateparams", true);

        argsMove.Add("position", n_MoveTo);

        iTween.MoveTo(n_Obj, argsMove);
    }

    public static void MoveTo(GameObject n_Obj, float n_Time, Vector3 n_Move)
    {
        argsMove.Clear();
        argsMove.Add("easeType", iTween.EaseType.easeInOutExpo);
        argsMove.Add("time", n_Time);
        argsMove.Add("NamedValueColor", "_SpecColor");//选择物体的颜色
        // The delay is zero, and because looktarget is Vector3.zero the object turns toward the
        // world origin while it moves.
        argsMove.Add("delay", 0);
        argsMove.Add("looktarget", Vector3.zero);//看目标的旋转操作//其中有个参数：looktarget是用于调整相机的旋转//用法：观察某个目标一直在该对象Y轴的正前方
        argsMove.Add("loopType", "none");
        //请求返回
        argsMove.Add("onstart", "AnimationStart");
        argsMove.Add("onstartparams", 5f);
        argsMove.Add("onstarttarget", n_Obj);
        //请求结束
        argsMove.Add("oncomplete", "AnimationEnd");
        argsMove.Add("oncompleteparams", "end");
        argsMove.Add("oncompletetarget", n_Obj);
        //请求更新
        argsMove.Add("onupdate", "AnimationUpdate");
        argsMove.Add("onupdatetarget", n_Obj);
        argsMove.Add("onupdateparams", true);

        argsMove.Add("position", n_Move);

        iTween.MoveTo(n_Obj, argsMove);
    }

    /// <summary>
    /// 选择
    /// </summary>
    public static void Roation()
    {

    }

}
