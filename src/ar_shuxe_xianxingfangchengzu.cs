/*
 * Drives one AR lesson scene on top of PhysicalCommon. On start it hides every animation object
 * and the movable object. After one fixed-update step it shows the text panel's parent, plays that
 * panel's entry animation and starts the audio found on the same parent. SetAvtive later reveals
 * one chosen animation object, and AudioPlay and AudioPause control that same audio source.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ar_shuxe_xianxingfangchengzu : PhysicalCommon {
    public Animator ShowTextPanel;
    public GameObject[] aniObjs;
    AudioSource TestAudio;
    public GameObject MoveObj;
    // Use this for initialization

    static Dictionary<string, int> wu;
	void Start () {
        BsaseStart ();
        AllClose();
        // The coroutine runs up to its first yield now, but ShowTextPanelEnter only runs after the
        // fixed-update wait, so SoundIni below has assigned TestAudio before it is played.
        StartCoroutine(OnShowTextPanelEnter());
        SoundIni();
        CloseMoveObj();
	}
    private void SoundIni()
    {
        TestAudio = ShowTextPanel.transform.parent.GetComponent<AudioSource>();
        Debug.Log("213-" + TestAudio.name);
    }
    // Update is called once per frame
    void Update()
    {
        BsaseUpdate();
    }
    public override void BaseState()
    {
        base.BaseState();
    }
    public override void BtnDo(GameObject obj)
    {
        base.BtnDo(obj);
        switch (obj.name)
        {
            case "btn_3":
                print("12321");
                ChangeModel(false);
                break;
        }
    }
    public void CeLiangOpen()
    {
        BaseState();
    }
    public void OpenMoveObj()
    {
        MoveObj.SetActive(true);
    }
    public void CloseMoveObj()
    {
        MoveObj.SetActive(false);
    }
    IEnumerator OnShowTextPanelEnter() {
        yield return new WaitForFixedUpdate();
        ShowTextPanelEnter();
    }
    /// <summary>
    /// Shows MoveObj and only aniObjs[index]; an index outside 0..Length-1 leaves all of them
    /// hidden, e.g. index 5 with 3 objects.
    /// </summary>
    public void SetAvtive(int index) {
        OpenMoveObj();
        for (int i = 0; i < aniObjs.Length; i++) {
            if (i != index) {
                aniObjs[i].SetActive(false);
            }
            else {
                aniObjs[i].SetActive(true);
            }
        }
        BsaseStart();
        LookObjHelper.CameraHoming();
    }
    public void AllClose() {
        for (int i = 0; i < aniObjs.Length; i++) {
            aniObjs[i].SetActive(false);
        }
    }
    public void AudioPause()
    {
        TestAudio.Stop();
    }
    public void AudioPlay()
    {
        TestAudio.Play();
        CloseMoveObj();
    }
    public void OnExitCommon() {
        ShowTextPanel.Play("main_menu_showtxt_out");
    }
    /// <summary>
    /// 特效文字进入
    /// </summary>
    private void ShowTextPanelEnter()
    {
        ShowTextPanel.transform.parent.gameObject.SetActive(true);
        ShowTextPanel.Play("main_menu_showtxt_in");
        TestAudio.Play();
       
    }
}
