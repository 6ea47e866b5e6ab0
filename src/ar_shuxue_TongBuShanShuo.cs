/*
 * Blinks the hint objects of several ShanShuoAni controllers in step with each other. Start maps
 * each controller to two objects: the first two children of the first child of the controller's
 * parent. Shan then runs a shared loop that shows and hides those lists together. StopShan and
 * StopCloseRed force lists back to visible.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ar_shuxue_TongBuShanShuo : MonoBehaviour {
    public ar_shuxue_ShanShuoAni[] allCtr;
    Dictionary<ar_shuxue_ShanShuoAni, List<GameObject>> wode;
    float StartTime = 0.7f;
    float CloseTime = 0.3f;
    int ShanCi = 30;
    void Start() {
        wode = new Dictionary<ar_shuxue_ShanShuoAni, List<GameObject>>();
        GetAllCtrs();
    }
    private void GetAllCtrs() {
        for (int i = 0; i < allCtr.Length; i++) {
            List<GameObject> oojh;
            oojh = new List<GameObject>();
            oojh.Add(allCtr[i].transform.parent.GetChild(0).GetChild(0).gameObject);
            oojh.Add(allCtr[i].transform.parent.GetChild(0).GetChild(1).gameObject);
            // Dictionary.Add throws if the same controller appears twice in allCtr.
            wode.Add(allCtr[i], oojh);
            for (int j = 0; j < oojh.Count; j++) {
                Debug.Log("得到的无提示=+" + oojh[j]);
            }
        }
    }
    public void Shan() {
        StartCoroutine(shanZong(wode));
    }
    public void StopCloseRed() {
        for (int i = 0; i < wode.Count; i++) {
            if (wode.ContainsKey(allCtr[i])) {
                for (int j = 0; j < wode[allCtr[i]].Count; j++) {
                    wode[allCtr[i]][j].gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Only shows the list. A running shanZong loop keeps going and hides it again at its next
    /// close step while the controller is active.
    /// </summary>
    public void StopShan(ar_shuxue_ShanShuoAni hah) {
        if (wode.ContainsKey(hah)) {
            OpenRed(wode[hah]);
        }
    }
    /// <summary>
    /// Each of the ShanCi cycles shows, then hides, the lists of controllers that are active in the
    /// hierarchy, 0.7 s on and 0.3 s off, so 30 cycles take about 30 s. Inactive controllers are
    /// skipped for that cycle and keep whatever state they had.
    /// </summary>
    IEnumerator shanZong(Dictionary<ar_shuxue_ShanShuoAni, List<GameObject>> wodeh) {
        for (int j = 0; j < ShanCi; j++) {
            for (int i = 0; i < wodeh.Count; i++) {
                if (wodeh.ContainsKey(allCtr[i]) && allCtr[i].gameObject.activeInHierarchy) {
                    OpenShan(wodeh[allCtr[i]]);
                }
            }
            print("open");
            print("删词的事件=" + StartTime);
            yield return new WaitForSeconds(StartTime);
            for (int i = 0; i < wodeh.Count; i++) {
                if (wodeh.ContainsKey(allCtr[i]) && allCtr[i].gameObject.activeInHierarchy) {
                    CloseShan(wodeh[allCtr[i]]);
                }
            }
            print("close");

            yield return new WaitForSeconds(CloseTime);
        }
    }
    private void OpenRed(List<GameObject> objShan) {
        // Shows the stopped controller's list, whichever controllers are still active.
        for (int j = 0; j < objShan.Count; j++) {
            objShan[j].SetActive(true);
        }
    }
    private void CloseShan(List<GameObject> objShan) {
        for (int j = 0; j < objShan.Count; j++) {
            objShan[j].SetActive(false);
        }
    }
    private void OpenShan(List<GameObject> objShan) {
        for (int j = 0; j < objShan.Count; j++) {
            objShan[j].SetActive(true);
        }
    }
}
