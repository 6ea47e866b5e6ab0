/*
 * Looks up the asset bundle file for the course named in the static DownCourse and publishes its
 * download address. SetURL sends an asynchronous Find, filtered on CourseName, to the table named
 * by GlobalData.m_BombStartName. The callback takes the first result, stores its file url in the
 * static URL, sets IsDownload and calls BombDownDarta_2.SetCanDownAss(true). DownCourse must be
 * set before SetURL is called, and URL and IsDownload change only when the callback runs, not when
 * SetURL returns.
 */
using cn.bmob.api;
using cn.bmob.http;
using cn.bmob.io;
using cn.bmob.response;
using cn.bmob.exception;
using UnityEngine;


/// <summary>
/// 获取Bmob中的数据
/// </summary>
public class BmobHelper
{
    public static string DownCourse;
    public static string SceneName;
    public static string URL;
    private static BmobHelper instance;
    /// <summary>
    /// Creates the single instance the first time it is read and returns the same one afterwards.
    /// </summary>
    public static BmobHelper Instance{
        get{
            if (instance == null)
            {
                instance = new BmobHelper();
            }

            return instance;
        }
    }

   
     public static bool IsDownload=false;

    /// <summary>
    /// 这种查询方法是异步的，需要添加回调处理，可以传入一个CallBack方法
    /// </summary>
    public void SetURL(BmobUnity myBmobUnity)
    {
        BmobQuery query = new BmobQuery();
        //boolean支持WhereEqualTo\WhereNotEqualTo方法
        //score数值类型支持WhereEqualTo\WhereNotEqualTo\WhereGreaterThan\WhereGreaterThanOrEqualTo\WhereLessThan\WhereLessThanOrEqualTo方法
        //String类型支持WhereEqualTo\WhereNotEqualTo\WhereContainedIn\WhereNotContainedIn方法
        query.WhereEqualTo("CourseName", DownCourse);



        BmobFileData test = new BmobFileData();

        myBmobUnity.Find<BmobFileData>(GlobalData.m_BombStartName, query, (resp1, ex1) =>
        {


            // On an error or an empty result the callback returns early, so URL and IsDownload
            // keep whatever values they had before.
            if (ex1 != null)
            {

                return;
            }
            if (resp1.results == null || resp1.results.Count == 0)
            {
                return;
            }
            // When several records share the course name, only the first one returned is used.
            test = resp1.results[0];
            URL = test.Assetbundle.url;
            if (SystemCtrl.GetDebug())
            {
                WXLLibs.Debuger.Log("SetURL-->>" + URL);

            }
            IsDownload = true;
            BombDownDarta_2.SetCanDownAss(true);

        });

    }


}
