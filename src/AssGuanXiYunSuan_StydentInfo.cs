/*
 * Holds one student's record as nine values (name, ID, sex, age, grade, level, course number,
 * course name and profession), each exposed through a read-write property that does no checks. The
 * Start and Update callbacks are empty, so the component adds no per-frame behavior.
 */
using UnityEngine;
using LitJson;
public class AssGuanXiYunSuan_StydentInfo : MonoBehaviour {
    private string mname;
    private string stuID;
    private string sex;
    private int age;
    private string grade;
    private string level;
    private string courseNum;
    private string courseName;
    private string profession;
    /// <summary>
    /// Copies each argument straight into its field in parameter order. Age is the only numeric
    /// value; the rest, course number included, are kept as strings.
    /// </summary>
    public AssGuanXiYunSuan_StydentInfo(string mname, string stuID, string sex, int age, string grade, string level, string courseNum, string courseName, string profession)
    {
        this.mname = mname;
        this.stuID = stuID;
        this.sex = sex;
        this.age = age;
        this.grade = grade;
        this.level = level;
        this.courseNum = courseNum;
        this.courseName = courseName;
        this.profession = profession;
    }
    /// <summary>
    /// mName reads and writes the mname field. Unlike the other properties it starts lowercase, so
    /// callers must use that exact spelling.
    /// </summary>
    public string mName
    {
        get { return mname; }
        set { mname = value; }
    }
    public string StuID
    {
        get { return stuID; }
        set { stuID = value; }
    }
    public string Sex
    {
        get { return sex; }
        set { sex = value; }
    }
    public int Age
    {
        get { return age; }
        set { age = value; }
    }
    public string Grade
    {
        get { return grade;}
        set { grade = value; }
    }
    public string Level
    {
        get { return level;}
        set { level = value;}
    }
    public string CourseNum
    {
        get { return courseNum;}
        set { courseNum = value; }
    }
    public string CourseName
    {
        get { return courseName; }
        set { courseName = value; }
    }
    public string Profession
    {
        get { return profession;}
        set { profession = value; }
    }
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
