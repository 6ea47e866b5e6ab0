/*
 * Simulates a circuit with three switches whose Open or Close states are kept in myDic under keys
 * 1 to 3. ChangeValue toggles one switch, then CheckState, CheckStateTwo and CheckThree run in
 * that order. Each switch lights its own wire segments, each pair of open switches lights one path
 * and highlights one label, and the result lamp turns on when any path is lit. Highlighted
 * elements use orange (1, 0.51, 0.03) and the rest are white. Background music restarts on enable
 * and on the Menu, Escape or Home keys.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class AssDianDongDianZi_New_TwoCtr : MonoBehaviour
{
    /// <summary>
    /// Keys 1 to 3 map to "Close" or "Open". The dictionary is created in Start, so ChangeValue
    /// relies on Start having run first.
    /// </summary>
    private Dictionary<int, string> myDic;

    #region 成员变量
    public GameObject ResultLight;  //电路图的最终结果，亮
    public GameObject[] LineOne;  //电路图的第一条线条路线
    public GameObject[] LineTwo;  //电路图的第二条线条路线
    public GameObject[] LineThree;  //电路图的第三条线条路线
    public GameObject Line_ONE;
    public GameObject Line_Two;
    public GameObject Line_Three;

    public GameObject Line_Two_Two;
    public Text U;
    /// <summary>
    /// Indices 0 to 2 are the labels of the three paths, 3 is the result label and 4 is tinted
    /// along with yumen. Five entries are needed when yumen is set, four otherwise.
    /// </summary>
    public Text[] textParent;
    public Image yumen;
    #endregion
    public AudioSource bgSounds;  //背景音乐
    #region 生命周期函数
    void Start()
    {
        myDic = new Dictionary<int, string>();
        ini();
        Screen.autorotateToLandscapeLeft = true;
    }
    void OnEnable()
    {
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }
    #endregion
    #region 初始化方法
    void ini()
    {
        CreatDic();
    }
    void CreatDic()
    {
        myDic.Add(1, "Close");
        myDic.Add(2, "Close");
        myDic.Add(3, "Close");

    }
    #endregion
    #region 电路部分
    /// <summary>
    /// 切换电路图字典的值
    /// </summary>
    public void ChangeValue(int index)
    {
        // An index outside 1 to 3 changes no state, but the display below is still refreshed.
        if (myDic.ContainsKey(index) && myDic[index] != null)
        {
            if (myDic[index] == "Close")
            {
                myDic[index] = "Open";

            }
            else if (myDic[index] == "Open")
            {
                myDic[index] = "Close";
            }
            Debug.Log("当前的值是" + index + "=" + myDic[index]);
        }
        CheckState();
    }
    /// <summary>
    /// 检查电路的状态 
    /// </summary>
    void CheckState()
    {
        #region 检查灯的状态
        if (myDic[1] == "Open")
        {
            for (int i = 0; i < LineOne.Length; i++)
            {
                LineOne[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < LineOne.Length; i++)
            {
                LineOne[i].SetActive(false);
            }
        }
        if (myDic[2] == "Open")
        {
            for (int i = 0; i < LineTwo.Length; i++)
            {
                LineTwo[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < LineTwo.Length; i++)
            {
                LineTwo[i].SetActive(false);
            }
        }
        if (myDic[3] == "Open")
        {
            for (int i = 0; i < LineThree.Length; i++)
            {
                LineThree[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < LineThree.Length; i++)
            {
                LineThree[i].SetActive(false);
            }
        }
        #endregion
        #region 检查图片的状态
        CheckStateTwo();
        #endregion
    }
    void CheckStateTwo()
    {
        #region 检查电路路径的状态
        // Paths come from pairs of switches: 1 and 2 light Line_ONE, 2 and 3 light Line_Two, 1 and
        // 3 light Line_Three. With only switch 2 open, no path is lit.
        if (myDic[1] == "Open" && myDic[2] == "Open")
        {
            Line_ONE.SetActive(true);
            textParent[0].color = new Color(1f, 0.51f, 0.03f);
        }
        else
        {
            Line_ONE.SetActive(false);
            textParent[0].color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
        }
        if (myDic[3] == "Open" && myDic[2] == "Open")
        {
            Line_Two.SetActive(true);
            textParent[1].color = new Color(1f, 0.51f, 0.03f);
        }
        else
        {
            Line_Two.SetActive(false);
            textParent[1].color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
        }
        if (myDic[1] == "Open" && myDic[3] == "Open")
        {
            Line_Three.SetActive(true);
            textParent[2].color = new Color(1f, 0.51f, 0.03f);
        }
        else
        {
            Line_Three.SetActive(false);
            textParent[2].color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
        }
        #endregion
        CheckThree();
    }
    /// <summary>
    /// 都不打开时执行
    /// </summary>
    void CheckThree()
    {
        // This reads activeInHierarchy, so a path whose parent is inactive counts as off. For
        // example, with switches 1 and 3 open, Line_Three lights and ResultLight turns on, so at
        // least two open switches are needed.
        if (Line_ONE.gameObject.activeInHierarchy == false && Line_Two.gameObject.activeInHierarchy == false && Line_Three.gameObject.activeInHierarchy == false)
        {
            ResultLight.SetActive(false);
            textParent[3].color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
            if (yumen)
            {
                yumen.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                textParent[4].color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
            }
        }
        else
        {
            ResultLight.SetActive(true);
            if (yumen)
            {
                yumen.color = new Color(1f, 0.51f, 0.03f);
                textParent[4].color = new Color(1f, 0.51f, 0.03f);
            }

            textParent[3].color = new Color(1f, 0.51f, 0.03f);
        }
    }
    void CheckFour()
    {
        Line_Two_Two.SetActive(true);
    }
    #endregion
}
