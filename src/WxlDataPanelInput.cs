/*
 * One answer field in the data panel. It compares its text with an expected string and shows
 * either its Right or its Wrong child object.
 */
using UnityEngine;
using UnityEngine.UI;

public class WxlDataPanelInput : MonoBehaviour {

    private bool mIsInit;
    private InputField mJinInput;
    private GameObject mRight;
    private GameObject mWrong;

    public void Init()
    {
        // Components and children are looked up only on the first call; later calls only clear the
        // text and both marks.
        if(!mIsInit)
        {
            mIsInit = true;
            mJinInput = GetComponent<InputField>();
            mRight = transform.Find("Right").gameObject;
            mWrong = transform.Find("Wrong").gameObject;
        }
        ShowRightWrong(0);
        mJinInput.text = string.Empty;
    }

    public void CheckData(string _Result)
    {
        if(string.IsNullOrEmpty(mJinInput.text))
        {
            ShowRightWrong(0);
        }
        else if (mJinInput.text.Equals(_Result))
        {
            ShowRightWrong(1);
        }
        else
        {
            ShowRightWrong(2);
        }
    }

    public void ShowRightWrong(int _Index)
    {
        // 0 hides both marks, 1 shows Right and 2 shows Wrong; any other value leaves them
        // unchanged.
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
