/*
 * Static helpers for Unity scenes: screen orientation, finding or ensuring components,
 * platform-specific content and persistent-data URIs, null-tolerant destruction, child lookup and
 * parsing "x,y,z" strings into rounded vectors. ManagerIntance builds on AddManager, Add builds on
 * AddComponent and StrToVector3 builds on Float, while the other helpers stand alone.
 */
using UnityEngine;
using System;
using System.IO;

public class DraUtil
{
    public static void ChackLog()
    {
        WxlDebug.Debu.EnableLog(true,true, Application.persistentDataPath+"/Debu.txt");
    }
    public static void AutoLeft()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
    public static void AutoUp()
    {
        Screen.orientation = ScreenOrientation.Portrait;
    }

    //快速返回一个管理器GameLoop//重用捡测检查避免重新生成,可重载指定脚本
    public static T ManagerIntance<T>(string obj = null) where T : Component
    {
        // Returns null when no object named GameLoop exists; with obj, the path "GameLoop/obj" is
        // searched, and a missing child also yields null rather than falling back to GameLoop
        // itself.
        GameObject m_gameManager = GameObject.Find("GameLoop");
        if (obj != null && m_gameManager != null)
        {
            GameObject m_gameManager1 = GameObject.Find("GameLoop/" + obj);
            return AddManager<T>(m_gameManager1);
        }
        return AddManager<T>(m_gameManager);
    }
    public static T AddManager<T>(GameObject go) where T : Component
    {
        if (go != null)
        {
            T[] ts = go.GetComponents<T>();
            // Keeps the first component and destroys the extras so only one remains; Destroy is
            // deferred to the end of the frame, so the extras still exist during this call.
            if (ts.Length >= 1)
            {
                if (ts.Length > 1) { for (int i = 1; i < ts.Length; i++) { if (ts[i] != null) { GameObject.Destroy(ts[i]); } } }
                return ts[0];
            }
            else
            {
                return go.gameObject.AddComponent<T>();
            }
        }
        else return null;
    }
    public static T AddComponent<T>(GameObject go) where T : Component
    {
        if (go != null)
        {
            T[] ts = go.GetComponents<T>();
            // Unlike AddManager, every existing T is removed and a new one is added, so the caller
            // always gets a fresh instance with default fields.
            for (int i = 0; i < ts.Length; i++) { if (ts[i] != null) { GameObject.Destroy(ts[i]); } }
            return go.gameObject.AddComponent<T>();
        }
        else return null;
    }

    //自动赋值  
    public static T Add<T>(Transform go) where T : Component
    {
        // go must not be null, since go.gameObject is read before AddComponent's null check.
        return AddComponent<T>(go.gameObject);
    }

    //快速获取一个相对路径下的连接地址
    public static Uri AppContentDataUri
    {
        get
        {
            // The trailing slash lets a relative name resolve inside the folder, as in new
            // Uri(base, "a.txt"); on Android the jar:file form points into the assets folder of
            // the archive at dataPath.
            string p = Application.dataPath;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                var builder = new UriBuilder { Scheme = "file", Path = Path.Combine(p, "Raw/") };
                return builder.Uri;
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                return new Uri("jar:file://" + p + "!/assets/");
            }
            else
            {
                var builder = new UriBuilder { Scheme = "file", Path = Path.Combine(p, "StreamingAssets/") };
                return builder.Uri;
            }
        }
    }

    //快速读取一个相对路径下的连接地址（常用于加载资源）
    public static Uri AppPersistentDataUri
    {
        get
        {
            var builder = new UriBuilder { Scheme = "file", Path = Application.persistentDataPath + "/" };
            return builder.Uri;
        }
    }

    //安全摧毁
    public static void SafeDestroy(GameObject go)
    {
        if (go != null)
            GameObject.Destroy(go);
    }
    public static void SafeDestroy(Transform go)
    {
        if (go != null)
            SafeDestroy(go.gameObject);
    }

    //清理内存
    public static void ClearMemory()
    {
        // The AsyncOperation returned by UnloadUnusedAssets is not waited on, so unloading may
        // finish after this returns.
        GC.Collect(); Resources.UnloadUnusedAssets();
    }

    //快速获取子节点组件
    public static T Get<T>(GameObject go, string subnode) where T : Component
    {
        if (go != null)
        {
            // subnode may be a slash-separated path; null comes back for a null go, a missing
            // child or a child without T.
            Transform sub = go.transform.FindChild(subnode);
            if (sub != null) return sub.GetComponent<T>();
        }
        return null;
    }

    //快速获取子节点组件
    public static T Get<T>(Component go, string subnode) where T : Component
    {
        if (go != null)
        {
            Transform sub = go.transform.FindChild(subnode);
            if (sub != null) return sub.GetComponent<T>();
        }
        return null;
    }

    //快速查找相对路径节点
    public static GameObject FindPeer(GameObject go, string subnode)
    {
        return FindPeer(go.transform, subnode);
    }
    //快速查找相对路径节点
    public static GameObject FindPeer(Transform go, string subnode)
    {
        // Searches among the siblings through the parent, so go needs a parent; go itself matches
        // when subnode is its own name.
        Transform sub = go.parent.FindChild(subnode);
        if (sub == null) return null;
        return sub.gameObject;
    }

    //快速查找子节点
    public static GameObject FindChild(GameObject go, string subnode)
    {
        return FindChild(go.transform, subnode);
    }
    //快速查找子节点
    public static GameObject FindChild(Transform go, string subnode)
    {
        Transform sub = go.FindChild(subnode);
        if (sub == null) return null;
        return sub.gameObject;
    }

    //坐标格式设定
    public static Vector3 StrToVector3(string position, char c = ',')
    {
        // Expects at least three parts and ignores any extra ones; "1.5,2.25,3.456" gives (1.5,
        // 2.25, 3.46).
        string[] s = position.Split(c);
        float x = Float(s[0]);
        float y = Float(s[1]);
        float z = Float(s[2]);
        return new Vector3(x, y, z);
    }
    public static float Float(object o)
    {
        // Convert.ToSingle parses strings with the current culture, and Math.Round then keeps two
        // decimals, so 1.236 becomes 1.24.
        return (float)Math.Round(Convert.ToSingle(o), 2);
    }

}
