/*
 * Plays a one-shot spreading fade on an Image. Move resets it to opaque, shows it and starts an
 * iTween scale to 2 over time seconds. Each tween update lowers alpha by delataAlaph, and on
 * completion AniOver restores scale 1, hides the object and sets alpha back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Ass_DianZiYanShe_ParticleDesappear : MonoBehaviour
{

    public bool CanDes;
    //粒子渐渐变没的Alpha 增量
    public float delataAlaph = 0.001f;
    //粒子变化时的color
    float Alaph;
    public float time =500;
    public void Move()
    {
        Alaph = 1;
        GetComponent<Image>().color = new Color(1, 1, 1, Alaph);
        this.gameObject.SetActive(true);
        iTween.ScaleTo(this.gameObject, iTween.Hash(
                   "Scale", new Vector3(2, 2, 2),
                   "time",time,
                   "onupdate", "ChangeColor",
                   "onupdatetarget", this.gameObject,
                   "oncomplete", "AniOver",
                   "oncompletetarget", this.gameObject
                ));
    }
    void ChangeColor()
    {
        // Runs once per tween update, so the fade depends on frame count rather than time: at
        // 0.001 it takes about 1000 updates to become fully transparent.
        Alaph-=delataAlaph;
        GetComponent<Image>().color = new Color(1, 1, 1, Alaph);
    }
    void AniOver()
    {
        transform.localScale = new Vector3(1, 1, 1);
        this.gameObject.SetActive(false);
        Alaph = 1;
        GetComponent<Image>().color = new Color(1, 1, 1, Alaph);
    }
}
