/*
 * Keeps one true/false flag per name and flips it each time Do is called with that name, passing
 * the new value to a callback. The single instance is fetched or created on demand as a component
 * on a "_WxlBoolChange" object.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class WxlBoolChange : MonoBehaviour
{

    private static WxlBoolChange mInstance;


    /// <summary>
    /// 单例入口
    /// </summary>
    public static WxlBoolChange Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject obj = GameObject.Find("_GameInstance");

                if (obj == null)
                {
                    obj = new GameObject("_GameInstance");
                }

                // An existing "_WxlBoolChange" object is reused where it is and not reparented.
                // Only one created here goes under "_GameInstance".
                GameObject obj2 = GameObject.Find("_WxlBoolChange");
                if (obj2 == null)
                {
                    obj2 = new GameObject("_WxlBoolChange");
                    obj2.transform.parent = obj.transform;
                }
                mInstance = obj2.GetComponent<WxlBoolChange>();
                if (mInstance == null)
                {
                    mInstance = obj2.AddComponent<WxlBoolChange>();
                }
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 所有开关状态的列表
    /// </summary>
    Dictionary<string, Boolean> mAllBoolChange;

    /// <summary>
    /// Builds the empty dictionary that Do reads from its first call.
    /// </summary>
    public WxlBoolChange()
    {
        WxlDebug.Debu.Log("运行同一个方法，在对错之间切换");
        if (mAllBoolChange == null)
        {
            mAllBoolChange = new Dictionary<string, bool>();
        }
        mAllBoolChange.Clear();

    }

    public void Do(string _Name, Action<bool> _Do)
    {

        // Example: calling Do three times with "music" passes true, then false, then true. The
        // first call stores true without flipping.
        if (!mAllBoolChange.ContainsKey(_Name))
        {
            WxlDebug.Debu.Log(_Name,"初始化");
            mAllBoolChange.Add(_Name, true);
            _Do(true);
            return;
        }
        mAllBoolChange[_Name] = !mAllBoolChange[_Name];
        _Do(mAllBoolChange[_Name]); 

    }



}
