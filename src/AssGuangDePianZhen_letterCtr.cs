/*
 * Types the Text's starting content one character every 0.2 seconds while
 * AssGuangDePianZhen_GameCore.canShouText is true, then restores the full text and shows m_Obj.
 * OnEnable hides m_Obj and restarts the typing, and OnDisable writes back the text captured at
 * enable time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
//不能进入下一个按钮的时候关闭或者打开
public class AssGuangDePianZhen_letterCtr : MonoBehaviour
{
    /// <summary>
    /// 我们需要实现效果的话需要的东西
    /// 1.显示字体的Text对象的GameObject
    /// 2.最后跳转按钮onClick(Bool)中的Bool参数值
    /// 3.按钮上标记一个序号（按钮是按照次序跳出的）
    /// </summary>
    public Text m_NShowText;
    private string m_backText;
    private string m_TheNShowText = string.Empty;
    private string m_ResetText = string.Empty;
    private char[] textTemp;
    float letterPause = 0.2f;
    public GameObject m_Obj;
    public AssGuangDePianZhen_GameCore core;
    // Use this for initialization
    void Awake()
    {
        
    }
    void Start()
    {
        m_backText = m_NShowText.text;
        textTemp = m_NShowText.text.ToCharArray();
        // On the first activation OnEnable runs before Start, so textTemp is still null and that
        // run exits. This call does the typing.
        StartCoroutine(TextShowOneByOne(m_NShowText.text, m_NShowText, m_TheNShowText));
    }
    /**
   *
 * 构建字体从无到有 逐个出现
 */
    IEnumerator TextShowOneByOne(string m_Text, Text m_IsAnswerShow, string m_TempString)
    {
        // The flag is read once at the start, so changing it mid-run does not stop typing already
        // under way.
        if (textTemp != null&&core.canShouText)
        {
            for (int i = 0; i < textTemp.Length; i++)
            {
                if (gameObject.activeInHierarchy)
                {
                    m_TempString += textTemp[i];
                    m_IsAnswerShow.text = m_TempString;
                    yield return new WaitForSeconds(letterPause);
                    if (i == textTemp.Length - 1)
                    {
                        m_Obj.gameObject.SetActive(true);
                        m_IsAnswerShow.text = m_backText;
                    }
                }


            }
        }
        

    }

    void OnEnable()
    {
        m_ResetText = m_NShowText.text;
        StartCoroutine(TextShowOneByOne(m_NShowText.text, m_NShowText, m_TheNShowText));
        if (m_Obj.gameObject.activeInHierarchy)
        {
            m_Obj.gameObject.SetActive(false);
        }
        
    }
    void OnDisable()
    {
        m_NShowText.text = m_ResetText;
        print("ondisable");
    }
}
