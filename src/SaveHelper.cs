/*
 * Thin PlayerPrefs wrapper; SaveString writes to disk at once, and GetString returns an empty
 * string for an unknown key.
 */
using UnityEngine;

/// <summary>
/// 本地保存字符串数据，已有的key会被覆盖
/// </summary>
public static class SaveHelper
{
    public static void SaveString(string n_Key, string n_Value)
    {
        PlayerPrefs.SetString(n_Key, n_Value);
        PlayerPrefs.Save();
    }

    public static string GetString(string n_Key)
    {
        return PlayerPrefs.GetString(n_Key);
    }
}
