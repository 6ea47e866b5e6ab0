/*
 * Holds the assembly scene's shared actions. It plays the intro video named by namepiantou from
 * persistent storage in the Panel's VCR, and plays one of two feedback clips on the attached
 * AudioSource. It also toggles GameMain and hands the full-machine video to the BombDownMoveTool
 * on bombdata2.
 */
using UnityEngine;
using EasyAR;
using LitJson;
using System.IO;
using RenderHeads.Media.AVProVideo;

public class AssDianNaoZuZhuang_GameCore : MonoBehaviour
{
    public GameObject GameMain;
    public bool Mainbool;

    private AudioSource myaydio;
    public AudioClip clip1, clip2;
    public GameObject bombdata1, bombdata2;
    public string namepiantou;//注意class名称
    private string filepath;
    private string extensions = ".mp4";
    public GameObject Panel;
    public AssDiNaoZuZhuang_MelvoTixDownAss myass;
    public GameObject hintwindows;
    public float t;
    private BaseMediaPlayer m_Control;
    // Use this for initialization
    void Start()
    {
        myass = GetComponent<AssDiNaoZuZhuang_MelvoTixDownAss>();
        myaydio = GetComponent<AudioSource>();
    }
    //加载片头动画
    public void PlayMove()
    {
        // Surrounding spaces are trimmed, so a namepiantou of " intro " gives
        // <persistentDataPath>/intro.mp4.
        filepath = Application.persistentDataPath + "/" + namepiantou.Trim() + extensions;
        FileInfo t_InFo = new FileInfo(filepath);
        if (t_InFo.Exists)
        {
            Debug.Log("检测到影片播放：" + filepath);
            Debug.Log("播放的影片的位置的是：" + filepath);
            //初始化
            if (Panel != null)
            {
                Panel.gameObject.SetActive(true);
                Panel.gameObject.transform.FindChild("VCR").GetComponent<RenderHeads.Media.AVProVideo.Demos.VCR>().OnOpenVideoFile(filepath);
                Debug.Log("ANDROID!");
            }
        }
        else
        {
            Debug.Log("下载");
        }
        // Cleared whether or not the file was found; a missing intro is only logged here, not
        // downloaded.
        myass.piantouplay = false;
    }
    //设置目标gameobject的播放方式
    public void PlaySourceInCorrectPos()
    {
        myaydio.clip = clip1;
        myaydio.Play();
    }
    public void PlaySourceInCorrectIndex()
    {
        myaydio.clip = clip2;
        myaydio.Play();
    }

    //设置UI相关
    public void SetGameMainActive(bool mybool)
    {
        GameMain.SetActive(mybool);
    }
    public void playzhengji()
    {
        if (bombdata2)
        {
            // Needs bombdata2 to carry an AssDianNaoZuZhuang_BombDownMoveTool, which downloads the
            // video if it is missing.
            bombdata2.gameObject.GetComponent<AssDianNaoZuZhuang_BombDownMoveTool>().PlayBombMove();
        }

    }
    // Update is called once per frame
    void Update()
    {

    }
}
