/*
 * Moves and scales a UI RectTransform from input handled by TempFingerDoHelper. The first OnEnable
 * initializes the helper, caches m_CtrlObj's RectTransform, and records its scale and position.
 * After that, Update forwards each frame to MyFingerDo. Every later OnEnable sets the scale back
 * to 1 and the position back to the one recorded first.
 */
using UnityEngine;
using WXLLibs;
/// <summary>
/// 此脚本只适用于UI
/// </summary>

public class WindowSuoFang : MonoBehaviour 
{
    private TempFingerDoHelper m_Finger = new TempFingerDoHelper();
    private float[] m_Scale = new float[3];
    private float[] m_Position = new float[3];
    private float[] m_PositionHuFu = new float[3];
    private bool m_DoOnce = false;
    public GameObject m_CtrlObj;//控制的对象，控制的UI
    private RectTransform m_ObjRect;
    public float m_FuDu;//点击偏移的速度
    public float m_FuDuScale;//缩放的速度
    /// <summary>
    /// FingerDo is given seven callbacks in this order. The first two shift x by m_FuDu, left and
    /// then right; the third, fourth and seventh do nothing; the fifth grows the scale and the
    /// sixth shrinks it.
    /// </summary>
    void MyFingerDo()
    {
        //d-向右位移优化
        m_Finger.FingerDo(() =>
        {
            m_ObjRect.localPosition = new Vector3(m_ObjRect.localPosition.x - m_FuDu, m_ObjRect.localPosition.y, 0);
        },
                          //a-向左位移优化
                          () =>
                          {
                              m_ObjRect.localPosition = new Vector3(m_ObjRect.localPosition.x + m_FuDu, m_ObjRect.localPosition.y, 0);
                          },
                          //w-向上位移优化
                          () =>
                          {
                              
                          },
                          //s-向下位移优化
                          () =>
                          {

                          },
                          //up-缩放变大
                          () =>
                          {
                              // m_Scale tracks the current x and y scale, so each step builds on
                              // the last one; growth has no upper limit.
                              m_Scale[0] += m_FuDuScale;
                              m_Scale[1] += m_FuDuScale;
                              m_ObjRect.localScale = new Vector3(m_Scale[0], m_Scale[1], 1);
                          },
                          //down-缩放变小
                          () =>
                          {
                              m_Scale[0] -= m_FuDuScale;
                              m_Scale[1] -= m_FuDuScale;
                              // If either axis reaches 0.5, both are pinned there; for example,
                              // 0.6 minus a step of 0.2 gives 0.4, which becomes 0.5.
                              if (m_Scale[0] <= 0.5f || m_Scale[1] <= 0.5f)
                              {
                                  m_Scale[0] = 0.5f;
                                  m_Scale[1] = 0.5f;
                              }
                              m_ObjRect.localScale = new Vector3(m_Scale[0], m_Scale[1], 1);
                          },
                  //Nothing
                  () =>
                  {
                  }
                  );
     }
    // Update is called once per frame
    void Update ()
    {
        // Input is processed only after the first OnEnable has set up the helper and m_ObjRect.
        if (m_DoOnce)
        {
            MyFingerDo();
        }
	}

    /// <summary>
    /// 已近做好了歌界面记录缩放，不建议每次打开界面后，还记录
    /// </summary>
    void OnEnable()
    {
        if (!m_DoOnce)
        {
            m_DoOnce = true;
            m_Finger.Init(gameObject);
            m_Finger.OpenAll();
            m_ObjRect = m_CtrlObj.gameObject.GetComponent<RectTransform>();
            Debuger.Log("窗口控制缩放，打开成功");

            if (m_CtrlObj != null)
            {
                // The scale is recorded so that the grow and shrink steps start from the current
                // size.
                m_Scale[0] = m_ObjRect.localScale.x;
                m_Scale[1] = m_ObjRect.localScale.y;
                m_Scale[2] = m_ObjRect.localScale.z;
                Debuger.Log(string.Format("长：{0}，宽{1}，高{2}", m_Scale[0], m_Scale[1], m_Scale[2]));
                m_Position[0] = m_ObjRect.localPosition.x;
                m_Position[1] = m_ObjRect.localPosition.y;
                m_Position[2] = m_ObjRect.localPosition.z;

                // This copy is the position that every later OnEnable restores.
                m_PositionHuFu[0] = m_ObjRect.localPosition.x;
                m_PositionHuFu[1] = m_ObjRect.localPosition.y;
                m_PositionHuFu[2] = m_ObjRect.localPosition.z;
                Debuger.Log(string.Format("x：{0}，y{1}，z{2}", m_Position[0], m_Position[1], m_Position[2]));
            }
        }
        else
        {
            m_Finger.OpenAll();
            m_ObjRect.localScale = new Vector3(1, 1, 1);
            // m_Scale is reset together with the transform, so the next step starts from 1 and not
            // from the old value.
            m_Scale[0] = m_Scale[1] = m_Scale[2] = 1;
            m_ObjRect.localPosition = new Vector3(m_PositionHuFu[0], m_PositionHuFu[1], m_PositionHuFu[2]);
        }
    }
    void OnDisable()
    {
        m_Finger.OpenAll();
    }
}
