/*
 * Static helpers that read values out of JSON text with LitJson, plus a few that map one name to
 * another. Most readers parse the text again on each call and expect a top-level object. The list,
 * dictionary and lookup methods walk the array under the "data" member and pull one or two string
 * fields from each element. InitJosonData copies selected top-level members into
 * TheGlobalDataManager's static fields. UseBookidGetBookname finds a book's name in
 * CataLogDebugData.GetBookList() through GetDataNameById, and UsePicNameGetSceneName and
 * GetImageTargetName work on plain names.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
public class JosnHelper
{
    /// <summary>
    /// 将接受到的图片名字使用,进行分割
    /// </summary>
    /// <param name="data">后台接受到的数据</param>
    /// <returns></returns>
    public static List<string> JosnDataForPic(string data)
    {
        List<string> PicList = new List<string>();
        // An empty input gives null rather than an empty list, so callers must check for null.
        // Otherwise each comma-separated piece is trimmed and kept, empty pieces included: " a,
        // b,,c" gives ["a", "b", "", "c"].
        if (data != string.Empty)
        {
            string[] temp = data.Split(new char[] { ',' });
            for (int i = 0; i < temp.Length; i++)
            {
                PicList.Add(temp[i].Trim());
            }
            return PicList;
        }
        return null;
    }
    /// <summary>
    /// 传入获取的json数据进行解析
    /// </summary>
    /// <param name="m_Josn">解析的Josn数据</param>
    /// <param name="m_Name">需要的数据名称</param>
    /// <returns>获取的数据名</returns>
    public static string JosnDataAnalysis(string m_Josn, string m_Name)
    {
        // Reads one top-level member. The result stays an empty string when that member is missing
        // or its value is null.
        string m_Data = string.Empty;
        JsonData m_jd = JsonMapper.ToObject(m_Josn);

        if (m_jd.ContainsKey(m_Name) && m_jd[m_Name] != null)
        {
            // The cast needs the member to hold a JSON string; a number or other type makes it
            // throw instead of giving an empty result.
            string temp_Data = (string)m_jd[m_Name];
            m_Data = temp_Data;
        }
        return m_Data;
    }
    /// <summary>
    /// 传入获取的json数据进行解析
    /// </summary>
    /// <param name="m_Josn">解析的Josn数据</param>
    /// <param name="m_Name">需要的数据名称</param>
    /// <returns>获取的数据名</returns>
    public static string JosnDataAnalysisByName(string m_Josn, string m_Name)
    {
        // Same steps and result as JosnDataAnalysis: a missing or null member gives an empty
        // string, and a non-string value makes the cast throw.
        string m_Data = string.Empty;
        JsonData m_jd = JsonMapper.ToObject(m_Josn);

        if (m_jd.ContainsKey(m_Name) && m_jd[m_Name] != null)
        {
            string temp_Data = (string)m_jd[m_Name];

            m_Data = temp_Data;
        }
        return m_Data;
    }
    /// <summary>
    /// 初始化全局的数据
    /// </summary>
    /// <param name="m_Josn">全局的数据</param>
    public static void InitJosonData(string m_Josn)
    {
        // Each read parses m_Josn again, so the same text is parsed six times. Any absent member
        // comes back as an empty string, and that empty string replaces the global's previous
        // value.
        TheGlobalDataManager.root = JosnDataAnalysis(m_Josn, "root");
        TheGlobalDataManager.token = JosnDataAnalysis(m_Josn, "token");
        TheGlobalDataManager.uid = JosnDataAnalysis(m_Josn, "uid");
        TheGlobalDataManager.matchPicName = JosnDataAnalysis(m_Josn, "matchPicName");
        // Both matchPicName and PicName are filled from the same "matchPicName" member, so the two
        // globals start out equal until GetImageTargetName changes matchPicName.
        TheGlobalDataManager.PicName = JosnDataAnalysis(m_Josn, "matchPicName");
        TheGlobalDataManager.sysModel = JosnDataAnalysis(m_Josn, "sysModel");
    }
    /// <summary>
    /// 使用key名字获取数据
    /// </summary>
    /// <param name="m_Josn">全部的数据</param>
    /// <param name="m_Name">key值</param>
    /// <returns>返回key值的数据</returns>
    public static string UseKeyNameGet(string m_Josn, string m_Name)
    {
        var m_Data = string.Empty;
        JsonData m_jd = JsonMapper.ToObject(m_Josn);

        // Unlike JosnDataAnalysis, the key is looked up inside the object under the top-level
        // "data" member. For example, {"data":{"uid":"7"}} with "uid" gives "7", and an absent or
        // null key gives an empty string.
        JsonData data = m_jd["data"];
        if (data.ContainsKey(m_Name) && data[m_Name] != null)
        {
            m_Data = (string)data[m_Name];
            return m_Data;
        }
        return m_Data;
    }


    /// <summary>
    /// 获取下载的当前工作的数据
    /// </summary>
    /// <param name="m_Josn"></param>
    /// <param name="m_Name"></param>
    /// <returns></returns>
    public static string GetBmobDownData(string m_Josn, string m_Name)
    {
        // Every field below is read and cast before m_Name is looked at. So the response must
        // carry all of them with the expected types (code, res_type and read_num as integers, the
        // rest as strings) for any single field to be returned.
        var m_Data = string.Empty;
        JsonData m_jd = JsonMapper.ToObject(m_Josn);
        // 获得code
        int code = (int)m_jd["code"];
        string msg = (string)m_jd["msg"];
        JsonData mData = m_jd["data"];
        int res_type = (int)mData["res_type"];
        string res_url = (string)mData["res_url"];
        int read_num = (int)mData["read_num"];
        string matchPicId = (string)mData["matchPicId"];
        string matchPicUrl = (string)mData["matchPicUrl"];
        string matchPicName = (string)mData["matchPicName"];
        string id = (string)mData["id"];
        string picName = (string)mData["picName"];
        string tb_id = (string)mData["tb_id"];
        string res_name = (string)mData["res_name"];
        // The switch only turns the chosen value into text: "read_num" with a read_num of 12 gives
        // "12". A name not listed in the cases leaves the result as an empty string.
        switch (m_Name)
        {
            case "code":
                m_Data = code.ToString();
                break;
            case "msg":
                m_Data = msg.ToString();
                break;
            case "res_type":
                m_Data = res_type.ToString();
                break;
            case "res_url":
                m_Data = res_url.ToString();
                break;
            case "read_num":
                m_Data = read_num.ToString();
                break;
            case "matchPicId":
                m_Data = matchPicId.ToString();
                break;
            case "matchPicUrl":
                m_Data = matchPicUrl.ToString();
                break;
            case "matchPicName":
                m_Data = matchPicName.ToString();
                break;
            case "id":
                m_Data = id.ToString();
                break;
            case "picName":
                m_Data = picName.ToString();
                break;
            case "tb_id":
                m_Data = tb_id.ToString();
                break;
            case "res_name":
                m_Data = res_name.ToString();
                break;
        }
        return m_Data;
    }

    /// <summary>
    /// 获取图片的相关数据
    /// </summary>
    /// <param name="m_Json"></param>
    /// <param name="m_Name"></param>
    public static void BookAnalysis(string m_Json, string m_Name)
    {
        // Returns nothing. Its casts complete only when code is an integer, msg is a string, and
        // each "data" element holds textbookId, author, cover_pic and tname as strings.
        JsonData m_jd = JsonMapper.ToObject(m_Json);
        int code = (int)m_jd["code"];
        string msg = (string)m_jd["msg"];
        // 获得code
        JsonData mData = m_jd["data"];
        for (int i = 0; i < mData.Count; i++)
        {
            string textbookId = (string)mData[i]["textbookId"];
            string author = (string)mData[i]["author"];
            string cover_pic = (string)mData[i]["cover_pic"];
            string tname = (string)mData[i]["tname"];
        }
    }



    /// <summary>
    /// 整个文件的解析
    /// </summary>
    /// <param name="m_Json"></param>
    public static void BookDataAnalysis(string m_Json)
    {
        // As in BookAnalysis, nothing is returned. Each element must hold the listed string fields
        // (res_num included), with res_type, resModel and read_num as integers and collect as a
        // boolean, or the matching cast throws.
        JsonData m_jd = JsonMapper.ToObject(m_Json);
        int code = (int)m_jd["code"];
        string msg = (string)m_jd["msg"];
        // 获得code
        JsonData mData = m_jd["data"];
        for (int i = 0; i < mData.Count; i++)
        {
            string tb_id = (string)mData[i]["tb_id"];
            string res_name = (string)mData[i]["res_name"];
            string res_num = (string)mData[i]["res_num"];
            string res_chapter = (string)mData[i]["res_chapter"];
            string resourceId = (string)mData[i]["resourceId"];
            int res_type = (int)mData[i]["res_type"];
            string res_url = (string)mData[i]["res_url"];
            int resModel = (int)mData[i]["resModel"];
            string matchPicId = (string)mData[i]["matchPicId"];
            string matchPicUrl = (string)mData[i]["matchPicUrl"];
            string matchPicName = (string)mData[i]["matchPicName"];
            int read_num = (int)mData[i]["read_num"];
            string picName = (string)mData[i]["picName"];
            bool isCollect = (bool)mData[i]["collect"];
        }
    }
    /// <summary>
    /// 这是用id,首先找出对应的ID是谁然后将指定字段的值提出来
    /// </summary>
    /// <param name="m_Json"></param>
    /// <param name="m_Set"></param>
    /// <param name="m_SetName"></param>
    /// <param name="m_Get"></param>
    /// <returns></returns>
    public static string GetDataNameById(string m_Json, string m_Set, string m_SetName, string m_Get)
    {
        // null, not an empty string, signals either empty input or no element whose m_SetName
        // field equals m_Set.
        string m_Data = null;
        if (m_Json != string.Empty)
        {
            JsonData m_jd = JsonMapper.ToObject(m_Json);
            JsonData mData = m_jd["data"];

            // Linear scan where break keeps the first match. For example, m_Set "b1", m_SetName
            // "textbookId" and m_Get "tname" over
            // [{"textbookId":"a1","tname":"X"},{"textbookId":"b1","tname":"Y"}] returns "Y", and a
            // later element with the same id would be ignored. Elements whose m_SetName field is
            // null are skipped.
            for (int i = 0; i < mData.Count; i++)
            {
                if (mData[i][m_SetName] != null)
                {
                    string name = (string)mData[i][m_SetName];
                    if (name == m_Set)
                    {
                        m_Data = (string)mData[i][m_Get];
                        break;
                    }
                }
            }
        }
        return m_Data;
    }
    /// <summary>
    /// 使用键名得到相应值
    /// </summary>
    /// <param name="m_Json"></param>
    /// <param name="m_Name"></param>
    /// <returns></returns>
    public static List<string> GetDataByName(string m_Json, string m_Name)
    {
        // Always returns a list, never null. It is empty for empty input; otherwise it holds the
        // m_Name strings of the "data" elements in array order, with null values left out and
        // duplicates kept.
        List<string> m_Data = new List<string>();
        if (m_Json != string.Empty)
        {
            JsonData m_jd = JsonMapper.ToObject(m_Json);
            JsonData mData = m_jd["data"];
            for (int i = 0; i < mData.Count; i++)
            {
                if (mData[i][m_Name] != null)
                {
                    var temp = (string)mData[i][m_Name];
                    if (temp != null)
                    {
                        m_Data.Add(temp.ToString());
                    }
                }
            }
            return m_Data;
        }
        return m_Data;
    }
    /// <summary>
    /// 获取数据集合
    /// </summary>
    /// <param name="m_Json"></param>
    /// <param name="m_A"></param>
    /// <param name="m_B"></param>
    /// <returns></returns>
    public static Dictionary<string, string> GetDataDic(string m_Json, string m_A, string m_B)
    {
        // Maps each element's m_A value to its m_B value where both are non-null: m_A "id" and m_B
        // "name" over [{"id":"1","name":"A"}] gives {"1":"A"}. Dictionary.Add throws
        // ArgumentException when two elements share an m_A value, so that field must be unique
        // across the array.
        Dictionary<string, string> m_Data = new Dictionary<string, string>();
        if (m_Json != string.Empty)
        {
            JsonData m_jd = JsonMapper.ToObject(m_Json);
            JsonData data = m_jd["data"];

            for (int i = 0; i < data.Count; i++)
            {
                if (data[i][m_B] != null && data[i][m_A] != null)
                {
                    string nameA = (string)data[i][m_A];
                    string nameB = (string)data[i][m_B];
                    m_Data.Add(nameA, nameB);
                }
            }

        }
        return m_Data;
    }

    /// <summary>
    /// 得到保存资源的key值和
    /// </summary>
    /// <param name="m_Json"></param>
    /// <param name="m_A"></param>
    /// <param name="m_B"></param>
    /// <returns></returns>
    public static Dictionary<string, string> GetDataDicPath(string m_Json, string m_A, string m_B)
    {
        Dictionary<string, string> m_Data = new Dictionary<string, string>();
        if (m_Json != string.Empty)
        {
            JsonData m_jd = JsonMapper.ToObject(m_Json);
            JsonData data = m_jd["data"];

            for (int i = 0; i < data.Count; i++)
            {
                if (data[i][m_B] != null && data[i][m_A] != null)
                {
                    // The key is the path GlobalPathHelper.AssFengMianPath builds from the m_A
                    // value. Two elements whose values give the same path make Add throw, as in
                    // GetDataDic.
                    string nameA = GlobalPathHelper.AssFengMianPath((string)data[i][m_A]);
                    string nameB = (string)data[i][m_B];

                    m_Data.Add(nameA, nameB);
                }
            }

        }
        return m_Data;
    }
    /// <summary>
    /// 这是得到资源包保存的路径因为他的封面比较特殊，这是一个专门的方法
    /// </summary>
    /// <param name="m_Json"></param>
    /// <param name="m_A"></param>
    /// <param name="m_B"></param>
    /// <returns></returns>
    public static Dictionary<string, string> GetbooklistDicPath(string m_Json, string m_A, string m_B)
    {
        Dictionary<string, string> m_Data = new Dictionary<string, string>();
        if (m_Json != string.Empty)
        {
            JsonData m_jd = JsonMapper.ToObject(m_Json);
            JsonData data = m_jd["data"];

            for (int i = 0; i < data.Count; i++)
            {
                if (data[i][m_B] != null && data[i][m_A] != null)
                {
                    // Same as GetDataDicPath, except the key comes from
                    // GlobalPathHelper.BookListFenmainPic.
                    string nameA = GlobalPathHelper.BookListFenmainPic((string)data[i][m_A]);
                    string nameB = (string)data[i][m_B];

                    m_Data.Add(nameA, nameB);
                }
            }

        }
        return m_Data;
    }

    /// <summary>
    /// 得到数据的总数量
    /// </summary>
    /// <param name="m_Json"></param>
    /// <returns></returns>
    public static int GetCount(string m_Json)
    {
        // Returns the number of entries under "data". There is no empty-input check here, unlike
        // in the list and dictionary readers.
        JsonData m_jd = JsonMapper.ToObject(m_Json);
        JsonData data = m_jd["data"];
        return data.Count;
    }
    /// <summary>
    /// 得到扫描图片的时候应该获取的名字
    /// </summary>
    /// <param name="m_ImageName"></param>
    public static void GetImageTargetName(string m_ImageName)
    {
        // Overwrites the global matchPicName that InitJosonData filled; PicName is left as it was.
        TheGlobalDataManager.matchPicName = m_ImageName;
        Junfine.Debuger.Debuger.Log("得到真实的下载课程名称：" + m_ImageName);
    }
    /// <summary>
    /// 使用图片的名字得到相应的场景的名字
    /// </summary>
    /// <param name="m_PicName"></param>
    /// <returns></returns>
    public static string UsePicNameGetSceneName(string m_PicName)
    {
        string m_Temp = string.Empty;
        // Each listed case either sets the scene name to the picture name itself or, for
        // AR_yundongke001, leaves it empty so the fallback below does the same. So
        // "AR_yundongke003" gives "AR_yundongke003", and an unlisted "Foo" gives "Foo".
        switch (m_PicName)
        {
            /*人教版小学数学第十一册动物运动会几百加减法*/
            case "AR_yundongke001":
                break;
            /*人教版小学数学第十一册动物运动会平行四边形的认识*/
            case "AR_yundongke002":
                m_Temp = "AR_yundongke002";
                break;
            /*人教版小学数学第十一册动物运动会长方形的认识*/
            case "AR_yundongke003":
                m_Temp = "AR_yundongke003";
                break;
            /*人教版小学数学第十一册动物运动会正方形的认识*/
            case "AR_yundongke004":
                m_Temp = "AR_yundongke004";
                break;
            /*人教版小学数学第十一册动物运动会认识角*/
            case "AR_yundongke005":
                m_Temp = "AR_yundongke005";
                break;
            /*人教版小学数学第十一册动物运动会角的分类*/
            case "AR_yundongke006":
                m_Temp = "AR_yundongke006";
                break;


        }
        // Fallback for unlisted names and for AR_yundongke001: the picture name is used as the
        // scene name. An empty input still returns an empty string.
        if (m_Temp == string.Empty)
        {
            m_Temp = m_PicName;
        }
        Debug.Log("利用图片名字得到的场景的名字为：" + m_Temp);
        return m_Temp;
    }

    /// <summary>
    /// 利用bookid得到课程的名字
    /// </summary>
    /// <param name="m_Id"></param>
    /// <returns></returns>
    public static string UseBookidGetBookname(string m_Id)
    {
        // The id "FreeAssBookList" never reaches the book list and gets a fixed label. Any other
        // id is matched against textbookId in the book list and that book's tname is returned, or
        // null when no book has the id.
        if (m_Id == "FreeAssBookList")
        {
            return "免费体验资源";

        }
        return GetDataNameById(CataLogDebugData.GetBookList(), m_Id, "textbookId", "tname");
    }
}
