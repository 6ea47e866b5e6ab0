/*
 * Drives a camera rig. The child CameraFinger is turned by the shared pitch and yaw values
 * m_UpDownTemp and m_LeftRightTemp, and its child Main Camera has its field of view changed for
 * zoom. Each frame, while fingerCanDo is set, single-finger gestures passed to WxlHelper.FingerDo
 * step yaw, pitch or field of view by m_FuDu. Awake records the rig's start placement, plus this
 * object's own angles and the camera's field of view, as the home pose that ReshGuiWei returns to.
 * The other methods move and turn the rig towards given targets, either through WxlHelper and
 * coroutines or through DOTween.
 */
using DG.Tweening;
using WxlDebug;
using UnityEngine;

public class WxlCameraManager : MonoBehaviour
{
    private GameObject m_LeftRight;                             //旋转相机的父物体
    private GameObject m_Camera;                            //控制相机焦距
    private GameObject camerBase;                           //相机起始位置
    /// <summary>
    /// Static, so every instance shares these angles; each write path stores here first and then
    /// rebuilds localEulerAngles from both values, keeping them in step with the rig.
    /// </summary>
    public static float m_UpDownTemp = 0;                   //水平旋转的值 记录
    public static float m_LeftRightTemp = 0;                //垂直旋转的值记录
    private float speed;                                    //相机移动速度
    private float m_FuDu = 2;                               //手指移动时旋转角度
    private float m_MaxUp = 80;                             //相机手指上滑最大值
    private float m_MixDown = -10;                          //相机手指下滑最大值
    private float m_MaxYuan = 50;                           //相机手指缩小时的最大值
    private float m_Mixjin = 20;                            //相机手指放大时的最大值
    private float[] m_GuiWei = new float[3];                //相机归位的值
    private bool fingerCanDo = true;                        //是否可以单手指控制屏幕
    public void Awake()
    {
        WxlDebug.Debu.Log("摄像机管理器初始化");
        m_LeftRight = gameObject.transform.Find("CameraFinger").gameObject;                             //旋转相机的父物体
        m_Camera = gameObject.transform.Find("CameraFinger/Main Camera").gameObject;                 //控制相机焦距
        // camerBase keeps the rig's start placement for ReshGuiWei, so it is copied before any
        // move.
        camerBase = WxlHelper.CopyObjPosition(m_LeftRight);                                             //拷贝出起始位置
        WxlHelper.FingerInit(m_LeftRight);                                                              //单指初始化
        // The home pitch and yaw come from this component's own transform, not from the rig, while
        // the home field of view comes from the camera.
        m_GuiWei[0] = this.transform.localEulerAngles.x;                                                //获取x值
        m_GuiWei[1] = this.transform.localEulerAngles.y;                                                //获取y值   
        m_GuiWei[2] = m_Camera.GetComponent<Camera>().fieldOfView;                                      //参数设置值 
        WxlDebug.Debu.Log("设置值",m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]);
        ReshGuiWei();                                                                                   //把相机恢复到初始位置
    }

    /// <summary>
    /// 设置初始值
    /// </summary>
    /// <param name="shang">垂直最高</param>
    /// <param name="xia">垂直最低</param>
    /// <param name="yuan">远</param>
    /// <param name="jin">近</param>
    /// <param name="FingerMoveSpeed">手指旋转速度</param>
    public void SetParama(float shang, float xia, float yuan, float jin, float FingerMoveSpeed)
    {
        // The new limits take effect on the next gesture, and the call also sends the camera back
        // to its home pose.
        m_FuDu = FingerMoveSpeed;
        m_MaxUp = shang;
        m_MixDown = xia;
        m_MaxYuan = yuan;
        m_Mixjin = jin;
        ReshGuiWei();                                                               //角度归位
    }

    void Update()
    {
        if (fingerCanDo)
        {
            MyFingerDo();  //单指控制
        }
    }

    public GameObject GetCameraBase()
    {
        return camerBase;
    }

    public GameObject GetCamera()
    {
        return m_LeftRight;
    }

    /// <summary>
    /// 单指控制屏幕
    /// </summary>
    private void MyFingerDo()
    {
        WxlHelper.FingerDo(
            () =>
            {
                // FingerDo receives the six callbacks in a fixed order. The first two change yaw
                // with no limit, so m_LeftRightTemp can keep growing in either direction.
                m_LeftRightTemp -= (m_FuDu);
                m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },
            () =>
            {
                m_LeftRightTemp += (m_FuDu);
                m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },
            () =>
            {
                // The limit is checked before the step, so pitch can end one step past it: with
                // m_MixDown -10 and m_FuDu 2, a pitch of -10 passes the check and becomes -12.
                if (m_UpDownTemp >= m_MixDown)
                {
                    m_UpDownTemp -= m_FuDu;
                }
                m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },
            () =>
            {
                if (m_UpDownTemp <= m_MaxUp)
                {
                    m_UpDownTemp += m_FuDu;
                }
                m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },
            () =>
            {
                // Field of view is also checked before the step: with m_Mixjin 20 and step 2, a
                // value of 20 still drops to 18.
                if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
                {
                    m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
                }
            },
            () =>
            {
                if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
                {
                    m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
                }
            },
            null);
    }

    /// <summary>
    /// 相机移动+焦距
    /// </summary>
    /// <param name="endPosition">相机移动位置</param>
    /// <param name="endFieldOfView">相机焦距</param>
    /// <param name="Time">移动时间</param>
    public void CameraMove(GameObject endPosition, float endFieldOfView, float Time)
    {
        // All three DOTween tweens start together and last Time seconds; position and rotation are
        // world-space here, while the other overloads use local positions.
        m_LeftRight.transform.DOMove(endPosition.transform.position, Time);
        m_LeftRight.transform.DORotate(endPosition.transform.rotation.eulerAngles, Time);
        m_Camera.GetComponent<Camera>().DOFieldOfView(endFieldOfView, Time);
    }

    /// <summary>
    /// 恢复到默认情况
    /// </summary>
    public void ReshGuiWei()
    {
        // Skips the reset until Awake has found the rig; SetParama and SetGuiWei also end here.
        if (m_LeftRight != null)
        {
            m_UpDownTemp = m_GuiWei[0];
            m_LeftRightTemp = m_GuiWei[1];
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            // The rig is handed to WxlHelper.MoveTo twice, first towards the local origin and then
            // towards camerBase's local position, and a coroutine then feeds the field of view
            // towards the stored home value.
            WxlHelper.MoveTo(m_LeftRight, 0.5f, new Vector3(0, 0, 0));
            CameraMove(camerBase);
            CameraMove(m_GuiWei[2]);
            // ModelManager stays null when WxlManagerCtrl has not assigned it, so it is checked
            // before the model's position is reset.
            if (WxlManagerCtrl.ModelManager != null)
            {
                WxlManagerCtrl.ModelManager.ModelMoveResh();
            }

        }
    }

    /// <summary>
    /// 切换摄像机的焦距
    /// </summary>
    /// <param name="end">目标焦距</param>
    public void CameraMove(float end)
    {
        // Each call starts from the camera's current field of view and hands every value from
        // WxlHelper.ValueChangeInit straight to the camera.
        float TempJiaoju = m_Camera.GetComponent<Camera>().fieldOfView;
        StartCoroutine(WxlHelper.ValueChangeInit(TempJiaoju, end, (m) =>
        {
            m_Camera.GetComponent<Camera>().fieldOfView = m;
        }));
    }

    public void CameraMove(GameObject endPosition)
    {
        WxlHelper.MoveTo(m_LeftRight, 0.5f, endPosition.transform.localPosition);
    }

    public void CameraMoveDotween()
    {
    }

    /// <summary>
    /// 旋转照相机
    /// </summary>
    /// <param name="endPosition">带上的位置信息</param>
    /// <param name="roation">旋转信息</param>
    public void CameraMove(GameObject endPosition,Vector3 roation)
    {
        WxlManagerCtrl.ModelManager.ModelMoveResh();
        // The model is reset first, and the rotation is applied only in the completion callback,
        // once the move has finished.
        WxlHelper.MoveTo(m_LeftRight, 0.5f, endPosition.transform.localPosition, () =>
         {
             CameraRoation(roation);
         });
    }

    public void CameraMove(Vector3 _Position, Vector3 _Roation)
    {
        WxlManagerCtrl.ModelManager.ModelMoveResh();
        WxlHelper.MoveTo(m_LeftRight, 0.5f, _Position, () =>
        {
            WxlDebug.Debu.Log("相机移动结束");
            CameraRoation(_Roation);
        });
    }

    public void CameraRoation(Vector3 roation)
    {
        // The vector packs pitch in x, yaw in y and field of view in z: (30, 90, 40) sets pitch 30
        // and yaw 90 at once and then moves the field of view towards 40.
        m_UpDownTemp = roation.x;
        m_LeftRightTemp = roation.y;
        m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        CameraMove(roation.z);
    }

    /// <summary>
    /// 外部调用摄像机归位
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <param name="c"></param>
    public void SetGuiWei(float a, float b, float c)
    {
        // The three values replace the home pitch, yaw and field of view read in Awake and are
        // applied right away.
        m_GuiWei[0] = a;
        m_GuiWei[1] = b;
        m_GuiWei[2] = c;
        WxlDebug.Debu.Log("摄像机设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]);
        ReshGuiWei();
    }

    public void SetCanDo(bool canDo=true)
    {
        // WxlModelManager clears this while the model is pressed and sets it again on release, so
        // finger gestures do not turn the camera during a model drag.
        fingerCanDo = canDo;
    }
}
