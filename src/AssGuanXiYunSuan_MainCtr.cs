/*
 * Runs a table-query screen over a fixed set of eight rows: it filters them by one field and
 * comparison, shows chosen columns of one table, or shows all rows in a joined column order, and
 * draws the result as a grid of Text cells under parentResult. Each query follows one path:
 * destroy the old cells, set wide, gridNum and the panel size and position, then start a coroutine
 * that waits, instantiates gridNum cells through LoadText and writes header and row text by
 * computed index. StudentIDSearch validates input with CheckExit, filters mylist into Resultlist,
 * copies rows into the this* buffers and sets ResultCount before SetText draws them; TouYingSearch
 * and LianJieSearch draw from the column dictionaries and mylist directly. gridNum, ResultCount
 * and the buffers are shared fields that the coroutines read after their waits, so each search
 * must set them before its coroutine resumes. Awake has to run before any search because it loads
 * the cell prefab and builds the data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class AssGuanXiYunSuan_MainCtr : MonoBehaviour
{
    public GameObject testParent;
    /// <summary>
    /// Cell prefab loaded in Awake; LoadText clones it once per grid cell. The index arithmetic in
    /// every fill method assumes each clone holds exactly one Text and that parentResult itself
    /// holds none.
    /// </summary>
    private GameObject textgrid;
    /// <summary>
    /// Container for the result grid. Every search destroys its children, resizes it and adds new
    /// children; the k-th Text found under it is cell k, counted row after row.
    /// </summary>
    public GameObject parentResult;
    /// <summary>
    /// The eight rows built by GreatList, each holding one choice entry together with its student
    /// and course fields. All filters run over it, and the join views read rows 0 to 7 from it
    /// directly.
    /// </summary>
    List<AssGuanXiYunSuan_StydentInfo> mylist;
    /// <summary>
    /// Rows from the latest StudentIDSearch filter; null until the first filter runs, after which
    /// StudentIDSearch empties it at the start of every search instead of replacing it with null.
    /// </summary>
    List<AssGuanXiYunSuan_StydentInfo> Resultlist;
    /// <summary>
    /// Panel of Toggles whose GridLayoutGroup top padding is set by the ThreeToggle2 listener in
    /// Update.
    /// </summary>
    public GameObject ToggleParent;
    /// <summary>
    /// Selects the table for TouYingSearch: 0 uses the student columns, 1 the course columns, 2 the
    /// choice columns.
    /// </summary>
    public Dropdown ThreeToggle2;
    /// <summary>
    /// Number of body rows to draw; set from Resultlist.Count for choice searches and from the
    /// deduplicated listString otherwise, and read later by the SetText writers and by the panel
    /// height.
    /// </summary>
    int ResultCount;
    /// <summary>
    /// Selects the view for LianJieSearch (0, 1 or 2); its change listener also rebuilds the
    /// options of ThreeToggle2_2.
    /// </summary>
    public Dropdown ThreeToggle2_1;
    /// <summary>
    /// Read only when ThreeToggle2_1 is 2, in CaseThree, where its two options pick the 7-column or
    /// the 5-column arrangement.
    /// </summary>
    public Dropdown ThreeToggle2_2;
    public GameObject HintInfoWindows;
    public GameObject errorWindows;
    /// <summary>
    /// Set to true by Error when a search value fails CheckExit; this class only ever sets it to
    /// true.
    /// </summary>
    public bool isError = false;
    private bool threeToggle2ListenerAdded = false;
    private bool threeToggle2_1ListenerAdded = false;
    /// <summary>
    /// Panel width for the next draw; every width assigned below is 120 per column, so 360 for 3
    /// columns, 600 for 5 and 840 for 7.
    /// </summary>
    float wide = 600, height = 350;

    /// <summary>
    /// Number of cells LoadText creates for the next draw. The coroutines read this field after
    /// their waits, so a second search started before that point decides the count for both.
    /// </summary>
    int gridNum = 9;

    /// <summary>
    /// Row buffers for StudentIDSearch results, one slot per row; eight slots hold any subset of
    /// the eight rows in mylist. Display methods read only the first ResultCount slots, so slots
    /// past that keep values from an earlier search without being shown.
    /// </summary>
    private string[] thisProfession = new string[8];
    private string[] thisCourseName = new string[8];
    private string[] thisStuID = new string[8];
    private string[] thisCourseNum = new string[8];
    private string[] thisLevel = new string[8];
    private string[] thisName = new string[8];
    private string[] thisSex = new string[8];
    private int [] thisAge = new int[8];
    private string[] thisGrade = new string[8];
    private List<string> ToggleList = new List<string>();
    /// <summary>
    /// Column tables for TouYingSearch: each maps a header label to that column's values in row
    /// order, for the student (4 rows), course (3 rows) and choice (8 rows) tables. Built once in
    /// CreatToggleDic.
    /// </summary>
    Dictionary<string, string[]> myToggleDic1 = new Dictionary<string, string[]>();
    Dictionary<string, string[]> myToggleDic2 = new Dictionary<string, string[]>();
    Dictionary<string, string[]> myToggleDic3 = new Dictionary<string, string[]>();
    /// <summary>
    /// Header labels for the three tables; they are both the text of header cells and the keys of
    /// the dictionaries above, so the names TouYingSearch receives must match them exactly.
    /// </summary>
    string[] ToggleOne = { "学号", "姓名", "性别", "年龄", "班级" };
    string[] ToggleTwo = { "课程号", "课程名", "系别" };
    string[] ToggleThree = { "学号", "课程号", "等级" };
    /// <summary>
    /// Student table columns as parallel arrays: index i of each array is the same student.
    /// </summary>
    string[] ToggleStuNumOne = { "S1", "S2", "S3", "S4" };
    string[] TogglemName = { "李燕", "吴迪", "贝宁", "赵冰" };
    string[] TogglemSex = { "女", "男", "男", "女" };
    string[] TogglemAge = { "20", "19", "21", "18" };
    string[] TogglemGrade = { "99881", "04651", "04263", "02471" };
    /// <summary>
    /// Course table columns, parallel by course.
    /// </summary>
    string[] ToggleCoureNumOne = { "C1", "C2", "C3" };
    string[] ToggleCoureName = { "电路基础", "数据结构", "概率统计" };
    string[] TogglemProfession = { "物理", "计算机", "数学" };
    /// <summary>
    /// Choice table columns, parallel by row; their row order matches the order of the rows
    /// GreatList adds to mylist.
    /// </summary>
    string[] ToggleStuNumTwo = { "S1", "S1", "S2", "S2", "S2", "S3", "S3", "S4" };
    string[] ToggleCoureNumTwo = { "C1", "C3", "C1", "C2", "C3", "C1", "C2","C3" };
    string[] ToggleLevel = { "A", "B", "B", "A", "B", "C", "A", "C" };

    /// <summary>
    /// Allowed values for CheckExit, one list per searchable field. A search value must equal an
    /// entry here even for range comparisons, so an age outside these four values is rejected
    /// rather than compared.
    /// </summary>
    string[] XuehaoP = { "S1", "S2", "S3", "S4" };
    string[] NameP = { "李燕", "吴迪", "贝宁", "赵冰" };
    string[] SexP = { "女", "男" };
    string[] AgeP = { "20", "19", "21", "18" };
    string[] GradeP = { "99881", "04651", "04263", "02471" };
    string[] GradeNumP = { "C1", "C2", "C3" };
    string[] GradeNameP = { "电路基础", "数据结构", "概率统计" };
    string[] professionP = { "物理", "计算机", "数学" };
    string[] levelP = { "A", "B", "C" };
    /// <summary>
    /// First row per distinct key, filled by CalculateResultCount; SetCourseChoosingInfo and
    /// SetCourseInfo copy their buffers from it.
    /// </summary>
    List<AssGuanXiYunSuan_StydentInfo> listString = new List<AssGuanXiYunSuan_StydentInfo>();

    /// <summary>
    /// Shows the error panel and raises isError. Callers then skip the filter, leaving Resultlist
    /// as it was: empty once StudentIDSearch has cleared it, or null before any filter has run.
    /// </summary>
    private void Error()
    {
        errorWindows.SetActive(true);
        isError = true;
    }

    /// <summary>
    /// Loads the prefab and then the data; both must exist before any public search runs.
    /// CreatToggleDic must run only once, because Dictionary.Add throws on a repeated key.
    /// </summary>
    private void Awake()
    {
        textgrid = (GameObject)Resources.Load("MyText");
        GreatList();
        CreatToggleDic();

    }



    /// <summary>
    /// Wires each header label to its column array. The arrays are stored by reference, so the
    /// dictionaries and the Toggle* fields share the same array objects.
    /// </summary>
    private void CreatToggleDic()
    {
        myToggleDic1.Add(ToggleOne[0], ToggleStuNumOne);
        myToggleDic1.Add(ToggleOne[1], TogglemName);
        myToggleDic1.Add(ToggleOne[2], TogglemSex);
        myToggleDic1.Add(ToggleOne[3], TogglemAge);
        myToggleDic1.Add(ToggleOne[4], TogglemGrade);
        myToggleDic2.Add(ToggleTwo[0], ToggleCoureNumOne);
        myToggleDic2.Add(ToggleTwo[1], ToggleCoureName);
        myToggleDic2.Add(ToggleTwo[2], TogglemProfession);
        myToggleDic3.Add(ToggleThree[0], ToggleStuNumTwo);
        myToggleDic3.Add(ToggleThree[1], ToggleCoureNumTwo);
        myToggleDic3.Add(ToggleThree[2], ToggleLevel);
     
    }

    /// <summary>
    /// Returns true only when checkString equals the last entry of CompareString that starts with
    /// it, so partial or unlisted input is rejected. Example with XuehaoP: "S2" is true; "S" starts
    /// every entry, but the last such entry, "S4", is longer, so it is false; "S5" matches nothing,
    /// so it is false. A null checkString makes IndexOf throw.
    /// </summary>
    private bool CheckExit(string checkString, string[] CompareString)
    {
        int count = 0;
        int beforCount = CompareString.Length;
        int endCount = 0;
        for (int i = 0; i < CompareString.Length; i++)
        {
            // Each entry lacking the string adds 1 (IndexOf gives -1), a prefix match adds 0 and
            // an inner match subtracts its position, so with no match at all count ends equal to
            // beforCount. For "S2" against XuehaoP the steps are +1, 0, +1, +1, giving 3. An exact
            // match elsewhere always keeps count below beforCount, since each other entry adds at
            // most one.
            count -= CompareString[i].IndexOf(checkString);
            // Overwritten by every later entry that begins with the string, so only the last such
            // entry counts.
            if (CompareString[i].IndexOf(checkString) == 0)
            {
                endCount = CompareString[i].Length;
            }
        }
        // Both tests must hold: some entry contains the string, and the last entry beginning with
        // it has the same length, which makes that entry equal to it.
        if (count != beforCount && endCount == checkString.Length)
        {
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Runs a fixed query regardless of name: choice rows with StuID at or after "S1". All eight
    /// rows match, so ResultCount is 8, gridNum is 27 and the panel is 450 high, placed at y = 200
    /// − 225 = −25.
    /// </summary>
    public void tests(string name)
    {
        
        StudentIDSearch("S1", CourseInFo.ChoiceCourseInfo, Character.stuID, MyOperator.MaxAndEqual);

    }

    /// <summary>
    /// Centres the result panel in its parent until the first search moves it.
    /// </summary>
    void Start()
    {
        parentResult.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
    }

    IEnumerator sd()
    {
        yield return new WaitForSeconds(2);
        ToggleList.Clear();
        for (int i = 0; i < ToggleParent.GetComponentsInChildren<Toggle>().Length; i++)
        {
            if (ToggleParent.GetComponentsInChildren<Toggle>()[i].isOn)
            {
                ToggleList.Add(ToggleParent.GetComponentsInChildren<Toggle>()[i].GetComponentInChildren<Text>().text);
            }
            print("ToggleList内容是——" + ToggleList[i]);

        }
        
    }

    /// <summary>
    /// Shows all eight rows of mylist in a column order picked by ThreeToggle2_1, and by
    /// ThreeToggle2_2 when that value is 2; nothing is filtered.
    /// </summary>
    public void LianJieSearch()
    {
        
       
        // Object.Destroy only removes objects at the end of the frame, so childCount stays fixed
        // during this loop and indexing by i reaches every old cell.
        for (int i = 0; i < parentResult.transform.childCount; i++)
        {
            GameObject go = parentResult.transform.GetChild(i).gameObject;
            Destroy(go);
        }
       
        // Values outside 0 to 2 draw nothing, leaving the panel empty after the destroys above.
        // Value 2 goes to CaseThree, which reads the second dropdown.
        switch (ThreeToggle2_1.value)
        {
            case 0:
                CaseZero();
               
                break;
            case 1:
                CaseOne();
                break;
            case 2:
                CaseThree();
                break;
        }
     

    }

    /// <summary>
    /// Replaces the options of dropdownItem with showNames in order and shows the first name as the
    /// caption. The caption line throws on an empty list; the callers here pass one or two names.
    /// Dropdown.value is not changed.
    /// </summary>
    private void UpdateDropdownView(List<string> showNames, Dropdown dropdownItem)
    {
        // 如果选项数据列表不为空，先清理

        dropdownItem.options.Clear();
        {
            Dropdown.OptionData item;
            for (int i = 0; i < showNames.Count; i++)
            {
                item = new Dropdown.OptionData();
                item.text = showNames[i];

                dropdownItem.options.Add(item);
            }
        }
        dropdownItem.captionText.text = showNames[0];
    }
    /// <summary>
    /// Option 0 draws the choice columns first and then the student columns, 7 per row; option 1
    /// draws the choice columns first and then the course columns, 5 per row.
    /// </summary>
    private void CaseThree()
    {
        switch (ThreeToggle2_2.value)
        {
            case 0:
                // 840 is 7 columns × 120. The fill writes cells 0 to 62 (7 headers plus 8 rows ×
                // 7), so of the 70 cells created, the last 7 get no text.
                wide = 840;
                gridNum = 70;
                parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 450);
                StartCoroutine(TouYingSetTextOne(false));
                break;
            case 1:
                // 600 is 5 × 120. The fill uses cells 0 to 44 (5 headers plus 8 × 5), leaving 9 of
                // the 54 cells without text.
                wide = 600;
                gridNum = 54;
                parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 450);
                StartCoroutine(TouYingSetTextTwo(false));
                break;
        }
    }
    /// <summary>
    /// Same grid as CaseThree option 0, but with the student columns first and course number and
    /// level after them. sizeDelta is set before StartCoroutine because the coroutine reads it
    /// before its first yield to place the panel.
    /// </summary>
    private void CaseZero()
    {
        wide = 840;
        gridNum = 70;
        parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 450);
        StartCoroutine(TouYingSetTextOne(true));
    }

    /// <summary>
    /// Writes a 7-column grid: headers in cells 0 to 6, then row j of mylist in cells 7 + 7j to 13
    /// + 7j. An index of true puts the student columns first; false puts the choice columns first.
    /// It needs at least 63 cells and at least eight rows in mylist.
    /// </summary>
    IEnumerator TouYingSetTextOne(bool index)
    {
        print("TouYingSetTextOne");
        float top = parentResult.GetComponent<RectTransform>().sizeDelta.y;
        // The centre of the panel goes to 200 − height / 2, which puts its top edge at y = 200
        // when the pivot is centred; for height 450 that is y = −25.
        parentResult.GetComponent<RectTransform>().localPosition = new Vector3(0, 200 - top / 2, 0);
        // By this point the cells destroyed in LianJieSearch are gone, so GetComponentsInChildren
        // finds only the new cells and their indexes start at 0.
        yield return new WaitForSeconds(0.3f);
        LoadText(parentResult, gridNum);
        yield return new WaitForSeconds(0.3f);

        // Each pass writes header cell i when i is within the label array and rewrites every body
        // cell with the same values, so the outcome equals a single pass.
        for (int i = 0; i < 7; i++)
        {
            Text[] mytext = parentResult.GetComponentsInChildren<Text>();
            if (index)
            {
                //此处为学生表和选课表共同查询
                if (i < 5)
                {
                    mytext[i].text = ToggleOne[i];
                }
                mytext[5].text = "课程号";
                mytext[6].text = "等级";
                for (int j = 0; j < 8; j++)
                {
                    // Example: j = 2 fills cells 21 to 27 from mylist[2], column by column.
                    mytext[7 + 7 * j].text = mylist[j].StuID;
                    mytext[8 + 7 * j].text = mylist[j].mName;
                    mytext[9 + 7 * j].text = mylist[j].Sex;
                    mytext[10 + 7 * j].text = mylist[j].Age.ToString();
                    mytext[11 + 7 * j].text = mylist[j].Grade;
                    mytext[12 + 7 * j].text = mylist[j].CourseNum;
                    mytext[13 + 7 * j].text = mylist[j].Level;
                }
            }
            else
            {
                //此处为学生表和选课表共同查询
                if (i < 3)
                {
                    // Choice-first order: the three ToggleThree labels, then fixed labels for the
                    // student columns in cells 3 to 6.
                    mytext[i].text = ToggleThree[i];
                }
                mytext[3].text = "姓名";
                mytext[4].text = "性别";
                mytext[5].text = "年龄";
                mytext[6].text = "班级";
                for (int j = 0; j < 8; j++)
                {
                    // Body columns follow the headers: StuID, CourseNum and Level, then mName,
                    // Sex, Age and Grade.
                    mytext[7 + 7 * j].text = mylist[j].StuID;
                    mytext[8 + 7 * j].text = mylist[j].CourseNum;
                    mytext[9 + 7 * j].text = mylist[j].Level;
                    mytext[10 + 7 * j].text = mylist[j].mName;
                    mytext[11 + 7 * j].text = mylist[j].Sex;
                    mytext[12 + 7 * j].text = mylist[j].Age.ToString();
                    mytext[13 + 7 * j].text = mylist[j].Grade;
                }
            }
        }
    }
    /// <summary>
    /// Same flow as TouYingSetTextOne with 5 columns: headers in cells 0 to 4, row j in cells 5 +
    /// 5j to 9 + 5j. An index of true puts the course columns first, then StuID and Level; false
    /// puts StuID, CourseNum and Level first, then CourseName and Profession.
    /// </summary>
    IEnumerator TouYingSetTextTwo(bool index)
    {
        print("TouYingSetTextOne");
        float top = parentResult.GetComponent<RectTransform>().sizeDelta.y;
        parentResult.GetComponent<RectTransform>().localPosition = new Vector3(0, 200 - top / 2, 0);
        yield return new WaitForSeconds(0.3f);
        LoadText(parentResult, gridNum);
        yield return new WaitForSeconds(0.3f);

        // As in TouYingSetTextOne, each pass rewrites the same cells, and the result equals one
        // pass.
        for (int i = 0; i < 5; i++)
        {
            Text[] mytext = parentResult.GetComponentsInChildren<Text>();
            if (index)
            {
                //此处为课程表和选课表共同查询
                if (i < 3)
                {
                    mytext[i].text = ToggleTwo[i];
                }
               
                mytext[3].text = "学号";
                mytext[4].text = "等级";

                for (int j = 0; j < 8; j++)
                {

                    // Example: j = 7 fills cells 40 to 44, the last cells the fill touches.
                    mytext[5 + 5 * j].text = mylist[j].CourseNum;
                    mytext[6 + 5 * j].text = mylist[j].CourseName;
                    mytext[7 + 5 * j].text = mylist[j].Profession;
                    mytext[8 + 5 * j].text = mylist[j].StuID;
                    mytext[9 + 5 * j].text = mylist[j].Level;
                }
            }
            else
            {
                //此处为课程表和选课表共同查询
                if (i < 3)
                {
                    mytext[i].text = ToggleThree[i];
                }
               
                mytext[3].text = "课程名";
                mytext[4].text = "系别";
                for (int j = 0; j < 8; j++)
                {
                    mytext[5 + 5 * j].text = mylist[j].StuID;
                    mytext[6 + 5 * j].text = mylist[j].CourseNum;
                    mytext[7 + 5 * j].text = mylist[j].Level;
                    mytext[8 + 5 * j].text = mylist[j].CourseName;
                    mytext[9 + 5 * j].text = mylist[j].Profession;

                }
            }
        }
    }

    /// <summary>
    /// The 5-column view with the course columns first. The panel is 400 high here, against 450 in
    /// the other join views, so it is placed at y = 0.
    /// </summary>
    private void CaseOne()
    {
        wide = 600;
        gridNum = 54;
        parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 400);
        StartCoroutine(TouYingSetTextTwo(true));

    }

    /// <summary>
    /// Draws the selected columns of one table. ActiveName maps column positions 0 to ActiveRowNum
    /// − 1 to header labels, and the dictionary parameter, which hides the field of the same name,
    /// gives each label's values. Num is how many values each column shows: header i goes in cell i
    /// and value j in cell i + ActiveRowNum × (j + 1). Every label must be a key of the table
    /// passed in, or the lookup throws.
    /// </summary>
    IEnumerator SetTextTwo(int ActiveRowNum, Dictionary<int, string> ActiveName, Dictionary<string, string[]> myToggleDic1, int Num)
    {
        for (int i = 0; i < parentResult.transform.childCount; i++)
        {
            GameObject go = parentResult.transform.GetChild(i).gameObject;
            Destroy(go);
        }
        yield return new WaitForSeconds(0.3f);
        LoadText(parentResult, gridNum);
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < ActiveRowNum; i++)
        {
            Text[] mytext = parentResult.GetComponentsInChildren<Text>();
            for (int j = 0; j < Num; j++)
            {
                // Example: two columns with Num = 4 put column 0 in cells 2, 4, 6 and 8 and column
                // 1 in cells 3, 5, 7 and 9, filling all 10 cells of gridNum = 2 × 5.
                mytext[i + ActiveRowNum * j + ActiveRowNum].text = myToggleDic1[ActiveName[i]][j];
            }
            mytext[i].text = ActiveName[i];
        }
    }

   /// <summary>
   /// Shows chosen columns of the table picked by ThreeToggle2. Each table adds one header row to
   /// its row count: 4 student rows give 5 rows of cells, 3 course rows give 4, and 8 choice rows
   /// give 9. Example: three student columns give wide 360, gridNum 15 and height 250, so the panel
   /// sits at y = 75.
   /// </summary>
   public void TouYingSearch(int ActiveRowNum, Dictionary<int, string> ActiveName)
    {
        
        for (int i = 0; i < parentResult.transform.childCount; i++)
        {
            GameObject go = parentResult.transform.GetChild(i).gameObject;
            Destroy(go);
        }
        // 120 per selected column.
        wide = ActiveRowNum * 120;
        switch (ThreeToggle2.value)
        {
            case 0:
                gridNum = ActiveRowNum * 5;
                parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 250);
                StartCoroutine(SetTextTwo(ActiveRowNum,ActiveName, myToggleDic1, 4));
                break;
            case 1:
                gridNum = ActiveRowNum * 4;
                parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 200);
                StartCoroutine(SetTextTwo(ActiveRowNum, ActiveName, myToggleDic2, 3));  
                break;

            case 2:
                gridNum = ActiveRowNum * 9;
                parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 600);
               
                StartCoroutine(SetTextTwo(ActiveRowNum, ActiveName, myToggleDic3, 8));
                 break;

        }
        print("gridNum is " + gridNum);
        // Runs after StartCoroutine, which has only run SetTextTwo up to its first wait. sizeDelta
        // was already set in the chosen case, so the panel is placed for the new height; if
        // ThreeToggle2.value is outside 0 to 2, the old size is kept.
        float top = parentResult.GetComponent<RectTransform>().sizeDelta.y;
        parentResult.GetComponent<RectTransform>().localPosition = new Vector3(0, 200 -top / 2, 0);
    }

    /// <summary>
    /// Adds num clones of textgrid under parent, after any children it already has; a num of zero
    /// or less adds none.
    /// </summary>
    private void LoadText(GameObject parent, int num)
    {
        for (int i = 0; i < num; i++)
        {
            GameObject grid = (GameObject)Instantiate(textgrid, Vector3.zero, Quaternion.identity);
            grid.transform.SetParent(parent.transform);
            // SetParent keeps the world transform by default, which can change the local scale of
            // a clone under a scaled canvas; resetting it to 1 keeps every cell unscaled relative
            // to its parent.
            grid.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
    }

   /// <summary>
   /// Filters mylist by one field and comparison, then draws the matching rows. cour picks both the
   /// filter method and the display method: ChoiceCourseInfo uses SetStudentInfo and shows StuID,
   /// CourseNum and Level for every match; CourseInfo uses SetCourseInfo and shows one row per
   /// distinct course name; StudentInfo uses SetCourseChoosingInfo and shows one row per distinct
   /// student name. character must be handled by both methods for that cour, or no cell text is
   /// written.
   /// </summary>
   public void StudentIDSearch(string num,CourseInFo cour,Character character,MyOperator Opera)
   {
        for (int i = 0; i < parentResult.transform.childCount; i++)
        {
                GameObject go = parentResult.transform.GetChild(i).gameObject;
                Destroy(go);
        }
     
        // Empties the previous result. Once a first filter has run, a search whose value fails
        // CheckExit skips its filter and then draws zero rows instead of the old ones.
        if (Resultlist != null && Resultlist.Count > 0)
            {
                Resultlist.RemoveRange(0, Resultlist.Count);
            }
        switch (cour)
        {

            case CourseInFo.ChoiceCourseInfo:
                SetStudentInfo(num, character, Opera);
                // Choice rows are not deduplicated, so the count is the raw match count. While
                // Resultlist is still null, the previous ResultCount is kept.
                if (Resultlist != null)
                    ResultCount = Resultlist.Count;
                wide = 360;
                // Three columns plus one header row; for example, 3 matches give 12 cells.
                gridNum = ResultCount * 3 + 3;         
                print("选课表查询！");
                break;
            case CourseInFo.CourseInfo:
                // SetCourseInfo sets ResultCount itself through CalculateResultCount; an unhandled
                // character or a null Resultlist leaves the previous value.
                SetCourseInfo(num, character, Opera);
                wide = 360;
                gridNum = ResultCount * 3 + 3;
                print("课程信息表查询！");
                break;
            case CourseInFo.StudentInfo:
                // Five columns; ResultCount comes from the list deduplicated by name.
                SetCourseChoosingInfo(num, character, Opera);
                wide = 600;
                gridNum = ResultCount * 5 + 5;
                print("学生信息表查询！");
                break;
        }
        print("单元格数量是：" + gridNum);
        // 50 per row, including the header; for example, 2 result rows give a height of 150 and a
        // position of y = 200 − 75 = 125.
        parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, (ResultCount+1) * 50);
       
        float top = parentResult.GetComponent<RectTransform>().sizeDelta.y;
        parentResult.GetComponent<RectTransform>().localPosition = new Vector3(0,200-top/2,0);
       
        // SetText waits before creating cells, so it draws the buffers and ResultCount set above
        // unless another search changes them first.
        StartCoroutine(SetText(cour, character));
    }

    /// <summary>
    /// Fills the student buffers (StuID, name, sex, age and grade) for the StudentInfo case of
    /// StudentIDSearch. Matching rows are reduced to the first row per distinct mName, since a
    /// student appears once per chosen course. Example: the sex value SexP[1] matches five rows
    /// belonging to two students, so ResultCount becomes 2.
    /// </summary>
    private void SetCourseChoosingInfo(string num,Character character,MyOperator Opera)
    {
        switch (character)
        {
            
            case Character.stuID:
                print("课程号查询！");
             
                switch (Opera)
                {
                    case MyOperator.Equal:
                        // Fails unless num exactly equals a listed student ID; failure only shows
                        // the error panel and leaves Resultlist unchanged.
                        if (CheckExit(num, XuehaoP))
                        {
                            Resultlist = mylist.FindAll(x => x.StuID == num);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, XuehaoP))
                        {
                            // CompareTo > -1 means num or later in string order, and < 1 means num
                            // or earlier; for these two-character IDs that is ID order. Example:
                            // "S3" with MaxAndEqual keeps the S3 and S4 rows.
                            Resultlist = mylist.FindAll(x => x.StuID.CompareTo(num) >-1); 
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, XuehaoP))
                        {
                            Resultlist = mylist.FindAll(x => x.StuID.CompareTo(num) < 1); 
                        }
                        else
                        {
                            Error();
                        }
                        break;
                }
                
                // Null only before any filter has produced a list; in that case the buffers and
                // ResultCount are left as they were.
                if (Resultlist == null)
                {
                    return;
                }
                // 1 selects deduplication by mName; it sets listString and ResultCount.
                CalculateResultCount(Resultlist,1);
                // Copies at most four rows, one per distinct name, into the eight-slot buffers.
                for (int i = 0; i < listString.Count; i++)
                {
                    thisStuID[i] = listString[i].StuID;
                    thisName[i] = listString[i].mName;
                    thisSex[i] = listString[i].Sex;
                    thisAge[i] = listString[i].Age;
                    thisGrade[i] = listString[i].Grade;
                }
                break;
            // Name and sex searches ignore Opera and always test equality.
            case Character.mname:
                if (CheckExit(num, NameP))
                {
                    Resultlist = mylist.FindAll(x => x.mName == num);
                }
                else
                {
                    Error();
                }
                
                if (Resultlist == null)
                {
                    return;
                }
                CalculateResultCount(Resultlist,1);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisStuID[i] = listString[i].StuID;
                    thisName[i] = listString[i].mName;
                    thisSex[i] = listString[i].Sex;
                    thisAge[i] = listString[i].Age;
                    thisGrade[i] = listString[i].Grade;
                }
                break;
            case Character.sex:
                if (CheckExit(num, SexP))
                {
                    Resultlist = mylist.FindAll(x => x.Sex == num);
                }
                else
                {
                    Error();
                }
               
                if (Resultlist == null)
                {
                    return;
                }
                CalculateResultCount(Resultlist,1);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisStuID[i] = listString[i].StuID;
                    thisName[i] = listString[i].mName;
                    thisSex[i] = listString[i].Sex;
                    thisAge[i] = listString[i].Age;
                    thisGrade[i] = listString[i].Grade;
                }
                break;
            case Character.age:
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, AgeP))
                        {
                            // num has already matched an entry of AgeP, so Convert.ToInt32 parses
                            // one of those ages; the conversion runs again for every row the
                            // lambda checks.
                            Resultlist = mylist.FindAll(x => x.Age == Convert.ToInt32(num));
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, AgeP))
                        {
                            Resultlist = mylist.FindAll(x => x.Age.CompareTo(Convert.ToInt32( num)) >-1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, AgeP))
                        {
                            Resultlist = mylist.FindAll(x => x.Age.CompareTo(Convert.ToInt32(num)) < 1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                }
               
                if (Resultlist == null)
                {
                    return;
                }
                CalculateResultCount(Resultlist,1);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisStuID[i] = listString[i].StuID;
                    thisName[i] = listString[i].mName;
                    thisSex[i] = listString[i].Sex;
                    thisAge[i] = listString[i].Age;
                    thisGrade[i] = listString[i].Grade;
                }
                break;
            case Character.grade:
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, GradeP))
                        {
                            Resultlist = mylist.FindAll(x => x.Grade == num);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, GradeP))
                        {
                            // Grades are compared as strings; since every listed value has five
                            // digits, string order matches numeric order, so "04651" sorts after
                            // "04263".
                            Resultlist = mylist.FindAll(x => x.Grade.CompareTo(num) >-1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, GradeP))
                        {
                            Resultlist = mylist.FindAll(x => x.Grade.CompareTo(num) < 1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                }

                if (Resultlist == null)
                {
                    return;
                }
                CalculateResultCount(Resultlist,1);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisStuID[i] = listString[i].StuID;
                    thisName[i] = listString[i].mName;
                    thisSex[i] = listString[i].Sex;
                    thisAge[i] = listString[i].Age;
                    thisGrade[i] = listString[i].Grade;
                }
                break;

        }
    }

    /// <summary>
    /// Fills the course buffers (course number, name and profession) for the CourseInfo case of
    /// StudentIDSearch. It keeps the first row per distinct CourseName, because each course appears
    /// once per student who chose it. Course-name and profession searches ignore Opera and test
    /// equality.
    /// </summary>
    private void SetCourseInfo(string num, Character character,MyOperator Opera)
    {
        switch (character)
        {
           
            case Character.courseNum:
                print("课程号查询！");
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, GradeNumP))
                        {
                            Resultlist = mylist.FindAll(x => x.CourseNum == num);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, GradeNumP))
                        {
                            // Example: "C2" keeps the C2 and C3 rows. Deduplication then yields
                            // two courses in mylist order, C3 first (from the second row) and C2
                            // after it, so results are not sorted.
                            Resultlist = mylist.FindAll(x => x.CourseNum.CompareTo(num.Trim().ToString()) > -1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, GradeNumP))
                        {
                            Resultlist = mylist.FindAll(x => x.CourseNum.CompareTo(num) < 1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                }

                if (Resultlist == null)
                {
                    return;
                }
                // 0 selects deduplication by CourseName.
                CalculateResultCount(Resultlist,0);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisCourseNum[i] = listString[i].CourseNum;
                    thisCourseName[i] = listString[i].CourseName;
                    thisProfession[i] = listString[i].Profession;
                }
                break;
            case Character.courseName:
                if (CheckExit(num, GradeNameP))
                {
                    Resultlist = mylist.FindAll(x => x.CourseName == num);
                }
                else
                {
                    Error();
                }
                
                if (Resultlist == null)
                {
                    return;
                }
                CalculateResultCount(Resultlist,0);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisCourseNum[i] = listString[i].CourseNum;
                    thisCourseName[i] = listString[i].CourseName;
                    thisProfession[i] = listString[i].Profession;
                }
                break;
            case Character.profession:
                if (CheckExit(num, professionP))
                {
                    Resultlist = mylist.FindAll(x => x.Profession == num);
                }
                else
                {
                    Error();
                }
                
                if (Resultlist == null)
                {
                    return;
                }
                CalculateResultCount(Resultlist,0);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisCourseNum[i] = listString[i].CourseNum;
                    thisCourseName[i] = listString[i].CourseName;
                    thisProfession[i] = listString[i].Profession;
                }
                break;
            

        }
    }

    /// <summary>
    /// Fills the choice buffers (StuID, CourseNum and Level) for the ChoiceCourseInfo case of
    /// StudentIDSearch. Every match is copied without deduplication; up to eight matches fit the
    /// eight slots.
    /// </summary>
    private void SetStudentInfo(string num, Character character,MyOperator Opera)
    {
        switch (character)
        {
            case Character.stuID:
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, XuehaoP))
                        {
                            Resultlist = mylist.FindAll(x => x.StuID == num);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, XuehaoP))
                        {
                            Resultlist = mylist.FindAll(x => x.StuID.CompareTo(num) >-1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, XuehaoP))
                        {
                            Resultlist = mylist.FindAll(x => x.StuID.CompareTo(num) <1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                }
                
                if (Resultlist == null)
                {
                    return;
                }
                for (int i = 0; i < Resultlist.Count; i++)
                {
                    thisStuID[i] = Resultlist[i].StuID;
                    thisCourseNum[i] = Resultlist[i].CourseNum;
                    thisLevel[i] = Resultlist[i].Level;
                }
                break;
            case Character.courseNum:
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, GradeNumP))
                        {
                            // The search value is trimmed here but not in CheckExit, so it must
                            // pass CheckExit untrimmed first.
                            Resultlist = mylist.FindAll(x => x.CourseNum == num.Trim().ToString());
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, GradeNumP))
                        {
                            Resultlist = mylist.FindAll(x => x.CourseNum.CompareTo(num.Trim().ToString()) > -1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, GradeNumP))
                        {
                            Resultlist = mylist.FindAll(x => x.CourseNum.CompareTo(num.Trim().ToString()) < 1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                }
                
                if (Resultlist == null)
                {
                    return;
                }
                for (int i = 0; i < Resultlist.Count; i++)
                {
                    thisStuID[i] = Resultlist[i].StuID;
                    thisCourseNum[i] = Resultlist[i].CourseNum;
                    thisLevel[i] = Resultlist[i].Level;
                }
                break;
            case Character.level:
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, levelP))
                        {
                            Resultlist = mylist.FindAll(x => x.Level == num.Trim().ToString());
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, levelP))
                        {
                            // Level comparisons run the other way from the others: MaxAndEqual
                            // keeps levels at or before num in letter order, so "B" keeps the A
                            // and B rows, while MinAndEqual keeps levels at or after it, so "B"
                            // keeps the B and C rows.
                            Resultlist = mylist.FindAll(x => x.Level.CompareTo(num.Trim().ToString()) <1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, levelP))
                        {
                            Resultlist = mylist.FindAll(x => x.Level.CompareTo(num.Trim().ToString()) > -1);
                        }
                        else
                        {
                            Error();
                        }
                        break;
                }
                
                if (Resultlist == null)
                {
                    return;
                }
                for (int i = 0; i < Resultlist.Count; i++)
                {
                    thisStuID[i] = Resultlist[i].StuID;
                    thisCourseNum[i] = Resultlist[i].CourseNum;
                    thisLevel[i] = Resultlist[i].Level;
                }
                break;
         
        }
    }

    /// <summary>
    /// Creates the cells and writes the header and result rows for StudentIDSearch, picking the
    /// writer by cour in the same way the filter was picked.
    /// </summary>
    private IEnumerator SetText(CourseInFo cour,Character character)
    {

        // The half-second wait lets the cells destroyed in StudentIDSearch go, so the new ones are
        // counted from index 0.
        yield return new WaitForSeconds(0.5f);
        LoadText(parentResult, gridNum);
        switch (cour)
        {

            case CourseInFo.ChoiceCourseInfo:
                  SetChoiceCourseInfoToUnityText(character);
                break;
            case CourseInFo.CourseInfo:
                SetCourseInfoToUnityText(character);
                break;
            case CourseInFo.StudentInfo:
                SetStudentInfoToUnityText(character);
                break;
        }

       
    }

    /// <summary>
    /// Writes the five student columns: headers in cells 0 to 4 and buffer row j in cells 5j + 5 to
    /// 5j + 9, for j below ResultCount. All five character cases produce the same grid.
    /// </summary>
    private void SetStudentInfoToUnityText(Character character)
    {
        switch (character)
        {           
            case Character.stuID:
                // The outer loop repeats the same writes once per Text found; a single pass gives
                // the same result.
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] array = parentResult.GetComponentsInChildren<Text>();                                                            
                    array[0].text = "学号";
                    array[1].text = "姓名";
                    array[2].text = "性别";
                    array[3].text = "年龄";
                    array[4].text = "班级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        // Example: j = 1 fills cells 10 to 14.
                        array[j * 5 + 5].text = thisStuID[j];
                        array[j * 5 + 6].text = thisName[j];
                        array[j * 5 + 7].text = thisSex[j];
                        array[j * 5 + 8].text = thisAge[j].ToString();
                        array[j * 5 + 9].text = thisGrade[j];
                    }

                }
                break;
            case Character.mname:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] array = parentResult.GetComponentsInChildren<Text>();
                    array[0].text = "学号";
                    array[1].text = "姓名";
                    array[2].text = "性别";
                    array[3].text = "年龄";
                    array[4].text = "班级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        array[j * 5 + 5].text = thisStuID[j];
                        array[j * 5 + 6].text = thisName[j];
                        array[j * 5 + 7].text = thisSex[j];
                        array[j * 5 + 8].text = thisAge[j].ToString();
                        array[j * 5 + 9].text = thisGrade[j];
                    }

                }
                break;
            case Character.sex:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] array = parentResult.GetComponentsInChildren<Text>();
                    array[0].text = "学号";
                    array[1].text = "姓名";
                    array[2].text = "性别";
                    array[3].text = "年龄";
                    array[4].text = "班级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        array[j * 5 + 5].text = thisStuID[j];
                        array[j * 5 + 6].text = thisName[j];
                        array[j * 5 + 7].text = thisSex[j];
                        array[j * 5 + 8].text = thisAge[j].ToString();
                        array[j * 5 + 9].text = thisGrade[j];
                    }

                }
                break;
            case Character.age:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] array = parentResult.GetComponentsInChildren<Text>();
                    array[0].text = "学号";
                    array[1].text = "姓名";
                    array[2].text = "性别";
                    array[3].text = "年龄";
                    array[4].text = "班级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        array[j * 5 + 5].text = thisStuID[j];
                        array[j * 5 + 6].text = thisName[j];
                        array[j * 5 + 7].text = thisSex[j];
                        array[j * 5 + 8].text = thisAge[j].ToString();
                        array[j * 5 + 9].text = thisGrade[j];
                    }

                }
                break;
            case Character.grade:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] array = parentResult.GetComponentsInChildren<Text>();
                    array[0].text = "学号";
                    array[1].text = "姓名";
                    array[2].text = "性别";
                    array[3].text = "年龄";
                    array[4].text = "班级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        array[j * 5 + 5].text = thisStuID[j];
                        array[j * 5 + 6].text = thisName[j];
                        array[j * 5 + 7].text = thisSex[j];
                        array[j * 5 + 8].text = thisAge[j].ToString();
                        array[j * 5 + 9].text = thisGrade[j];
                    }

                }
                break;
        }
    }

    /// <summary>
    /// Writes three course columns: headers in cells 0 to 2 and buffer row j in cells 3j + 3 to 3j
    /// + 5. The three handled characters (courseName, courseNum and profession) give the same grid.
    /// </summary>
    private void SetCourseInfoToUnityText(Character character)
    {
        switch (character)
        {
          
            case Character.courseName:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] array = parentResult.GetComponentsInChildren<Text>();
                    array[0].text = "课程号";
                    array[1].text = "课程名";
                    array[2].text = "系别";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        array[j * 3 + 3].text = thisCourseNum[j];
                        array[j * 3 + 4].text = thisCourseName[j].ToString();
                        array[j * 3 + 5].text = thisProfession[j];
                    }

                }
                break;
            case Character.courseNum:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] array = parentResult.GetComponentsInChildren<Text>();
                    array[0].text = "课程号";
                    array[1].text = "课程名";
                    array[2].text = "系别";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        array[j * 3 + 3].text = thisCourseNum[j];
                        array[j * 3 + 4].text = thisCourseName[j].ToString();
                        array[j * 3 + 5].text = thisProfession[j];
                    }

                }
                break;
            case Character.profession:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] array = parentResult.GetComponentsInChildren<Text>();
                    array[0].text = "课程号";
                    array[1].text = "课程名";
                    array[2].text = "系别";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        array[j * 3 + 3].text = thisCourseNum[j];
                        array[j * 3 + 4].text = thisCourseName[j].ToString();
                        array[j * 3 + 5].text = thisProfession[j];
                    }

                }
                break;
        }
    }

    /// <summary>
    /// Writes StuID, CourseNum and Level in the same 3-column layout. With ResultCount 8, the last
    /// row uses cells 24 to 26, the end of the 27 cells that StudentIDSearch requested.
    /// </summary>
    private void SetChoiceCourseInfoToUnityText(Character character)
    {
        switch (character)
        {
            
            case Character.stuID:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] array = parentResult.GetComponentsInChildren<Text>();
                    array[0].text = "学号";
                    array[1].text = "课程号";
                    array[2].text = "等级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        array[j * 3 + 3].text = thisStuID[j].ToString();
                        array[j * 3 + 4].text = thisCourseNum[j];
                        array[j * 3 + 5].text = thisLevel[j];
                    }

                }
                break;
            case Character.courseNum:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] array = parentResult.GetComponentsInChildren<Text>();
                    array[0].text = "学号";
                    array[1].text = "课程号";
                    array[2].text = "等级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        array[j * 3 + 3].text = thisStuID[j].ToString();
                        array[j * 3 + 4].text = thisCourseNum[j];
                        array[j * 3 + 5].text = thisLevel[j];
                    }

                }
                break;
            case Character.level:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] array = parentResult.GetComponentsInChildren<Text>();
                    array[0].text = "学号";
                    array[1].text = "课程号";
                    array[2].text = "等级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        array[j * 3 + 3].text = thisStuID[j].ToString();
                        array[j * 3 + 4].text = thisCourseNum[j];
                        array[j * 3 + 5].text = thisLevel[j];
                    }

                }
                break;
        }
    }

    /// <summary>
    /// Copies into listString the first row for each distinct key, in input order, and sets
    /// ResultCount to the number kept. isOrder picks the key: 0 CourseName, 1 mName, 2 CourseNum, 3
    /// StuID; any other value leaves listString empty and ResultCount at 0. The parameter hides the
    /// field of the same name, so the list passed in is the one read.
    /// </summary>
    private void CalculateResultCount(List<AssGuanXiYunSuan_StydentInfo> mylist,int isOrder)
    {
        listString.Clear();
        List<string> listTest = new List<string>();
        // Example: with isOrder 1 on all eight rows, four distinct names are seen, so four rows
        // are kept, the first row of each student.
        if (isOrder == 0)
        {
            print("进入删除重复队列方法");
            
            foreach (AssGuanXiYunSuan_StydentInfo myt in mylist)
            {
                if (!listTest.Contains(myt.CourseName))
                {
                    listTest.Add(myt.CourseName);
                    listString.Add(myt);
                }
            }
        }
        else if (isOrder == 1)
        {
            print("进入删除重复队列方法");

            foreach (AssGuanXiYunSuan_StydentInfo myt in mylist)
            {
                if (!listTest.Contains(myt.mName))
                {
                    listTest.Add(myt.mName);
                    listString.Add(myt);
                }
            }
        }
        else if (isOrder == 2)
        {
            foreach (AssGuanXiYunSuan_StydentInfo myt in mylist)
            {
                if (!listTest.Contains(myt.CourseNum))
                {
                    listTest.Add(myt.CourseNum);
                    listString.Add(myt);
                }
            }
        }
        else if (isOrder == 3)
        {
            print("进入删除重复队列方法");
            foreach (AssGuanXiYunSuan_StydentInfo myt in mylist)
            {
                if (!listTest.Contains(myt.StuID))
                {
                    listTest.Add(myt.StuID);
                    listString.Add(myt);
                }
            }
        }
        // An empty input gives ResultCount 0, which draws only the header row.
        ResultCount = listString.Count;

    }
    /// <summary>
    /// Builds the eight rows in a fixed order. The S codes, C codes and letters in these lines
    /// appear in the same row order in ToggleStuNumTwo, ToggleCoureNumTwo and ToggleLevel, and the
    /// join views index rows 0 to 7, so this list and those arrays must change together.
    /// </summary>
    private void GreatList()
    {
        AssGuanXiYunSuan_StydentInfo info1 = new AssGuanXiYunSuan_StydentInfo("李燕", "S1", "女", 20, "99881", "A", "C1", "电路基础", "物理");
        AssGuanXiYunSuan_StydentInfo info2 = new AssGuanXiYunSuan_StydentInfo("李燕", "S1", "女", 20, "99881", "B", "C3", "概率统计", "数学");
        AssGuanXiYunSuan_StydentInfo info3 = new AssGuanXiYunSuan_StydentInfo("吴迪", "S2", "男", 19, "04651", "B", "C1", "电路基础", "物理");
        AssGuanXiYunSuan_StydentInfo info4 = new AssGuanXiYunSuan_StydentInfo("吴迪", "S2", "男", 19, "04651", "A", "C2", "数据结构", "计算机");
        AssGuanXiYunSuan_StydentInfo info5 = new AssGuanXiYunSuan_StydentInfo("吴迪", "S2", "男", 19, "04651", "B", "C3", "概率统计", "数学");
        AssGuanXiYunSuan_StydentInfo info6 = new AssGuanXiYunSuan_StydentInfo("贝宁", "S3", "男", 21, "04263", "C", "C1", "电路基础", "物理");
        AssGuanXiYunSuan_StydentInfo info7 = new AssGuanXiYunSuan_StydentInfo("贝宁", "S3", "男", 21, "04263", "A", "C2", "数据结构", "计算机");
        AssGuanXiYunSuan_StydentInfo info8 = new AssGuanXiYunSuan_StydentInfo("赵冰", "S4", "女", 18, "02471", "C", "C3", "概率统计", "数学");
        mylist = new List<AssGuanXiYunSuan_StydentInfo>();
        mylist.Add(info1);
        mylist.Add(info2);
        mylist.Add(info3);
        mylist.Add(info4);
        mylist.Add(info5);
        mylist.Add(info6);
        mylist.Add(info7);
        mylist.Add(info8);

    }

	/// <summary>
	/// Listeners are added once, on the first frame each panel is active, so each value change runs
	/// the handler once.
	/// </summary>
	void Update () {
        if (ToggleParent.activeInHierarchy && !threeToggle2ListenerAdded)
        {
            threeToggle2ListenerAdded = true;
            // The delegate ignores its argument and reads ThreeToggle2.value, which already holds
            // the new selection when onValueChanged fires.
            ThreeToggle2.onValueChanged.AddListener(delegate {
                switch (ThreeToggle2.value)
                {
                    case 0:
                        ToggleParent.GetComponent<GridLayoutGroup>().padding.top = 0;
                        break;
                    case 1:
                        ToggleParent.GetComponent<GridLayoutGroup>().padding.top = 18;
                        break;
                    case 2:
                        ToggleParent.GetComponent<GridLayoutGroup>().padding.top = 18;
                        break;
                }
            });
        
        }
        if (ThreeToggle2_1.gameObject.activeInHierarchy && !threeToggle2_1ListenerAdded)
        {
            threeToggle2_1ListenerAdded = true;
            ThreeToggle2_1.onValueChanged.AddListener(delegate
            {
                switch (ThreeToggle2_1.value)
                {
                    case 0:
                        // Options 0 and 1 leave a single entry; option 2 offers the two entries
                        // that CaseThree switches on.
                        UpdateDropdownView(new List<string> { "选课表" }, ThreeToggle2_2);
                        break;
                    case 1:
                        UpdateDropdownView(new List<string> { "选课表" }, ThreeToggle2_2);
                        break;
                    case 2:
                        UpdateDropdownView(new List<string> { "学生表", "课程表" }, ThreeToggle2_2);
                        break;

                }
            });
        }
       


    }
}
