/*
 * Shows one of three UI panels while the camera sits at the blackboard viewpoint. Start records
 * the camera's starting pose and the pose of blackpos. moveToBlackBoard and moveToMainCamera tween
 * the camera between these two poses over t seconds with iTween. Update calls CheckUI every frame,
 * which activates the panel for the first true flag in the order isConcerpt, isAnalyse, isApply;
 * it hides all three when no flag is set or the camera is not at blackpos.
 */
using UnityEngine;

public class AssDianZiYanShe_MainCtr : MonoBehaviour {
    public Camera main;
    public GameObject blackpos;
    Vector3 mainPos;
    Vector3 blackcameraPos;
    Quaternion mainRota;
    Quaternion blackcameraRot;
    public float t = 3;

    public bool isConcerpt = false;
    public bool isAnalyse = false;
    public bool isApply = false;

    //UI
    public GameObject Concerpt;
    public GameObject Analyse;
    public GameObject Apply;
    public GameObject obj;

    /// <summary>
    /// The cached poses are what both tweens move to, so this has to run before either move call;
    /// without blackpos, the blackboard pose keeps its default values.
    /// </summary>
    void ini()
    {
        mainPos = main.transform.position;
        mainRota = main.transform.rotation;
        if(blackpos)
        {
            blackcameraPos = blackpos.transform.position;
            blackcameraRot = blackpos.transform.rotation;
        }
    }
    //切换相机移动位置
    public void moveToBlackBoard()
    {
        iTween.MoveTo(main.gameObject, blackcameraPos, t);
        iTween.RotateTo(main.gameObject, blackcameraRot.eulerAngles, t);
    }
    public void moveToMainCamera()
    {
        iTween.MoveTo(main.gameObject, mainPos, t);
        iTween.RotateTo(main.gameObject, mainRota.eulerAngles, t);
    }
    //判断位置是否到达目的位置

    bool judgePos(Vector3 blackborad,Vector3 des)
    {
       
        float distance = Vector3.Distance(blackborad, des);
        // While a tween is running the distance is larger, so panels appear only once the camera
        // has essentially arrived; a tween that stops short by more than 0.0005 keeps them all
        // hidden.
        if (distance < 0.0005f)
        {
           
            return true;   //相等返回true
        }
        return false;
      
    }
    void Start()
    {
        ini();
    }
    void CheckUI()
    {
        if (judgePos(main.gameObject.transform.position,blackpos.transform.position))
        {
            if (isConcerpt)
            {
                Concerpt.SetActive(true);
                Analyse.SetActive(false);
                Apply.SetActive(false);
            }
            else if (isAnalyse)
            {
                Analyse.SetActive(true);
                Apply.SetActive(false);
                Concerpt.SetActive(false);
            }
            else if (isApply)
            {
                Apply.SetActive(true);
                Analyse.SetActive(false);
                Concerpt.SetActive(false);
            }
            
            else
            {
                Analyse.SetActive(false);
                Apply.SetActive(false);
                Concerpt.SetActive(false);
            }
        }
        else
        {
            Analyse.SetActive(false);
            Apply.SetActive(false);
            Concerpt.SetActive(false);
        }
    }
    void Update()
    {
        
        CheckUI();
    }

    /// <summary>
    /// Turns about the world vertical through obj by frame time in degrees, so it must be called
    /// every frame to rotate at 1 degree per second.
    /// </summary>
    public void TROTATE()
    {
        main.gameObject.transform.RotateAround(obj.transform.position, new Vector3(0, 1, 0), 1 * Time.deltaTime);
    }
}
