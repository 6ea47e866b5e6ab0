/*
 * Moves a cart along its local x axis by a state machine run in Update, shows its speed on a child
 * TextMesh, and handles collisions according to whether this object is named "Che1" or "Che2". A
 * hit between the two carts starts CarDo, which moves the cart 0.75 units in three speed phases.
 * CarDo hands the distance covered to a callback that sets the speed text, squeezes Che1's spring
 * and, at the end, picks the next state. m_CtrlCanCollosion blocks further hits until a handler
 * reopens it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using WXLLibs;
public class DongLiangShouHengCarAI : MonoBehaviour
{
    GameObject m_Car;

    GameObject m_TanHuan;
    Animator m_TanHuangAni;

    bool m_IsStop1;
    bool m_IsStop2;

    TextMesh m_CarSuDu;

    GameObject m_BaseTransform;

    enum CarState
    {
        CarEmpty,
        RunForword,
        RunBack,
        Stop
    }
    CarState m_CarState;

    /// <summary>
    /// Static, so every instance shares one speed; AddFourceToCar on either cart changes what both
    /// carts move by.
    /// </summary>
    static float m_Force = 0;

    int m_IsShowTextOnce;
    public static float GetForce()
    {
        return m_Force;
    }

    void SetCarState(CarState m_State)
    {
        m_CarState = m_State;
    }

    CarState GetCarState()
    {
        return m_CarState;
    }


    /// <summary>
    /// 给小车加速度的方法
    /// 这个方法会立即把小车设置给我想要的状态 小车方向向前
    /// </summary>
    public void AddFourceToCar(float _Force)
    {
        m_Force = _Force;
        SetCarState(CarState.RunForword);
    }

    /// <summary>
    /// 小车向前运动
    /// </summary>
    void CarForworld(float m_Force)
    {
        m_Car.transform.localPosition = new Vector3(m_Car.transform.localPosition.x + m_Force, m_Car.transform.localPosition.y, m_Car.transform.localPosition.z);
    }

    /// <summary>
    /// 小车向后运动
    /// </summary>
    void CarBack(float m_Force)
    {
        m_Car.transform.localPosition = new Vector3(m_Car.transform.localPosition.x - m_Force, m_Car.transform.localPosition.y, m_Car.transform.localPosition.z);
    }

    /// <summary>
    /// 碰撞弹簧动画
    /// </summary>
    void TanHuanAni()
    {
        // Jumping to "New State" and applying it with Update(0) before playing "TanHuang" makes
        // the spring animation restart from its first frame even if it is still playing.
        m_TanHuangAni.Play("New State");
        m_TanHuangAni.Update(0);
        m_TanHuangAni.Play("TanHuang");
    }

    bool m_CtrlCanCollosion = true;
    /// <summary>
    /// 设置碰撞开关为开放状态
    /// </summary>
    public void SetCanCollosion()
    {
        m_CtrlCanCollosion = true;
    }

    /// <summary>
    /// 碰撞函数
    /// </summary>
    void OnCollisionEnter(Collision obj)
    {
        CarOnCollisionDo(obj.gameObject);
    }


    /// <summary>
    /// 检验碰撞之后做出不同的反映
    /// </summary>
    public void CarOnCollisionDo(GameObject obj)
    {
        switch (m_Car.name)
        {
            case "Che1":
                if (m_CtrlCanCollosion == true)
                {
                    // The latch closes before the handler runs; the "TangHuang" and "CubQian"
                    // cases reopen it at once, the cart-to-cart cases only when CarDo reports the
                    // full 0.75.
                    m_CtrlCanCollosion = false;
                    Che1Collision(obj.gameObject);

                }
                break;
            case "Che2":
                if (m_CtrlCanCollosion == true)
                {
                    m_CtrlCanCollosion = false;
                    Che2Collision(obj.gameObject);
                }
                break;
        }

    }

    /// <summary>
    /// 根据不同碰撞体
    /// </summary>
    void Che1Collision(GameObject _Obj)
    {
        switch (_Obj.gameObject.name)
        {
            case "TangHuang":
                // Hitting "TangHuang" sends Che1 forward and starts ShowText's count down and back
                // up of the shown speed.
                SetCarState(CarState.RunForword);
                SetCanShow();
                SetCanCollosion();
                break;
            case "Che2":
                // Stop keeps UpDateState from moving the cart while CarDo sets its position.
                SetCarState(CarState.Stop);
                // Toggled on every hit with Che2, so successive hits alternate between the two
                // branches below.
                m_IsStop1 = !m_IsStop1;
                TanHuanAni();
                if (m_IsStop1 == true)
                {
                    // Odd-numbered hit: Che1 moves 0.75 toward +x while slowing, and the text
                    // falls from m_Force to 0; at m = 0.375 it shows half of m_Force. One second
                    // after the end the collider's x size becomes 0.8.
                    CarStopDo(m_Force, true, (float m) =>
                    {
                    //改变小车速度
                    ShowSuDuText((0.75f - m) / 0.75f * m_Force);
                        Che1TanhuangCtr(m);
                        if (m >= 0.75f)
                        {
                            SetCanCollosion();
                            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, () =>
                            {
                                Che1BoxChange(0.8f);
                            }));
                        }
                    }, false);
                }
                else
                {
                    // Even-numbered hit: Che1 moves 0.75 toward -x while speeding up, the text
                    // rises from 0 to m_Force, and the cart then runs back under UpDateState.
                    CarStopDo(m_Force, false, (float m) =>
                    {
                    //改变小车速度
                    ShowSuDuText(m / 0.75f * m_Force);
                        Che1TanhuangCtr(m);
                        if (m >= 0.75f)
                        {
                            SetCarState(CarState.RunBack);
                            SetCanCollosion();
                        }
                    }, true);
                }

                //设置小车1应有的运动状态以及运动方向 停止
                break;
        }
    }

    void Che2Collision(GameObject _Obj)
    {
        switch (_Obj.gameObject.name)
        {
            case "CubQian":
                TanHuanAni();
                SetCarState(CarState.RunBack);
                SetCanShow();
                SetCanCollosion();
                break;
            case "Che1":
                SetCarState(CarState.Stop);
                //设置小车2的运动状态以及运动方向 停止

                m_IsStop2 = !m_IsStop2;

                // Che2 mirrors Che1: the first hit moves it +x speeding up and then forward, the
                // next moves it -x slowing down and then resizes its own collider.
                if (m_IsStop2 == true)
                {
                    CarStopDo(m_Force, true, (float m) =>
                    {
                        //改变小车速度
                        ShowSuDuText((m) / 0.75f * m_Force);
                        if (m >= 0.75f)
                        {
                            SetCarState(CarState.RunForword);
                            SetCanCollosion();
                        }
                    }, true);
                }
                else
                {
                    CarStopDo(m_Force, false, (float m) =>
                    {
                        //改变小车速度
                        ShowSuDuText((0.75f-m)/0.75f * m_Force);
                        if (m >= 0.75f)
                        {
                            SetCanCollosion();
                            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, () =>
                            {
                                Che1BoxChange(0.8f);
                            }));
                        }
                    }, false);
                }
                break;
        }
    }

    void Che1BoxChange(float _X)
    {
        this.gameObject.GetComponent<BoxCollider>().size = new Vector3(_X, 0.3f, 0.35f);
    }

    void CarStopDo(float _Force, bool _Is, Action<float> _Do, bool _JiaSu)
    {
        StartCoroutine(CarDo(_Force, 0.75f, _Is, (float m) =>
        {
            _Do(m);
        },_JiaSu));
    }
    /// <summary>
    /// Each frame adds the current step to the distance, waits a frame, then picks the next step by
    /// which third of _Distance is covered: with _JiaSu the steps go _Force/3, _Force/2,
    /// 3*_Force/4, otherwise the reverse. Position is the starting x plus or minus the distance,
    /// not added to the previous frame.
    /// </summary>
    IEnumerator CarDo(float _Force, float _Distance, bool _Back, Action<float> _Do, bool _JiaSu)
    {
        // The first step is the full _Force; for _Force 0.03 with _JiaSu the distance goes 0.03,
        // 0.04, 0.05 and so on.
        float tempForce = _Force;
        float tempDistance = 0;
        float tempPositionX = m_Car.transform.localPosition.x;

        while (true)
        {
            tempDistance += tempForce;

            yield return null;

            //为了使得运动看起来更自然 我们设置为 前后1/3周期为减速 中间速度不变
            if (tempDistance > 0 && tempDistance < _Distance / 3f)
            {
                if (_JiaSu == true)
                {
                    tempForce = _Force / 3;
                }
                else
                {
                    tempForce = _Force / 4*3;
                }
            }
            else if (tempDistance >= _Distance / 3f && tempDistance < _Distance / 3f * 2f)
            {
                tempForce = _Force / 2;
            }
            else if (tempDistance >= _Distance / 3f * 2f && tempDistance < _Distance)
            {
                if (_JiaSu == true)
                {
                    tempForce = _Force / 4*3;
                }
                else
                {
                    tempForce = _Force / 3;
                }
            }
            else if (tempDistance >= _Distance)
            {
                // Clamping makes the last frame land at exactly _Distance, so callbacks testing m
                // >= 0.75 fire once and the loop then ends.
                tempDistance = _Distance;
            }
            _Do(tempDistance);
            if (_Back == true)
            {
                m_Car.transform.localPosition = new Vector3(tempPositionX + tempDistance, m_Car.transform.localPosition.y, m_Car.transform.localPosition.z);
            }
            else
            {
                m_Car.transform.localPosition = new Vector3(tempPositionX - tempDistance, m_Car.transform.localPosition.y, m_Car.transform.localPosition.z);
            }


            if (tempDistance >= _Distance)
            {
                break;
            }

        }
    }

    void Che1TanhuangCtr(float _Disance)
    {
        // Only the object named "Che1" squeezes its spring: z scale goes from 1 to 0.5 over
        // distance 0–0.25, stays put from 0.25 to 0.5, and returns to 1 at 0.75 (0.25 + 0.375 *
        // 2).
        if (this.gameObject.name.Equals("Che1") == true)
        {
            if (_Disance >= 0 && _Disance <= 0.25f)
            {
                m_TanHuan.transform.localScale = new Vector3(1, 1, 1 - _Disance * 2);
            }
            else if (_Disance > 0.5f && _Disance <= 0.75f)
            {
                m_TanHuan.transform.localScale = new Vector3(1, 1, 0.25f + (_Disance - 0.375f) * 2);
            }
        }
    }

    /// <summary>
    /// Returns everything to the Start condition; StopAllCoroutines also cancels any running CarDo,
    /// ShowText or pending collider resize.
    /// </summary>
    public void SetCarStop()
    {
        SetCarState(CarState.CarEmpty);

        ShowSuDuText(0);
        InitCar();
        m_IsStop1 = false;
        m_IsStop2 = false;
        m_Force = 0;
        m_IsShowTextOnce = 0;
        m_CtrlCanCollosion = true;

        StopAllCoroutines();
    }

    public void ShowSuDuText(float _Sudu)
    {
        // The speed is scaled by 100 for display, so a per-frame m_Force of 0.03 reads "3.00m/s".
        string tempString = (_Sudu * 100).ToString("0.00");
        m_CarSuDu.text = string.Format("{0}m/s", tempString);
    }


    void SetCanShow()
    {
        m_IsShowTextOnce = 1;
        StartCoroutine(ShowText(m_Force, 0.001f));
    }

    /// <summary>
    /// m_IsShowTextOnce 1 steps the shown speed down by _FuDu per frame to 0, 2 steps it back up to
    /// m_Force, then 0 hands the text back to UpDateState and ends this. Yielding 30 waits one
    /// frame like null; for m_Force 0.03 and _FuDu 0.001 that is about 30 frames each way.
    /// </summary>
    IEnumerator ShowText(float _Sudu, float _FuDu)
    {
        while (true)
        {
            if (m_IsShowTextOnce == 0)
            {
                yield break;
            }
            if (m_IsShowTextOnce == 1)
            {
                if (_Sudu > 0)
                {

                    yield return 30;
                    _Sudu -= _FuDu;
                    if (_Sudu <= 0)
                    {
                        _Sudu = 0;
                        ShowSuDuText(_Sudu);
                    }
                    else
                    {
                        ShowSuDuText(_Sudu);
                    }
                }
                else
                {
                    m_IsShowTextOnce = 2;
                }
            }
            if (m_IsShowTextOnce == 2)
            {

                yield return 30;
                _Sudu += _FuDu;

                if (_Sudu >= m_Force)
                {
                    _Sudu = m_Force;
                    ShowSuDuText(_Sudu);
                    m_IsShowTextOnce = 0;
                    break;
                }
                else
                {
                    ShowSuDuText(_Sudu);
                }
            }
        }
    }

    public void InitCar()
    {
        m_Car.transform.localPosition = new Vector3(m_BaseTransform.transform.localPosition.x, m_BaseTransform.transform.localPosition.y, m_BaseTransform.transform.localPosition.z);
    }
    void UpDateState()
    {
        // Runs every frame; moving states shift x by m_Force with no deltaTime, so speed depends
        // on frame rate, and the text is written only while ShowText is idle.
        switch (GetCarState())
        {
            case CarState.CarEmpty:
                break;
            case CarState.RunForword:
                if (m_IsShowTextOnce.Equals(0) == true)
                {
                    ShowSuDuText(m_Force);
                }
                CarForworld(m_Force);
                break;
            case CarState.RunBack:
                if (m_IsShowTextOnce.Equals(0) == true)
                {
                    ShowSuDuText(m_Force);
                }
                CarBack(m_Force);
                break;
            case CarState.Stop:
                if (m_IsShowTextOnce.Equals(0) == true)
                {
                    ShowSuDuText(0);
                }
                break;

        }
    }
    void Start()
    {
        m_Car = this.gameObject;
        // Needs a child "TanHuang" with an Animator and a child "Cube/SuduText" with a TextMesh.
        m_TanHuan = this.gameObject.transform.FindChild("TanHuang").gameObject;
        m_TanHuangAni = m_TanHuan.GetComponent<Animator>();
        m_CarState = CarState.CarEmpty;


        m_CarSuDu = this.gameObject.transform.FindChild("Cube/SuduText").gameObject.GetComponent<TextMesh>();
        // A new empty object at the scene root only stores the cart's starting local position for
        // InitCar.
        m_BaseTransform = new GameObject();
        m_BaseTransform.transform.localPosition = this.gameObject.transform.localPosition;
    }

    void Update()
    {
        UpDateState();
    }
}
