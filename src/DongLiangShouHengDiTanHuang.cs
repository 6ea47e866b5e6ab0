/*
 * Restarts the "TanHuang" animation on the child named TanHuang from its first frame whenever an
 * object named "Che1" collides with this one; Start must have found the Animator first.
 */
using UnityEngine;

public class DongLiangShouHengDiTanHuang : MonoBehaviour
{

    Animator m_TanHuangAni;

    void TanHuanAni()
    {
        ReshTanHuanAni();
        m_TanHuangAni.Play("TanHuang");
    }

    void ReshTanHuanAni()
    {
        m_TanHuangAni.Play("New State");
        m_TanHuangAni.Update(0);
    }
    void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.name == "Che1")
        {
            TanHuanAni();
        }
    }
    void Start()
    {
        m_TanHuangAni = gameObject.transform.FindChild("TanHuang").GetComponent<Animator>();
    }
}
