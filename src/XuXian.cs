    /*
     * While enabled, builds a column of copies of m_Zi, adding one every m_ShowTime seconds, and
     * keeps the objects in m_ObjShow hidden for m_passTime seconds before showing them. Disabling
     * destroys every copy, stops the pending reveal and hides m_ObjShow again, so each enable
     * starts from the same state.
     */
    using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class XuXian : MonoBehaviour
{
    public GameObject m_Zi;
    public int m_Mount;
    public float m_Distance;
    public float m_ShowTime;
    private float m_FlogDistance;
    private float m_TempY;
    private List<GameObject> m_AllXuXian = new List<GameObject>(); 
    private IEnumerator m_IEObjSHow;
    public GameObject[] m_ObjShow;
    public float m_passTime;
    private void OpenXuXian()
    {
        StartCoroutine(ShowXuXian());
    }
    private void CloseXuXian()
    {
        XuXianClearn();
    }
    private IEnumerator ShowXuXian()
    {
        m_TempY = m_Zi.transform.localPosition.y;
        // Each copy sits m_Distance above the previous one: with m_Zi at local y 1, m_Distance 0.5
        // and m_Mount 3, the copies land at 1.5, 2.0 and 2.5.
        for (int i = 0; i < m_Mount; i++) 
        {
            yield return new WaitForSeconds(m_ShowTime);
            GameObject m_Obj = (GameObject)GameObject.Instantiate(m_Zi);
            m_Obj.transform.parent = m_Zi.transform.parent;
            m_Obj.transform.localPosition = new Vector3(m_Zi.transform.localPosition.x, m_TempY + m_Distance, m_Zi.transform.localPosition.z);
            m_Obj.transform.localRotation = m_Zi.transform.localRotation;
            m_Obj.transform.localScale = m_Zi.transform.localScale;
            m_TempY = m_TempY + m_Distance;
            m_AllXuXian.Add(m_Obj);
        }
    }
    private void XuXianClearn()
    {
        foreach (GameObject m_Obj in m_AllXuXian)
        {
            GameObject.DestroyObject(m_Obj);
        }
        m_AllXuXian.Clear();
    }

    private IEnumerator ObjShow(float _Time)
    {
        SetObjActive(false);
        yield return new WaitForSeconds(_Time);
        SetObjActive(true);
    }
    private void SetObjActive(bool _Open)
    {
        if (m_ObjShow != null)
        {
            foreach (GameObject obj in m_ObjShow)
            {
                obj.gameObject.SetActive(_Open);
            }
        }
    }
    private void OnEnable()
    {
        OpenXuXian();
        // Started by name so that StopCoroutine("ObjShow") in OnDisable can stop it, because the
        // string overload only stops coroutines that were started the same way.
        StartCoroutine("ObjShow", m_passTime);
    }
    private void OnDisable()
    {
        CloseXuXian();
        StopCoroutine("ObjShow");
        SetObjActive(false);
    }
}
