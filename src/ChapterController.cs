/*
 * On click, turns the name of the button's parent object into a Chapter value and stores it in the
 * shared Globel state. It then copies that chapter's key field into the shared current-key field
 * and loads the SubjectChoice scene. Start attaches the listener. SetCurrentChapter must store the
 * chapter before SetKey runs, because SetKey reads the stored value, and both writes happen before
 * the scene load so the next scene can read them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChapterController : MonoBehaviour {

    Button GQ_LANVEMEX_Btn;

    // Use this for initialization
    void Start () {
        Init();
        
	}

    void Init()
    {
        GQ_LANVEMEX_Btn = GetComponent<Button>();
        GQ_LANVEMEX_Btn.onClick.AddListener(SetCurrentChapter);
    }


    void SetCurrentChapter()
    {
        // Enum.Parse is case-sensitive here and throws for a name that matches no Chapter member.
        // For example, a parent named "ChapterOne " parses after Trim, while "chapterone" throws,
        // so neither global is written and no scene loads.
        Globel.GQ_LANVEMEX_CurrentChapter = (Chapter)System.Enum.Parse(typeof(Chapter), gameObject.transform.parent.name.Trim());
        SetKey(Globel.GQ_LANVEMEX_CurrentChapter);

        // This runs only after both shared fields are set. A parse failure above stops execution
        // before this line, so the button stays on the current scene.
        SceneManager.LoadScene("SubjectChoice");
    }

    /// <summary>
    /// Selects the Globel key field named after the chapter, for each of the twelve listed
    /// chapters. Any other Chapter value goes to default and leaves the current-key field holding
    /// whatever was set before, possibly the previous chapter's keys.
    /// </summary>
    void SetKey(Chapter chapter)
    {
        switch (chapter)
        {
            case Chapter.ChapterOne:
                // The null assignment is immediately overwritten by the next line, so only the
                // chapter's own key field ends up stored.
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterOne_SC_Key;
                break;
            case Chapter.ChapterTwo:
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterTwo_SC_Key;
                break;
            case Chapter.ChapterThree:
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterThree_SC_Key;
                break;
            case Chapter.ChapterFour:
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterFour_SC_Key;
                break;
            case Chapter.ChapterFive:
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterFive_SC_Key;
                break;
            case Chapter.ChapterSix:
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterSix_SC_Key;
                break;
            case Chapter.ChapterSeven:
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterSeven_SC_Key;
                break;
            case Chapter.ChapterEight:
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterEight_SC_Key;
                break;
            case Chapter.ChapterNine:
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterNine_SC_Key;
                break;
            case Chapter.ChapterTen:
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterTen_SC_Key;
                break;
            case Chapter.ChapterEleven:
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterEleven_SC_Key;
                break;
            case Chapter.ChapterTwelve:
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
                Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = Globel.GQ_LANVEMEX_ChapterTwelve_SC_Key;
                break;
            default:
                break;
        }
    }

}
