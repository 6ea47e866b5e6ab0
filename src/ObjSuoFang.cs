/*
 * Records the controlled object's local scale on the first enable and restores that scale each
 * later time the component is enabled. It calls m_Finger.OpenAll on every enable and disable.
 * Update calls MyFingerDo every frame once the first enable has run.
 */
using UnityEngine;
using DG.Tweening;
using WXLLibs;

public class ObjSuoFang : MonoBehaviour
{
    /// <summary>
    /// Set on the first OnEnable, so later enables take the restore branch instead of initialising
    /// m_Finger again.
    /// </summary>
    private bool m_DoOnce = false;
    private TempFingerDoHelper m_Finger = new TempFingerDoHelper();
    //控制物缩放
    public Transform m_CtrlObj;
    //浮动大小
    public float m_FuDu;
    public float m_FuDuScale;
    //初始化大小
    private float[] m_Scale = new float[3];
    /// <summary>
    /// The scale captured at the first enable and put back on each re-enable. For example, a
    /// captured (2,2,2) is restored even if the object was resized to (5,5,5) in between.
    /// </summary>
    private float[] m_ScaleHuiFu = new float[3];
    private float[] m_Roation = new float[3];
    private float[] m_RoationHuiFu = new float[3];

    private void MyFingerDo()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (m_DoOnce == true)
        {
            MyFingerDo();
        }
    }
    private void OnEnable()
    {
        if (m_DoOnce == false)
        {
            m_DoOnce = true;
            m_Finger.Init(this.gameObject);
            m_Finger.OpenAll();
            Debuger.Log("控制物体缩放，打开成功");
            //物体大小
            if (m_CtrlObj != null)
            {
                m_Scale[0] = m_CtrlObj.localScale.x;
                m_Scale[1] = m_CtrlObj.localScale.y;
                m_Scale[2] = m_CtrlObj.localScale.z;

                m_ScaleHuiFu[0] = m_CtrlObj.localScale.x;
                m_ScaleHuiFu[1] = m_CtrlObj.localScale.y;
                m_ScaleHuiFu[2] = m_CtrlObj.localScale.z;
                Debuger.Log(string.Format("长：{0}，宽{1}，高{2}", m_Scale[0], m_Scale[1], m_Scale[2]));
                //旋转
                m_Roation[0] = m_CtrlObj.localRotation.x;
                m_Roation[1] = m_CtrlObj.localRotation.y;
                m_Roation[2] = m_CtrlObj.localRotation.z;

                m_RoationHuiFu[0] = m_CtrlObj.localPosition.x;
                m_RoationHuiFu[1] = m_CtrlObj.localPosition.y;
                m_RoationHuiFu[2] = m_CtrlObj.localPosition.z;

                Debuger.Log(string.Format("x：{0}，y{1}，z{2}", m_Roation[0], m_Roation[1], m_Roation[2]));
            }
        }
        else
        {
            m_Finger.OpenAll();
            if (m_CtrlObj != null)
            {
                m_CtrlObj.localScale = new Vector3(m_ScaleHuiFu[0], m_ScaleHuiFu[1], m_ScaleHuiFu[2]);
            }
        }


    }
    private void OnDisable()
    {
        m_Finger.OpenAll();
    }


}
