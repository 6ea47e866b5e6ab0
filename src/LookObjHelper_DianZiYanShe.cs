/*
 * Camera rig that orbits and zooms from finger input. Yaw and pitch live in static fields; the
 * slide callbacks step them by m_FuDu and write them onto m_LeftRight. Pinches step m_Camera's
 * field of view within limits. The homing values are static too: Start captures them from the rig,
 * and SetGuiWei lets other code replace them and raises a flag that the instance applies on its
 * next Update. SetCanDo, SetBottomDo and SetIndex let other classes switch input or change the
 * view without needing a reference to the instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LookObjHelper_DianZiYanShe : BaseFingerHelper_DianZiYanShe
{
    public GameObject m_LeftRight;      //上下旋转
    public GameObject m_UpDown;         //内部相机左右旋转
    public GameObject m_Camera;         //内部相机上下旋转-主相机
    public float m_FuDu;                //旋转频率
    public float m_MaxUp;               //上极限
    public float m_MixDown;             //下极限
    public float m_MaxYuan;             //视距拉远
    public float m_Mixjin;              //视距拉近

    /// <summary>
    /// Static and shared by all instances; these hold the angles last written to m_LeftRight.
    /// </summary>
    public static float m_LeftRightTemp = 0;       //暂时的LeftRight值
    public static float m_UpDownTemp = 0;          //暂时的UpDown值

    //设置的归位参数
    private static bool m_CtrlCameraGuiWei = false;//控制是否开启视距归位 


    #region static方法
    /// <summary>
    /// 手指控制方法执行的开关
    /// </summary>
    private static bool m_CtrlCanDo = true;

    /// <summary>
    /// 归位值：左右、上下、相机视野
    /// </summary>
    private static float[] m_GuiWei = new float[3];

    /// <summary>
    /// 修复归位
    /// </summary>
    private static bool m_CanGuiWei = false;
    #endregion

    private void Start()
    {
        m_GuiWei[0] = base.transform.localEulerAngles.y;
        // DeltaAngle maps Unity's 0–360 pitch to -180–180 (350 becomes -10), so the limit checks
        // see negative angles.
        m_GuiWei[1] = Mathf.DeltaAngle(0f, base.transform.localEulerAngles.x);


        // Needs a child "CameraCtr(UPDown)" that has a "Main Camera" child with a Camera;
        // otherwise Find returns null and this line throws.
        m_GuiWei[2] = this.transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").GetComponent<Camera>().fieldOfView;

        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "自动取值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));

        // Start overwrites m_GuiWei, so values passed to SetGuiWei before this Start are replaced
        // by the captured ones.
        this.ReshGuiWei();
    }


    public static void SetBottomDo(bool bl)
    {
        LookObjHelper_DianZiYanShe.canTouchBottom = bl;
    }


    private void Update()
    {
        if (LookObjHelper_DianZiYanShe.m_CanGuiWei)
        {
            LookObjHelper_DianZiYanShe.m_CanGuiWei = false;
            this.ReshGuiWei();
        }

        //设置归位(引力加持情况特有)
        if (LookObjHelper_DianZiYanShe.m_CtrlCameraGuiWei)
        {
            LookObjHelper_DianZiYanShe.m_CtrlCameraGuiWei = false;
            this.m_Camera.gameObject.GetComponent<Camera>().fieldOfView = 18f;
        }

        if (LookObjHelper_DianZiYanShe.m_CtrlCanDo)
        {
            this.MyFingerDo();
        }
    }


    /// <summary>
    /// 刷新归位值
    /// </summary>
    private void ReshGuiWei()
    {
        LookObjHelper_DianZiYanShe.m_LeftRightTemp = m_GuiWei[0];
        LookObjHelper_DianZiYanShe.m_UpDownTemp = m_GuiWei[1];
        this.m_Camera.gameObject.GetComponent<Camera>().fieldOfView = m_GuiWei[2];
        // Pitch goes into x and yaw into y. These are world euler angles, while Start read local
        // ones.
        this.m_LeftRight.transform.eulerAngles = new Vector3(LookObjHelper_DianZiYanShe.m_UpDownTemp, LookObjHelper_DianZiYanShe.m_LeftRightTemp, 0);
    }


    #region 对外接口[数组]
    /// <summary>
    /// 三数组传值 X偏移值-左右，Y偏移值-上下，Z相机距离
    /// </summary>
    /// <param name="m_V"></param>
    /// <param name="m_V001"></param>
    /// <param name="m_V002"></param>
    public static void SetGuiWei(float m_V, float m_V001, float m_V002)
    {
        LookObjHelper_DianZiYanShe.m_GuiWei[0] = m_V;
        LookObjHelper_DianZiYanShe.m_GuiWei[1] = m_V001;
        LookObjHelper_DianZiYanShe.m_GuiWei[2] = m_V002;

        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));

        // Only raises the flag; the view changes on the instance's next Update.
        LookObjHelper_DianZiYanShe.CameraHoming();
    }

    public static void CameraHoming()
    {
        //归位
        LookObjHelper_DianZiYanShe.m_CanGuiWei = true;

    }

    #endregion 

    #region 滑屏移动执行逻辑方法调用[write]
    /// <summary>
    /// 滑屏移动执行逻辑[继承重写]
    /// </summary>
    private void MyFingerDo()
    {
        this.FingerDo(//left
            () => {
                
                // Yaw has no limit and keeps adding up.
                LookObjHelper_DianZiYanShe.m_LeftRightTemp -= m_FuDu;
                m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },//right
            () => {

                LookObjHelper_DianZiYanShe.m_LeftRightTemp += m_FuDu;
                m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            }, //up
            () => {
                
                // The limit is checked before the step, so pitch can pass it by one step. For
                // example, with m_MixDown -30 and m_FuDu 2, pitch goes from -29 to -31 and then
                // stops.
                if (LookObjHelper_DianZiYanShe.m_UpDownTemp>=m_MixDown)
                {
                    LookObjHelper_DianZiYanShe.m_UpDownTemp -= m_FuDu;
                }
                this.m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },//down
            () => {
                
                if (LookObjHelper_DianZiYanShe.m_UpDownTemp<=m_MaxUp)
                {
                    LookObjHelper_DianZiYanShe.m_UpDownTemp += m_FuDu;
                }
                this.m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },//max  视距
            () => {
                
                // Pinching out narrows the field of view, down to about m_Mixjin with the same
                // one-step overshoot; pinching in widens it up to about m_MaxYuan.
                if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
                {
                    this.m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
                }
            },//mix
            () => {
                
                if(m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
                {
                    m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
                }
            }, //end
            () => {
                
            }
        );
    }

    /// <summary>
    /// 滑屏移动执行逻辑
    /// </summary>
    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }
    #endregion 

    /// <summary>
    /// 对外接口，操作手指滑动
    /// </summary>
    /// <param name="n_IsDo">是否开启</param>
    public static void SetCanDo(bool n_IsDo)
    {
        LookObjHelper_DianZiYanShe.m_CtrlCanDo = n_IsDo;

    }

    /// <summary>
    /// 对外接口，传入相机对象。机械臂关闭时调用
    /// </summary>
    /// <param name="n_Obj">需要使用的GameObject对象</param>
    public static void SetIndex(GameObject n_Obj, GameObject n_Obj_002)
    {
        //直接传入相机
        LookObjHelper_DianZiYanShe.m_LeftRightTemp = n_Obj.gameObject.transform.eulerAngles.y;
        // Yaw comes from the first object and pitch from the second. Update applies only the field
        // of view of 18; these angles take effect when the next slide writes m_LeftRight.
        LookObjHelper_DianZiYanShe.m_UpDownTemp = Mathf.DeltaAngle(0f, n_Obj_002.gameObject.transform.eulerAngles.x);

        //开启归位
        LookObjHelper_DianZiYanShe.m_CtrlCameraGuiWei = true;
    }

    private void OnDestroy()
    {
        // Static fields outlive this instance, so without this reset a SetCanDo(false) would carry
        // over to the next instance.
        LookObjHelper_DianZiYanShe.m_CtrlCanDo = true;
    }
}
