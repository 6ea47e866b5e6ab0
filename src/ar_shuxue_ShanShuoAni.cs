/*
 * Blinks a set of objects by toggling them active, in modes chosen by flags. isAIJ and isLine wait
 * StartWaitT, then blink with separate off and on times. isWord first flickers a sibling image and
 * then blinks, and isScale grows the objects from zero width before blinking. Enabling the
 * component, or calling Inih, starts the matching coroutines. Disabling it, or calling Stoph,
 * stops them and puts the objects into a fixed resting state for each flag.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ar_shuxue_ShanShuoAni : MonoBehaviour {
    public GameObject[] anis;
    public bool isScale;
    public float StartWaitT;
    private float backStartt;
    public float time = 0.3f;
    public float timeOndis = 0.3f;
    public float timeOnable = 0.3f;
    public int ShanCount = 30;
    public float scaleTime = 2f;
    public bool isAIJ;
    public bool isLine;
    public bool isWord;
    public ar_shuxue_TongBuShanShuo zongctr;
    bool CanAni;
    void Start() {

    }
    private void OnEnable() {
        backStartt = StartWaitT;
        if (isScale) {
            Scale();
        }
        if (isWord) {
            StartCoroutine(shanWord());
        }
        if (isAIJ||isLine) {
            StartWaitT = backStartt;
            StartCoroutine(shan());
        }
    }

    /// <summary>
    /// The steps run in this order so that the isScale branch, which hides every object, wins over
    /// the showing done for isWord or isAIJ when flags are combined.
    /// </summary>
    private void OnDisable() {
        StopAllCoroutines();
        if (isLine) {
            SetActive(false);
        }
        if (isWord) {
            anis[0].SetActive(false);
            anis[1].SetActive(false);
            anis[2].SetActive(true);
        }
        if (isAIJ) {
            anis[0].SetActive(true);
        }
        if (isScale) {
            for (int i = 0; i < anis.Length; i++) {
                anis[i].SetActive(false);
            }
        }
        else {
            print("区块消失处理");
        }
    }
    /// <summary>
    /// Replaces anis[2] with the "image" child of this object's grandparent, so anis needs at least
    /// three entries. That object's Image is turned off and on twice, then the whole set blinks
    /// ShanCount times, each half lasting time seconds (30 × 0.6 s = 18 s by default).
    /// </summary>
    IEnumerator shanWord() {
        yield return new WaitForFixedUpdate();
        var ima = transform.parent.parent.Find("image").gameObject;
        anis[2] = ima;
        anis[0].SetActive(false);
        anis[1].SetActive(false);
        for (int j = 0; j < 2; j++) {
            anis[2].GetComponent<Image>().enabled = false;
            yield return new WaitForSeconds(time);
            anis[2].GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(time);
        }
        for (int i = 0; i < ShanCount; i++) {
            SetActive(false);
            yield return new WaitForSeconds(time);
            SetActive(true);
            yield return new WaitForSeconds(time);
        }
        CanAni = false;
    }

    /// <summary>
    /// One cycle is off for timeOndis, then on for timeOnable, so the defaults give 30 × (0.3 +
    /// 0.3) = 18 s after the start delay, and the objects end visible.
    /// </summary>
    IEnumerator shan() {
        yield return new WaitForSeconds(StartWaitT);
        for (int i = 0; i < ShanCount; i++) {
            SetActive(false);
            yield return new WaitForSeconds(timeOndis);
            SetActive(true);
            yield return new WaitForSeconds(timeOnable);
        }
        CanAni = false;
    }
    IEnumerator stop() {
        yield return new WaitForFixedUpdate();
        anis[0].SetActive(false);
        anis[1].SetActive(false);
        anis[2].SetActive(true);
    }
    /// <summary>
    /// 手动停止
    /// </summary>
    public void Stoph()
    {
        StopAllCoroutines();


        if (isLine)
        {
            SetActive(false);
        }
        if (isWord)
        {
            anis[0].SetActive(false);
            anis[1].SetActive(false);
            anis[2].SetActive(true);
        }
        if (isAIJ)
        {


            anis[0].SetActive(true);
        }
        if (isScale)
        {
            for (int i = 0; i < anis.Length; i++)
            {
                anis[i].SetActive(false);
            }
        }
        else
        {
            print("区块消失处理");
        }

    }
    /// <summary>
    /// 手动启动
    /// </summary>
    public void Inih()
    {
        backStartt = StartWaitT;
        if (isScale)
        {
            Scale();
        }
        if (isWord)
        {
            StartCoroutine(shanWord());
        }
        if (isAIJ || isLine)
        {
            StartWaitT = backStartt;
            StartCoroutine(shan());
        }
    }
    /// <summary>
    /// X scale is set to 0 first so each object grows horizontally to full size over scaleTime.
    /// iTween then sends Fun1 to this object when a tween ends, and CanAni keeps shan from starting
    /// again once a finished blink has cleared it.
    /// </summary>
    public void Scale() {
        if (anis.Length > 0) {
            for (int i = 0; i < anis.Length; i++) {
                anis[i].transform.localScale = new Vector3(0, 1, 1);
            }
        }
        CanAni = true;
        SetActive(true);
        if (anis.Length > 0) {
            for (int i = 0; i < anis.Length; i++) {
                iTween.ScaleTo(anis[i].gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "islocal", true, "time", scaleTime, "oncomplete", "Fun1", "oncompletetarget", this.gameObject));
            }
        }
    }
    void Fun1() {
        if (CanAni) {
            StartCoroutine(shan());
        }
    }
    void SetActive(bool il) {
        if (anis.Length > 0) {
            for (int i = 0; i < anis.Length; i++) {
                anis[i].SetActive(il);
            }
        }
    }

    void Update() {

    }
}
