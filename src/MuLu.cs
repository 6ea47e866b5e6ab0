/*
 * Tilts a VR menu view with the head camera from the base class. Each frame it runs the base
 * update and the finger gesture handler with empty callbacks, then maps m_Camera's rotation to a
 * small turn of m_ThisCamera and a larger turn of the text object. The first callback given to
 * TestHelper.InputASDo resets the "once_1" key through DoOnceHelper.
 */
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;
using System;

public class MuLu : VR_TuoLuoYi_Helper
{

    public GameObject m_ThisCamera;
    public GameObject m_Bg;

    public GameObject m_ShowText;


    public Button m_Btn;
    public Button m_Btns;

    private float m_Time;

    private int m_State = 0;
    private float m_PassTime = 0;
    void Awake()
    {
        StartCoroutine(AutoRotationHelper.LeftAndRight());
    }
    // Use this for initialization
    void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
        MyFingerDo();

        // m_Camera is not declared in this class, so it comes from the base class.
        CameraCtrl(m_ThisCamera, m_Camera);

        CaversCtrl(m_ShowText, m_Camera);

        TestHelper.InputASDo(delegate {
            DoOnceHelper.SetValue("once_1", false);
        },delegate {
            
        });

    }





    void MyFingerDo()
    {
        FingerDo(delegate {
        }, delegate {
        }, delegate {
        }, delegate {
        }, delegate {
        }, delegate {
        }, delegate {
            
        });
    }

    //相机的
    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }

    void CameraCtrl(GameObject n_Camera, GameObject Obj)
    {
        Vector3 m_Temp = n_Camera.transform.localEulerAngles;
        // Uses the quaternion's x component, not an Euler angle. At or below -0.1 it gives -1, at
        // or above 0.2 it gives 2, and between those it is scaled by 10 (0.05 gives 0.5).
        if (Obj.transform.rotation.x <= -0.1f)
        {
            m_Temp.x = -1f;
        }
        else if (Obj.transform.rotation.x >= 0.2f)
        {
            m_Temp.x = 2f;
        }
        else
        {
            m_Temp.x = Obj.transform.rotation.x * 10f;
        }

        // Yaw becomes a 0–5 value that peaks when facing 180: 90 gives 2.5, 180 gives 5, 270 gives
        // 2.5 and 360 gives 0.
        if (Obj.transform.eulerAngles.y >= 180f && Obj.transform.eulerAngles.y <= 360f)
        {
            m_Temp.y = 5f - (((Obj.transform.eulerAngles.y - 180f) / 180f) * 5f);
        }
        else if (Obj.transform.eulerAngles.y >= 0f && Obj.transform.eulerAngles.y < 180f)
        {
            m_Temp.y = (Obj.transform.eulerAngles.y / 180f) * 5f;
        }
        n_Camera.transform.localEulerAngles = m_Temp;
    }



    void CaversCtrl(GameObject m_Text, GameObject Obj)
    {
        // The halved z is the only part kept, so each call halves the text's z angle, moving it
        // toward 0.
        Vector3 m_Temp = (m_Text.transform.localEulerAngles) / 2f;
        m_Temp.x = Obj.transform.eulerAngles.x;
        if (Obj.transform.eulerAngles.y >= 180f && Obj.transform.eulerAngles.y <= 360f)
        {
            // Same yaw mapping as CameraCtrl, scaled to 30; for example, 90 gives 15.
            m_Temp.y = 30f - (((Obj.transform.eulerAngles.y - 180f) / 180f) * 30f);
        }
        else if (Obj.transform.eulerAngles.y >= 0f && Obj.transform.eulerAngles.y < 180f)
        {
            m_Temp.y = (Obj.transform.eulerAngles.y / 180f) * 30f;
        }

        m_Text.transform.localEulerAngles = m_Temp;
    }


    private void Right()
    {
        // Right and Left share m_PassTime and never reset it. They rotate about y by the running
        // total while it stays at or below 0.4 s, then stop. The rotation.x and rotation.z passed
        // in are quaternion components.
        m_PassTime += Time.deltaTime;
        if (m_PassTime <= 0.4f)
        {
            Debuger.Log("经过的时间为：" + m_PassTime);
            m_ThisCamera.transform.Rotate(m_ThisCamera.transform.rotation.x, m_PassTime, m_ThisCamera.transform.rotation.z);
        }
    }

    private void Left()
    {
        m_PassTime += Time.deltaTime;
        if (m_PassTime <= 0.4f)
        {
            Debuger.Log("经过的时间为：" + m_PassTime);
            m_ThisCamera.transform.Rotate(m_ThisCamera.transform.rotation.x, -m_PassTime, m_ThisCamera.transform.rotation.z);
        }
    }





}
