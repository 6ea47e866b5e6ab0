/*
 * Shows a three-digit counter built from digit sprites and counts it up when a button is clicked.
 * Init must run before any counting: its first call caches the three digit animators and the ten
 * sprites and wires the button, and every call resets the count to zero. An accepted click locks
 * the button and starts a coroutine that adds one every 2 seconds for ten steps, passing each new
 * value to the callback from SetToDo. Update unlocks the button after fangBaoTime seconds. Each
 * step animates only the digits that differ from lastDate, then redraws them and stores the new
 * value in lastDate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class WxlNumberShow : MonoBehaviour
{
    private Image[] number;
    private int index = 0;
    public Image[] showData;
    private Animator[] showDataAnimator;
    public GameObject numberParent;
    public Button onClick;

    public void Init()
    {
        if (!mIsInit)
        {
            mIsInit = true;
            WxlDebug.Debu.Log("计数器初始化");
            showDataAnimator = new Animator[3];
            for (int i = 0; i < 3; i++)
            {
                showDataAnimator[i] = showData[i].GetComponent<Animator>();
            }
            number = new Image[10];
            int childIndex = 0;
            foreach (Transform model in numberParent.transform)
            {
                number[childIndex] = model.gameObject.GetComponent<Image>();
                childIndex++;
            }
            Animator ani = onClick.GetComponent<Animator>();
            // Each accepted click starts its own ten-step coroutine, so a click made after the
            // lockout ends runs alongside any earlier one and both raise index.
            onClick.onClick.AddListener(() =>
            {
                if (isCanClick)
                {
                    isCanClick = false;
                    StartCoroutine(ClickTenIeIEnumerator());
                    ani.Rebind();
                    ani.Play("JishuClick");
                }
            });
            rectMask2D.enabled = true;
        }
        CleanData();
        SetNumber(index);
        Aniamtor(0, "Timer");
    }

    /// <summary>
    /// Stopping every coroutine also drops a pending Enter animation, and the digits on screen are
    /// not redrawn.
    /// </summary>
    public void Stop()
    {
        StopAllCoroutines();
        CleanData();
    }

    private void CleanData()
    {
        index = 0;
        lastDate = 0;
        isCanClick = true;
        timer = 0;
    }

    private bool mIsInit = false;
    private float timer = 0;
    public RectMask2D rectMask2D;

    void Update()
    {
        if (isCanClick == false)
        {
            timer += Time.deltaTime;
            if (timer > fangBaoTime)
            {
                isCanClick = true;
                timer = 0;
            }
        }
    }
    private int lastDate = 0;
    //显示的数字发生态变化时，才会触发动画
    private float fangBaoTime = 1f;
    private bool isCanClick = true;
    public void SetFangBaoTime(float time)
    {
        this.fangBaoTime = time;
    }

    private System.Action<int> toDo;

    public void SetToDo(System.Action<int> toDo)
    {
        this.toDo = toDo;
    }
    private IEnumerator ClickTenIeIEnumerator()
    {
        for (int i = 0; i < 10; i++)
        {
            index++;
            PlayAnimator(index);
            if (toDo != null)
            {
                toDo(index);
            }
            yield return new WaitForSeconds(2);
        }
    }

    public void PlayAnimator(int index)
    {
        StartCoroutine(NuberAniamtor(index));
    }

    /// <summary>
    /// 设置动画表现
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private IEnumerator NuberAniamtor(int index)
    {
        Aniamtor(index, "Exit");
        yield return new WaitForSeconds(0.5f);
        // Enter must run before SetNumber, because SetNumber moves lastDate to index, after which
        // no digit differs and nothing would play.
        Aniamtor(index, "Enter");
        SetNumber(index);
    }
    /// <summary>
    /// 有一个数据发生变化就把动画播放
    /// </summary>
    /// <param name="data"></param>
    /// <param name="name"></param>
    private void Aniamtor(int data, string name)
    {
        // Example: with lastDate 19 and data 20, the hundreds animator stays still, while tens (1
        // to 2) and units (9 to 0) both play.
        if (data / 100 % 10 != lastDate / 100 % 10)
        {
            showDataAnimator[0].Play(name);
        }
        if (data / 10 % 10 != lastDate / 10 % 10)
        {
            showDataAnimator[1].Play(name);
        }
        if (data % 10 != lastDate % 10)
        {
            showDataAnimator[2].Play(name);
        }
    }

    /// <summary>
    /// 设置数字显示
    /// </summary>
    /// <param name="data"></param>
    private void SetNumber(int data)
    {
        // Values outside 0 to 999 are only logged, and the sprites and lastDate keep their
        // previous state. Example: 257 shows sprites 2, 5 and 7.
        if (data > 999 || data < 0)
        {
            WxlDebug.Debu.Log("显示的数字超出范围", data);
        }
        else
        {
            int hundreds = data / 100 % 10;
            int tens = data / 10 % 10;
            int units = data % 10;
            showData[0].sprite = number[hundreds].sprite;
            showData[1].sprite = number[tens].sprite;
            showData[2].sprite = number[units].sprite;
            lastDate = data;
        }
    }
}
