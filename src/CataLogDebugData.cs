/*
 * Holds the book list as one static string, which stays empty until it is set, together with a
 * static map from textbook id to that book's data string, shared across the whole process.
 */
using System.Collections.Generic;

/// <summary>
/// 书本目录数据：书单以及每本书的数据（按textbookId）
/// </summary>
public static class CataLogDebugData
{
    static string m_BookList = string.Empty;

    public static Dictionary<string, string> m_IdVsData = new Dictionary<string, string>();

    public static string GetBookList()
    {
        return m_BookList;
    }

    public static void SetBookList(string n_BookList)
    {
        m_BookList = n_BookList;
    }
}
