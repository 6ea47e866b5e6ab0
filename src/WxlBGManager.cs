/*
 * Cycles which child of this object is shown as the background. Awake collects the direct children
 * in hierarchy order, hands the first to WxlHelper.AddCameraBg2 unless it is named "AR", and wires
 * an optional button found by path to ChangeTheScene. Each call advances bgState, and a coroutine
 * hides every child and then shows the one at that index.
 */
using UnityEngine;
using UnityEngine.UI;

public class WxlBGManager : MonoBehaviour
{
    private int bgState;                            //场景状态
    private Button changeSceneBtn;                  //按钮
    private GameObject[] allBgChild;                     //所有子物体背景
    public void Awake()
    {
        WxlDebug.Debu.Log("背景管理器初始化");
        GameObject changeScene = GameObject.Find("GameLoop/UIManager/UI/CanvasMenuCtr/Buttonbg/ChangeScene/Button (1)");
        // When the path finds nothing, no listener is added and the background only changes from
        // code.
        changeSceneBtn = changeScene != null ? changeScene.GetComponent<Button>() : null;
        allBgChild=new GameObject[gameObject.transform.childCount];
        int i = 0;
        foreach (Transform tran in gameObject.transform)
        {
            allBgChild[i] = tran.gameObject;
            i++;
        }
        //false表示相机下的物体，true 表示直接显示
        if (!allBgChild[0].name.Equals("AR"))
        {
            WxlHelper.AddCameraBg2(allBgChild[0]);//添加相机
        }
        if (changeSceneBtn != null)
        {
            changeSceneBtn.onClick.AddListener(ChangeTheScene);
        }
    }

    private void Start()
    {
        if (ArPcApkCtrl.State.Equals(3))
        {
            ChangeTheScene();
        }
    }

    /// <summary>
    /// 切换场景
    /// </summary>
    public void ChangeTheScene()
    {
        bgState++;
        if (ArPcApkCtrl.State.Equals(3))
        {
            // In state 3 the index runs 1, 2, 1, 2; Start's call moves it from 0 to 1, so child 0
            // is not chosen again.
            if (bgState >= 3)
            {
                bgState = 1;
            }
        }
        else
        {
            if (bgState >= allBgChild.Length)
            {
                bgState = 0;
            }
        }
        StartCoroutine(ChangeScene(bgState));
    }

    private System.Collections.IEnumerator ChangeScene(int sceneState)
    {
        for (int i = 0; i < allBgChild.Length; i++)
        {
            allBgChild[i].SetActive(false);
        }
        allBgChild[sceneState].SetActive(true);
        yield return null;
    }
}
