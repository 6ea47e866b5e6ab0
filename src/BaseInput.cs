/*
 * Abstract MonoBehaviour base that makes every subclass supply Unity's Awake, Start and Update
 * callbacks; it holds no state or logic itself.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class BaseInput : MonoBehaviour
{
    //--------------------------------------------------------------------------------
    //功能：所有需要打开视频的父类
    //--------------------------------------------------------------------------------

    /// <summary>
    /// 初始化
    /// </summary>
    public abstract void Awake();

    /// <summary>
    /// Unity calls Start once, after Awake and before the first Update.
    /// </summary>
    public abstract void Start();

    public abstract void Update();

}
