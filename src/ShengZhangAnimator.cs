/*
 * Plays a growth reveal: the children of one parent are turned on one at a time, either in order
 * or reversed. The child at the same index under a second parent is shown only during its own
 * step. m_Flog blocks a second run while one is in progress, and GetAniatorTime logs the total
 * length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WXLLibs;

public class ShengZhangAnimator : MonoBehaviour 
{
    private bool m_Flog = true;
    List<GameObject> m_All = new List<GameObject>();
    List<GameObject> m_All001 = new List<GameObject>();
    public IEnumerator GuaBianShow(GameObject n_ObjParent, GameObject n_ObjParent001, float n_Time, bool n_Zheng)
    {
        if (m_Flog)
        {
            Debuger.Log("开始生长动画");
            GetAniatorTime(n_ObjParent, n_Time);
            // The first parent's own parent is activated as well, so the revealed children can be
            // seen.
            n_ObjParent.gameObject.transform.parent.gameObject.SetActive(true);
            n_ObjParent.gameObject.SetActive(true);
            n_ObjParent001.gameObject.SetActive(true);
            m_Flog = false;
            if (m_All != null)
            {
                m_All.Clear();
            }
            if (m_All001 != null)
            {
                m_All001.Clear();
            }

            foreach (Transform n_Obj in n_ObjParent.transform)
            {
                m_All.Add(n_Obj.gameObject);
                n_Obj.gameObject.SetActive(false);
            }

            foreach (Transform n_Obj in n_ObjParent001.transform)
            {
                m_All001.Add(n_Obj.gameObject);
                n_Obj.gameObject.SetActive(false);
            }

            if (n_Zheng)
            {

                for (int i = 0; i < m_All.Count; i++)
                {
                    m_All[i].gameObject.SetActive(true);
                    // The second parent needs at least as many children as the first, since both
                    // lists are read with the same index i.
                    m_All001[i].gameObject.SetActive(true);
                    yield return new WaitForSeconds(n_Time);
                    m_All001[i].gameObject.SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < m_All.Count; i++)
                {
                    // In reversed order, three children are shown at indices 2, 1, 0.
                    m_All[m_All.Count - 1 - i].gameObject.SetActive(true);
                    m_All001[m_All.Count - 1 - i].gameObject.SetActive(true);
                    yield return new WaitForSeconds(n_Time);
                    m_All001[m_All.Count - 1 - i].gameObject.SetActive(false);
                }
            }
            m_Flog = true;
        }
        else
        {
            Debuger.Log("对不起，动画播放正在进行");
        }
    }

    void GetAniatorTime(GameObject n_Parent,float n_Time)
    {
        // For example, 0.5 seconds per step with 4 children logs 2 seconds.
        float m_TimeAMount = n_Time * n_Parent.transform.childCount;
        Debug.Log("播放生长动画时间为：" + m_TimeAMount + "秒");
    }
}
