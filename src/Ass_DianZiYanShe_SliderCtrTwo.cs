/*
 * Links a slider to a small overlay camera: as the slider goes from 0 to 1, the camera's square
 * viewport in the top-right corner grows from 0.3 to 0.7 and myTrans moves from z 300 to 120.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ass_DianZiYanShe_SliderCtrTwo : MonoBehaviour
{
    public Slider mySlider;
    public Camera myCam;
    public Transform myTrans;

    public float MinView = 0.3f;        //最小视口
    public float MaxView = 0.7f;        //最大视口
    public float MinZ = 120f;           //最近距离
    public float MaxZ = 300f;           //最远距离

    private void Start()
    {
        Ini();
        mySlider.onValueChanged.AddListener((float p) =>
        {
            JiSuanCam(p);
        });
    }

    private void Ini()
    {
        // Matches JiSuanCam(0) with the default fields: a 0.3-wide square in the top-right corner.
        myCam.rect = new Rect(0.7f, 0.7f, 0.3f, 0.3f);
    }

    /// <summary>
    /// 根据滑条计算小相机视口与距离
    /// </summary>
    private void JiSuanCam(float p)
    {
        float m_View = p * (MaxView - MinView) + MinView;
        float m_Z = MaxZ - p * (MaxZ - MinZ);

        // Anchored to the top-right corner. For example, p = 0.5 gives a side of 0.5, a rect
        // starting at (0.5, 0.5), and z 210.
        myCam.rect = new Rect(1 - m_View, 1 - m_View, m_View, m_View);
        myTrans.localPosition = new Vector3(0, 0, m_Z);
    }
}
