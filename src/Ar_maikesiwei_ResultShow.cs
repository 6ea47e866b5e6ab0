/*
 * When a collider named "Do" enters this trigger, the first inactive object of m_LiZi (checked in
 * order 0, 1, 2) is turned on and switched off again 2 seconds later. m_CanDo and m_PassTime make
 * Update hold off further entries for 0.2 seconds after each accepted one.
 */
using UnityEngine;
using WXLLibs;

public class Ar_maikesiwei_ResultShow : MonoBehaviour
{

    public GameObject[] m_LiZi;
    float m_PassTime;
    bool m_CanDo = true;
    private void OnTriggerEnter(Collider collider)
    {
        print(collider.name);
        if (collider.name.Equals("Do")&& m_CanDo == true)
        {
            m_CanDo = false;
            LiZiShow();
        }
    }

    void LiZiShow()
    {
        // If all three are still active, as after four entries within 2 seconds, nothing is shown,
        // though the 0.2-second pause still starts.
        if (m_LiZi[0].gameObject.activeSelf == false)
        {
            m_LiZi[0].gameObject.SetActive(true);
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2f, () =>
            {
                m_LiZi[0].gameObject.SetActive(false);

            }));
        }
        else if (m_LiZi[1].gameObject.activeSelf == false)
        {
            m_LiZi[1].gameObject.SetActive(true);
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2f, () =>
            {
                m_LiZi[1].gameObject.SetActive(false);

            }));
        }
        else if (m_LiZi[2].gameObject.activeSelf == false)
        {
            m_LiZi[2].gameObject.SetActive(true);
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2f, () =>
           {
               m_LiZi[2].gameObject.SetActive(false);

           }));
        }

    }

    void Update()
    {
        if (m_CanDo == false )
        {
            m_PassTime += Time.deltaTime;
            if (m_PassTime >= 0.2f)
            {
                m_PassTime = 0;
                m_CanDo = true;
            }

        }
    }
}
