/*
 * Drives one row of a data-entry panel. Init clears its texts and hides the marks and the result
 * object, and CheckData then grades the typed input against an expected string. An empty input
 * shows no mark, an exact match shows the right mark and reveals the result, and anything else
 * shows the wrong mark.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WlsyNiuBaiDataItem : MonoBehaviour
{//扭摆数据面板单行
    public Text[] mPanShowText;
    public Text[] mJinShowText;
    public GameObject mJinResult;
    public InputField mJinInput;
    private bool mIsInit;
    public GameObject mRight;
    public GameObject mWrong;

    public void Init()
    {
        // The flag only limits the log message to the first call; the resets below run on every
        // call.
        if (!mIsInit)
        {
            mIsInit = true;
            WxlDebug.Debu.Log("扭摆UI界面处理");
        }
        ShowRightWrong(0);
        SetBaiFenIsShow(false);
        InitText();
    }

    /// <summary>
    /// 清空文本
    /// </summary>
    private void InitText()
    {
        for (int a = 0; a < mPanShowText.Length; a++)
        {
            mPanShowText[a].text = string.Empty;
        }
        for (int b = 0; b < mJinShowText.Length; b++)
        {
            mJinShowText[b].text = string.Empty;
        }
        mJinInput.text = string.Empty;
    }

    /// <summary>
    /// 校验输入的数据
    /// </summary>
    /// <param name="_Result"></param>
    public void CheckData(string _Result)
    {
        // The comparison is exact, with no trimming or number parsing, so an input of "52.6" does
        // not match an expected "52.60".
        if (string.IsNullOrEmpty(mJinInput.text))
        {
            ShowRightWrong(0);
        }
        else if (mJinInput.text.Equals(_Result))
        {
            ShowRightWrong(1);
            // Only Init hides the result again, so it stays visible after a later wrong entry.
            SetBaiFenIsShow(true);
        }
        else
        {
            ShowRightWrong(2);
        }
    }

    private void SetBaiFenIsShow(bool _IsShow)
    {
        mJinResult.SetActive(_IsShow);
    }

    /// <summary>
    /// 显示对错：0都不显示，1正确，2错误
    /// </summary>
    /// <param name="_Index"></param>
    public void ShowRightWrong(int _Index)
    {
        // Values other than 0, 1 or 2 match no case and leave both marks as they were.
        switch (_Index)
        {
            case 0:
                mRight.gameObject.SetActive(false);
                mWrong.gameObject.SetActive(false);
                break;
            case 1:
                mRight.gameObject.SetActive(true);
                mWrong.gameObject.SetActive(false);
                break;
            case 2:
                mRight.gameObject.SetActive(false);
                mWrong.gameObject.SetActive(true);
                break;
        }
    }
}
