/// <summary>
/// 答题课程的全局数据：当前章节、各章单选题答案、目录和返回的场景
/// </summary>
public static class Globel
{
    public static string GQ_LANVEMEX_AnswerBySelf = string.Empty;
    public static string GQ_LANVEMEX_Contents = string.Empty;
    // The scene that the contents screen's return button goes back to.
    public static string GQ_LANVEMEX_ForwardScene = string.Empty;
    public static Chapter GQ_LANVEMEX_CurrentChapter;

    // Single-choice answer keys: the current chapter's, and one set per chapter.
    public static string[] GQ_LANVEMEX_CurrentChapter_SC_Keys;
    public static string[] GQ_LANVEMEX_ChapterOne_SC_Key;
    public static string[] GQ_LANVEMEX_ChapterTwo_SC_Key;
    public static string[] GQ_LANVEMEX_ChapterThree_SC_Key;
    public static string[] GQ_LANVEMEX_ChapterFour_SC_Key;
    public static string[] GQ_LANVEMEX_ChapterFive_SC_Key;
    public static string[] GQ_LANVEMEX_ChapterSix_SC_Key;
    public static string[] GQ_LANVEMEX_ChapterSeven_SC_Key;
    public static string[] GQ_LANVEMEX_ChapterEight_SC_Key;
    public static string[] GQ_LANVEMEX_ChapterNine_SC_Key;
    public static string[] GQ_LANVEMEX_ChapterTen_SC_Key;
    public static string[] GQ_LANVEMEX_ChapterEleven_SC_Key;
    public static string[] GQ_LANVEMEX_ChapterTwelve_SC_Key;
}
