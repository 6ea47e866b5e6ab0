/*
 * Switches between two scene objects, resetting the camera each time. Start frames the camera and
 * opens the first scene before wiring buttons and calling the base Start. Button 0 activates the
 * second scene and opens the demo through m_YanShiAni.FaDongJiOpen. Button 1 closes the demo and
 * returns to the first scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ar_xunhuanguocheng_v1_s1_c1_2017_8_31 : WL001Base
{
    /// <summary>
    /// 上场景，下场景
    /// </summary>
    public GameObject[] m_FaDongJi;
    /// <summary>
    /// 发动机爆炸演示
    /// </summary>
    public ar_fadongji_animator m_YanShiAni;

    /// <summary>
    /// 放大镜按钮0 退出按钮1 语音按钮2 文字按钮3 设置按钮4
    /// </summary>
    public Button[] m_New4Btn;
    /// <summary>
    /// 返回主场景按钮
    /// </summary>
    public Button m_NewBack;
    void Awake()
    {
        base.Awake();
        WXLLibs.Debuger.Log("循环过程动画");
    }
    public void NewBtn3DDo()
    {
        m_New4Btn[0].onClick.AddListener(() =>
        {
           
            SceneClose();
            m_YanShiAni.FaDongJiOpen();
        });

        m_New4Btn[1].onClick.AddListener(() =>
        {
            m_YanShiAni.FaDongJiClose();
            SceneOpen();
        });

        m_New4Btn[2].onClick.AddListener(() =>
        {
        });

        m_New4Btn[3].onClick.AddListener(() =>
        {
        });
    }
    private void NewBackDo()
    {

        // In all four base states the back button does the same thing and reopens the first scene.
        m_NewBack.onClick.AddListener(() =>
        {

            switch (WL001Base.GetState())
            {

                case WL001Base.State.YanShi:
                    SceneOpen();
                    break;
                case WL001Base.State.GaiNian:
                    SceneOpen();
                    break;
                case WL001Base.State.FenXi:
                    SceneOpen();
                    break;
                case WL001Base.State.YingYong:
                    SceneOpen();
                    break;
            }

        });
    }
    void InitNewBtn()
    {
        NewBtn3DDo();
        NewBackDo();

    }
    /// <summary>
    /// 打开场景
    /// </summary>
    void SceneOpen()
    {
        // Element 0 is shown and element 1 hidden; SceneClose does the reverse, so exactly one of
        // the two is active after either call.
        LookObjHelper.CameraHoming();
        m_FaDongJi[0].gameObject.SetActive(true);
        m_FaDongJi[1].gameObject.SetActive(false);
    }
    /// <summary>
    /// 关闭场景
    /// </summary>
    void SceneClose()
    {
        LookObjHelper.CameraHoming();
        m_FaDongJi[0].gameObject.SetActive(false);
        m_FaDongJi[1].gameObject.SetActive(true);
    }
    void Start()
    {
        LookObjHelper.SetGuiWei(224, 16, 50);
        SceneOpen();
        InitNewBtn();
        base.Start();
    }

    void Update()
    {

    }
}
