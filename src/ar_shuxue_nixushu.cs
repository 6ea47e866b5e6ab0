/*
 * Teaches inversion counting for a sequence of nine numbers entered on keyboard items. Each press
 * of the play button checks that the current entry is an integer from 1 to 99. It then recomputes,
 * for every entry, how many earlier entries are larger, shows the current entry's count, colours
 * the keys by position and extends the running sum text. After the ninth entry the total appears
 * and input wraps back to the first key. The clear button resets keys, texts and position, and
 * ScaleBtn toggles a zoomed view of the panel.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class ar_shuxue_nixushu : MonoBehaviour
{
    public InputField[] myField;
    public WxlKeyboardItem[] keys;
    public Button myBtn_Play;
    public Button myBtn_Clear;
    public Text[] myText;
    private int indexCount;
    public int[] resultNum;
    private float[] Result;
    public Sprite[] BtnColor;
    public Sprite[] PlayColor;
    private int btnPlay;
    public AudioSource bgSounds; //声音组件
    private int intIndex;
    public GameObject PanelHintWindows;
    //缩放
    public Transform panel;
    public Text[] close;
    public GameObject ScaleBg;
    public Transform one;
    public Transform Two;
    private int indexScale = 0;
    // Use this for initialization
    void Start()
    {
        ini();
        myBtn_Play.onClick.AddListener(BtnEvent);
        myBtn_Clear.onClick.AddListener(ClearNum);

    }
    private void OnEnable()
    {
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }
    private bool IsInt(int num)
    {
        if (num > 0 && num < 100)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Looks the buttons up by the names PlayBtn and Clear across the scene, replacing any assigned
    /// in the inspector, and sizes both result arrays to nine. Start adds the click listeners only
    /// after this, so they go to the found buttons.
    /// </summary>
    private void ini()
    {
        btnPlay = 0;
        indexScale = 0 ;
        keys = GetComponentsInChildren<WxlKeyboardItem>();
        myBtn_Play = GameObject.Find("PlayBtn").GetComponent<Button>();
        myBtn_Clear = GameObject.Find("Clear").GetComponent<Button>();
        intIndex = 0;
        resultNum = new int[9];
        Result = new float[9];


    }
    /// <summary>
    /// Counts entries before index whose value is larger than num[index]. The loop also visits
    /// index itself, which compares equal and is not counted. Example: for 3, 1, 2 the counts are
    /// 0, 1, 1.
    /// </summary>
    public int CompareTo(int index, float[] num)//和前面几项相比
    {
        int ShunXu = 0;

        if (num.Length > 0)
        {
            for (int i = index; i > -1; i--)
            {
                if (num[index].CompareTo(num[i]) == -1)
                    ShunXu++;
            }

            return ShunXu;
        }
        else
        {
            return 0;
        }

    }
    private void BtnClick(int index)//调用CompareTo方法，返回一个用于序列相加的值
    {
        int i = 9;
        for (int j = 0; j < 9; j++)
        {
            // Key values that cannot be parsed become 0 via Tofloat, so they count as smaller than
            // any positive entry.
            Result[j] = Tofloat(keys[j].Value.ToString());
        }
        for (int j = 0; j < i; j++)
        {
            resultNum[j] = CompareTo(j, Result);
        }
        myText[0].text = keys[index].Value.ToString();
        myText[1].text = CompareTo(index, Result).ToString();
        myText[2].text = CompareTo(index, Result).ToString();

    }
    private float Tofloat(string num)
    {
        try
        {
            float i = Convert.ToSingle(num);
            return i;
        }
        catch (Exception)
        {
            return 0f;
        }
    }
    private int GetNum()
    {
        int i = 0;
        for (int j = 0; j < 9; j++)
        {
            i++;
        }
        Debug.Log("得到的顺序为+" + i);
        return i;
    }
    //点击供uguiBtn事件调用
    private void BtnEvent()
    {
        int num;
        // On a valid entry, intIndex advances and wraps with % 9, so after key 8 the next press
        // checks key 0 again. On an invalid one (0, negative, 100 or more, or not an integer,
        // since TryParse leaves 0), the key is cleared, the hint shows for 1.5 s and intIndex
        // stays.
        int.TryParse(keys[intIndex].Value.ToString(), out num);
        if (IsInt(num))
        {
            myBtn_Play.GetComponent<Image>().sprite = PlayColor[0];
            myBtn_Clear.GetComponent<Image>().sprite = PlayColor[1];
            BtnClick(intIndex);
            ChangeSprite(intIndex);
            ConsoleResultGai(intIndex);
            intIndex++;
            intIndex %= 9;
        }
        else
        {
            keys[intIndex].ReshInput(null);
            if (intIndex < 0)
            {
                intIndex = 0;
            }
            StartCoroutine(occurHint());
        }


    }
    private IEnumerator occurHint()
    {
        PanelHintWindows.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        PanelHintWindows.SetActive(false);
    }
    //改变按键的颜色
    private void ChangeSprite(int index)
    {
        // Keys before index get BtnColor[0], the current key gets BtnColor[1], and keys after it
        // up to the ninth get BtnColor[2].
        for (int i = 0; i < index; i++)
        {
            keys[i].GetComponent<Image>().sprite = BtnColor[0];
        }
        keys[index].GetComponent<Image>().sprite = BtnColor[1];
        for (int i = 8; i > index; i--)
        {
            keys[i].GetComponent<Image>().sprite = BtnColor[2];
        }
    }
    private IEnumerator Consoleresult()
    {
        int Sum = resultNum[0];
        myText[4].text = null;
        myText[5].text = null;
        yield return new WaitForSeconds(0.2f);
        myText[4].text = "T=" + resultNum[0].ToString();
        yield return new WaitForSeconds(0.2f);
        for (int i = 1; i < 9; i++)
        {

            myText[4].text += "+" + resultNum[i];
            Sum += resultNum[i];
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(0.2f);
        myText[5].text = " =" + Sum.ToString();
    }
    /// <summary>
    /// Rebuilds the sum text from resultNum[0] through resultNum[index]; e.g. index 2 with counts
    /// 0, 1, 1 gives T=0+1+1. The total is written only at index 8, when all nine counts are in.
    /// </summary>
    private void ConsoleResultGai(int index)
    {
        int Sum = resultNum[0];
        myText[4].text = "T=" + resultNum[0].ToString();
        for (int i = 1; i <= index; i++)
        {
            myText[4].text += "+" + resultNum[i];
            Sum += resultNum[i];
        }
        if (index == 8)
        {
            myText[5].text = " =" + Sum.ToString();
        }
    }

    private void ClearNum()
    {
        myBtn_Play.GetComponent<Image>().sprite = PlayColor[1];
        myBtn_Clear.GetComponent<Image>().sprite = PlayColor[0];
        for (int i = 0; i < 9; i++)
        {
            keys[i].GetComponent<Image>().sprite = BtnColor[2];
            keys[i].ReshInput(null);
        }
        intIndex = 0;
        myText[0].text = null;
        myText[1].text = null;
        myText[2].text = null;
        myText[4].text = null;
        myText[5].text = null;

    }
    private void initScale()
    {
        ScaleBg.SetActive(false);
        for (int i = 0; i < close.Length; i++)
        {
            close[i].gameObject.SetActive(true);
        }        
        panel.GetComponent<Image>().enabled = true;
    }
    private void StartScale()
    {
        ScaleBg.SetActive(true);
        for (int i = 0; i < close.Length; i++)
        {
            close[i].gameObject.SetActive(false);
        }
        panel.GetComponent<Image>().enabled = false;
    }

    /// <summary>
    /// indexScale flips between 1 and 0. At 1 the panel moves to its local origin and scales to 1.2
    /// over one second, while ScaleBg shows and the close texts and panel image are hidden. At 0 it
    /// moves back to local x 250 at scale 1 and those are restored.
    /// </summary>
    public void ScaleBtn()
    {
        indexScale++;
        indexScale %= 2;
        if (indexScale == 1)
        {
            iTween.MoveTo(panel.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "time", 1));
            iTween.ScaleTo(panel.gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1f), "time", 1));
            StartScale();
        }
        else if (indexScale == 0)
        {
            iTween.MoveTo(panel.gameObject, iTween.Hash("position", new Vector3(250, 0, 0), "islocal", true, "time", 1));
            iTween.ScaleTo(panel.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1f), "time", 1));
            initScale();
        }
    }
}
