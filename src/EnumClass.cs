// 通用枚举
public enum ObjChoice
{
    /// <summary>
    /// Numbering starts at 1, so the four members have the values 1 to 4 and the default value 0
    /// matches none of them.
    /// </summary>
    CoinHint=1,
    YouBiaoYiDong = 2,
   HuaKuaiYiDong = 3,
    MoXingYiDong = 4,
}

public enum CourseInFo
{
    ChoiceCourseInfo,//选课界面展示的内容
    CourseInfo,//课程信息
    StudentInfo//个人信息
}

public enum Obj
{
    /// <summary>
    /// huakuai and animator follow on from 1, so their values are 2 and 3.
    /// </summary>
    yinbi=1,
    huakuai,
    animator
}



public enum SceneName
{
    /// <summary>
    /// QrScan is 0 and MainScene is 1; BookShelf_SceneName repeats both names at the same values
    /// but is a separate type.
    /// </summary>
    QrScan,
    MainScene
}





/// <summary>
/// 光现象白光图片选择
/// </summary>
public enum AniChoice
{
    /// <summary>
    /// ani02 follows on as 2.
    /// </summary>
    ani01 = 1,
    ani02
}






public enum Character
{
    mname,//姓名
    stuID,//学号
    sex,//性别
    age,//年龄
    grade,//年级
    level,//等级
    courseNum,//课程数量
    courseName,//课程名称
    profession,//专业
}

public enum TYPE
{
    /// <summary>
    /// Values follow declaration order from 0, so None is 3 and is also not the default.
    /// </summary>
    Analyse,
    Apply,
    Concerpt,
    None,
}

//书架
public enum BookShelf_SceneName
{
    QrScan,
    MainScene,
    BYWLMainScene,
    BYCJMainScene,
    BYMDMainScene
}

//编译虚拟实验
public enum BY4162_SceneName
{
    /// <summary>
    /// Members run from 0 to 5 in declaration order; BY4163_SceneName has the same layout.
    /// </summary>
    BY4162_MainScene,
    BY4162_XuNiXueXi_MainScene,
    BY4162_TuoZhanYueDu_MainScene,
    BY4162_ZhiNengXiTi_MainScene,
    BY4162_ZhiShiKuangTu_MainScene,
    BY4162_KeXueJuJiang_MainScene
}

//编译虚拟实验
public enum BY4163_SceneName
{
    BY4163_MainScene,
    BY4163_XuNiXueXi_MainScene,
    BY4163_TuoZhanYueDu_MainScene,
    BY4163_ZhiNengXiTi_MainScene,
    BY4163_ZhiShiKuangTu_MainScene,
    BY4163_KeXueJuJiang_MainScene
}

public enum Course
{
    /// <summary>
    /// WL is 0 through JS at 3.
    /// </summary>
    WL,
    MD,
    CJ,
    JS
}

// 物理章节界面类型
public enum PhysicalUIType
{
	/// <summary>
	/// The explicit values 0 to 5 match the declaration order.
	/// </summary>
	PhysicalMainPanel = 0,
	Physical2Panel = 1,
	Physical3Panel = 2,
	Physical4Panel = 3,
	PhysicalBottonPanel = 4,
	PhysicalSetPanel = 5,
}

// 物理章节
public enum Chapter
{
    /// <summary>
    /// Each value is the chapter's ordinal minus one; for example, ChapterTwelve is 11.
    /// </summary>
    ChapterOne = 0,
    ChapterTwo = 1,
    ChapterThree = 2,
    ChapterFour = 3,
    ChapterFive = 4,
    ChapterSix = 5,
    ChapterSeven = 6,
    ChapterEight = 7,
    ChapterNine = 8,
    ChapterTen = 9,
    ChapterEleven = 10,
    ChapterTwelve = 11,
}

//调节状态
public enum tiaojie
{
    /// <summary>
    /// weitiao follows on as 1.
    /// </summary>
    cuotiao=0,
    weitiao
}
