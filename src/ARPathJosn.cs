/*
 * Replaces the JSON file at PathManager.m_JsonCreatPath with fresh content. ReshJson first deletes
 * any existing file, then serializes a new, unfilled JsonData into m_TargetsJsonData, and finally
 * passes that text to Creates, which writes it as one line.
 */
using System.IO;
using UnityEngine;
using LitJson;
using Junfine.Debuger;
public class ARPathJosn : MonoBehaviour 
{
    private string m_PicturePath = string.Empty;
    private string m_TargetsJsonData = string.Empty;
    /// <summary>
    /// 解析并删除Json文件
    /// </summary>
    void Deletejson()
    {
        FileInfo m_Targets = new FileInfo(PathManager.m_JsonCreatPath);
        if (m_Targets.Exists)
        {
            m_Targets.Delete();
            if (SystemCtrl.GetDebug())
            {
                Debuger.Log("删除的资源" + PathManager.m_JsonCreatPath);
            }  
        }
    }
    /// <summary>
    /// Json进行存储
    /// </summary>
    void JsonDataIntByPicture()
    {
        JsonData mJsonData = new JsonData();
        m_TargetsJsonData = mJsonData.ToJson();
        Debuger.Log("Json保存的路径的数据信息:"+m_TargetsJsonData);
    }
    public static void Creates(string m_Message)
    {
        Debuger.Log("Json保存的路径：" + PathManager.m_JsonCreatPath);
        // OpenOrCreate does not truncate, so writing a shorter text over an old file would leave
        // the old tail behind; deleting the file in ReshJson before this call keeps those bytes
        // from remaining.
        FileStream fs2 = new FileStream(PathManager.m_JsonCreatPath, FileMode.OpenOrCreate);
        StreamWriter sw3 = new StreamWriter(fs2);
        sw3.WriteLine(m_Message);
        // Closing the writer flushes the line and also closes the underlying FileStream.
        sw3.Close();
    }

    /// <summary>
    /// 根据设置的路径，刷新Json文件
    /// </summary>
    public void ReshJson()
    {
        m_PicturePath = PathManager.m_PicturePath;
        Deletejson();
        JsonDataIntByPicture();
        Creates(m_TargetsJsonData);
    }
}
