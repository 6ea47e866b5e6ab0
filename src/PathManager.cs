/*
 * Holds file locations under Application.persistentDataPath: the targets JSON file and a pictures
 * folder.
 */
using UnityEngine;

public static class PathManager  {

    public static string m_JsonCreatPath = Application.persistentDataPath + "/targets.json";//Json文件存放路径
    public static string m_PicturePath = Application.persistentDataPath + "/ARScanPictures/";//图片路径




}
