/*
 * Saves and restores catalog data through SaveHelper. The book list goes under "MainData" and each
 * book's data under its id. GetData restores the list, reads the textbookId values from it, and
 * loads each id's data into m_IdVsData.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataHelper : MonoBehaviour
{
    public static void SaveData()
    {
        SaveHelper.SaveString("MainData", CataLogDebugData.GetBookList());
        foreach (string item in CataLogDebugData.m_IdVsData.Keys)
        {
            SaveHelper.SaveString(item, CataLogDebugData.m_IdVsData[item]);
        }
    }

    public static void GetData()
    {
        CataLogDebugData.SetBookList(SaveHelper.GetString("MainData"));
        if (CataLogDebugData.GetBookList() != string.Empty)
        {
            List<string> m_BookId = JosnHelper.GetDataByName(SaveHelper.GetString("MainData"), "textbookId");
            foreach (string item in m_BookId)
            {
                // Dictionary.Add throws on a key that is already present. So m_IdVsData must not
                // already hold these ids, and the saved list must not repeat one.
                CataLogDebugData.m_IdVsData.Add(item, SaveHelper.GetString(item));
            }
        }
    }

}
