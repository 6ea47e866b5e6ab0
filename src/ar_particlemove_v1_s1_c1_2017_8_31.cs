/*
 * Runs a timed demonstration: it plays an earth animation, repositions an adjustable plane and,
 * each frame, redraws lines between vertex objects. Start wires the first button to StartYanshi
 * and the back button to EndYanShi (in the YanShi state only), binds two scrollbars to the plane
 * position, then calls the base Start. StartYanshi sets m_YanShiFlog, frames the camera, builds
 * the vertex and line arrays and enables drawing, after which Update keeps calling LineUpDate.
 * Delayed callbacks check m_YanShiFlog, so ending the demo early cancels their effect.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ar_particlemove_v1_s1_c1_2017_8_31 : WL001Base
{

    /// <summary>
    /// 放大镜按钮0 退出按钮1 语音按钮2 文字按钮3 设置按钮4
    /// </summary>
    public Button[] m_New4Btn;
    /// <summary>
    /// 返回主场景按钮
    /// </summary>
    public Button m_NewBack;


    public GameObject m_VertexParent;

    public GameObject m_LineParent;

    private GameObject[] m_Vertex;
    private GameObject[] m_Line;

    private LineRenderer[] m_LineReader;

    public void NewBtn3DDo()
    {
        m_New4Btn[0].onClick.AddListener(() =>
        {

            StartYanshi();

        });

        m_New4Btn[1].onClick.AddListener(() =>
        {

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

        m_NewBack.onClick.AddListener(() =>
        {
            // Only the YanShi state has an action here; the other three states do nothing.
            switch (WL001Base.GetState())
            {

                case WL001Base.State.YanShi:
                    EndYanShi();
                    break;
                case WL001Base.State.GaiNian:
                    break;
                case WL001Base.State.FenXi:
                    break;
                case WL001Base.State.YingYong:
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
    /// 实验台 左右/高度
    /// </summary>
    public GameObject m_PlaneDrop;
    /// <summary>
    /// 是否可以进行连线
    /// </summary>
    bool m_IsCanDrawLine = false;

    void Start()
    {
        // EndYanShi uses the same camera values, so ending a demo returns the view to the startup
        // framing.
        LookObjHelper.SetGuiWei(320, 2, 50);
        InitNewBtn();
        Init();
        InitPlane();
        base.Start();
    }

    public GameObject m_PlaneParent;

    public Scrollbar m_PlaneHigh, m_PlaneFar;

    public GameObject m_Earth;

    /// <summary>
    /// 主画线
    /// </summary>
    public LineRenderer m_MainLine;

    /// <summary>
    /// 画线是否可以
    /// </summary>
    bool m_LineDrawCanDo = false;
    /// <summary>
    /// 初始化连线 和节点
    /// </summary>
    void InitLineAndVertex()
    {
        LineHelper.InitVertex(m_VertexParent, 1f);

        // m_LineReader is parallel to m_Line: index i holds the LineRenderer of line object i.
        // Both arrays are rebuilt on every demo start.
        m_Vertex = LineHelper.AssignmentArrayUseOneObj(m_VertexParent);
        m_Line = LineHelper.AssignmentArrayUseOneObj(m_LineParent);
        m_LineReader = new LineRenderer[m_Line.Length];

        for (int i = 0; i < m_Line.Length; i++)
        {
            m_Line[i].gameObject.SetActive(true);
            m_LineReader[i] = m_Line[i].gameObject.GetComponent<LineRenderer>();

        }



    }
    /// <summary>
    /// 设置是否可以画线
    /// </summary>
    /// <param name="_Can"></param>
    void SetCanDrawLine(bool _Can)
    {
        m_IsCanDrawLine = _Can;
    }
    /// <summary>
    /// 画线数据
    /// </summary>
    void LineUpDate()
    {
        if (m_IsCanDrawLine)
        {
            // Needs at least seven vertices. Vertex 6 follows the drop point, and the drop point's
            // parent turns to face vertex 0. All lines are then redrawn from the current vertex
            // positions.
            m_Vertex[6].transform.position = m_PlaneDrop.transform.position;
            m_PlaneDrop.transform.parent.LookAt(m_Vertex[0].transform);

            LineHelper.DrawLineUseVertex(m_Vertex, m_LineReader);

            LineHelper.DrawLine(m_MainLine, m_Vertex[0], m_Vertex[6], 0.02f);





        }

    }
    /// <summary>
    /// 结束演示
    /// </summary>
    void EndYanShi()
    {
        m_YanShiFlog = false;
        LookObjHelper.SetGuiWei(320, 2, 50);
        LookObjHelper.CameraHoming();
        SetCanDrawLine(false);
        InitEarthAni();
        m_LineDrawCanDo = false;
        m_PlaneMove.enabled = true;
        m_Sound_2.gameObject.SetActive(false);
    }

    /// <summary>
    /// 开始演示
    /// </summary>
    void StartYanshi()
    {
        m_YanShiFlog = true;
        StartCoroutine(LineDrawCanDo());
        EarthAnimator();
        LookObjHelper.SetGuiWei(132, 20, 50);
        LookObjHelper.CameraHoming();


        // Setting the scrollbars below fires the InitPlane listeners whenever the value actually
        // changes. Those listeners then place the plane at x and z -0.3 and y 0.35 (1/4 + 0.1),
        // overriding this position.
        m_PlaneParent.transform.position = new Vector3(-0.20f, 0.25f, -0.15f);
        m_PlaneHigh.value = 1f;
        m_PlaneFar.value = 1f;

        // Drawing is enabled before the arrays are built. Both calls finish inside this method,
        // before the next Update runs LineUpDate, which reads those arrays.
        SetCanDrawLine(true);
        InitLineAndVertex();

        // After 2 seconds the plane animator is disabled, and after 6 the sound object is shown.
        // Each happens only if the demo has not been ended in between.
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2, () =>
        {
            if (m_YanShiFlog)
            {
                m_PlaneMove.enabled = false;
            }
        }));

        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(6, () =>
        {
            if (m_YanShiFlog)
            {
                m_Sound_2.gameObject.SetActive(true);
            }
        }));
    }
    /// <summary>
    /// 地球流浪
    /// </summary>
    void EarthAnimator()
    {
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(.5f, () =>
        {

            InitEarthAni();

            m_Earth.GetComponent<Animator>().Play("YanShi");
        }));

    }
    /// <summary>
    /// 初始化 地球动画
    /// </summary>
    void InitEarthAni()
    {
        m_Earth.GetComponent<Animator>().Play("Earth");
        // Update(0) applies the first frame of the Earth state at once instead of on the next
        // animator tick.
        m_Earth.GetComponent<Animator>().Update(0);
    }
    public Animator m_PlaneMove;
    /// <summary>
    /// 流行结束之后才可以画线
    /// </summary>
    /// <returns></returns>
    IEnumerator LineDrawCanDo()
    {
        yield return new WaitForSeconds(1.0f);
        m_LineDrawCanDo = true;
    }
    /// <summary>
    /// 初始化 界面
    /// </summary>
    void InitPlane()
    {
        m_PlaneHigh.onValueChanged.AddListener((m) =>
        {
            // Maps the scrollbar value m (0 to 1) to a height of m/4 + 0.1; for example, 0.5 gives
            // y 0.225. x and z are kept.
            m_PlaneParent.transform.position = new Vector3(m_PlaneParent.transform.position.x, m / 4 + 0.1f, m_PlaneParent.transform.position.z);
        });
        m_PlaneFar.onValueChanged.AddListener((m) =>
        {
            // Moves x and z together, both set to -0.3m; for example, 0.5 gives -0.15 for each. y
            // is kept.
            m_PlaneParent.transform.position = new Vector3(m * -0.3f, m_PlaneParent.transform.position.y, m * -0.3f);
        });
    }

    public GameObject m_Sound_2;
    /// <summary>
    /// 卡西尼粒子是否演示
    /// </summary>
    bool m_YanShiFlog = false;

    void Update()
    {


        LineUpDate();



    }
}
