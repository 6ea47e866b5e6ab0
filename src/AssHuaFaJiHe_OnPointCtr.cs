/*
 * Handles clicks on icons. It records each clicked name in the parent AssXiDaoTou_MyGameCtr's
 * list, lets that controller report a match (Desappear) or a differing pair (DesappearError), and
 * gives the clicked object a short scale pulse.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
public class AssHuaFaJiHe_OnPointCtr : MonoBehaviour,IPointerClickHandler{
	AudioSource myAudio;
    AssXiDaoTou_MyGameCtr core;
    int i;
    public bool isSprite = true;
    void Start()
    {
        myAudio = GetComponent<AudioSource>();
        core = GetComponentInParent<AssXiDaoTou_MyGameCtr>();
    }
    /// <summary>
    /// 点击发生器图标的时候播放
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        // Each click appends the name of the object under the pointer, so myList grows by one
        // per click.
        core.myList.Add(eventData.pointerEnter.name);

        if (core.checkNum())
        {
            core.Desappear();
            print("xiangtong");
        }
        else 
        {
            // If there is no match, every second click whose last two names differ counts as a
            // wrong pair. Example: clicks on A then B give a count of 2 and A != B, so
            // DesappearError runs.
            if (core.myList.Count % 2 == 0 && core.myList[core.myList.Count - 1] != core.myList[core.myList.Count - 2])
            {
                core.DesappearError();
                print("butong");
            }
        }
        StartCoroutine(itweenmove(eventData.pointerEnter.gameObject));
    }
    /// <summary>
    /// Pops the object to scale (3,3,1) over 0.3 s, then settles it at 2 for sprites or 2.5
    /// otherwise.
    /// </summary>
    IEnumerator itweenmove(GameObject obj)
    {
        iTween.ScaleTo(obj, new Vector3(3, 3, 1), 0.3f);
        yield return new WaitForSeconds(0.3f);
        if (isSprite)
        {
            iTween.ScaleTo(obj, new Vector3(2f, 2f, 1), 0.3f);
        }
        else
        {
            iTween.ScaleTo(obj, new Vector3(2.5f, 2.5f, 1), 0.3f);
        }
    }
    void Update()
    {
    }
}
