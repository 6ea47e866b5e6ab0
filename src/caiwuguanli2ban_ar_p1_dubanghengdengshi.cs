/*
 * Drives two independent toggle groups on one page. Sidebar toggles m_CeBianLan each show a panel
 * in m_ShowObj and swap their sprite and text colour. Dupont toggles m_DuBangFenXi each show a
 * detail panel in m_DoBangFenXi, an arrow in m_JianTou and a bright or dark sprite. For each
 * group, Start sets the initial state by hand before adding the listeners, so the startup isOn
 * changes fire none of them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class caiwuguanli2ban_ar_p1_dubanghengdengshi : MonoBehaviour

{
    public GameObject m_BaseColor;
    //侧边栏
    public Sprite[] m_GaiNianTrue;
    public Toggle[] m_CeBianLan;
    public GameObject[] m_ShowObj;

    //杜邦分析
    public Sprite m_Liang;
    public Sprite m_An;
    public Toggle[] m_DuBangFenXi;

    public GameObject[] m_DoBangFenXi;
    public GameObject[] m_JianTou;

    void Awake()
    {
        AutoRotationHelper.Left();
    }

    void Start()
    {
        CeBianLanInit();
        DuBangFenXiInit();
    }

    void Update()
    {
    }

    #region 侧边栏相关

    private void CeBianLanInit()
    {
        DataInit();
        // Each call receives the index as its own parameter, so every listener keeps the index it
        // was made for. Capturing the shared for-loop variable would leave all of them with its
        // final value.
        for (int i = 0; i < m_CeBianLan.Count(); i++)
        {
            CeBianLanShow(i);
        }
    }

    private void DataInit()
    {
        for (int i = 0; i < m_CeBianLan.Count(); i++)
        {
            m_CeBianLan[i].isOn = false;
        }

        for (int i = 0; i < m_ShowObj.Count(); i++)
        {
            m_ShowObj[i].gameObject.SetActive(false);
        }

        // Listeners are not yet added, so the on state of the first item (sprite 1, white text,
        // first panel) is applied here rather than by its callback.
        m_CeBianLan[0].isOn = true;
        m_CeBianLan[0].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[1];
        m_CeBianLan[0].gameObject.transform.Find("Text").gameObject.GetComponent<Text>().color = Color.white;
        m_ShowObj[0].gameObject.SetActive(true);
    }

    private void CeBianLanShow(int n_Count)
    {
        m_CeBianLan[n_Count].onValueChanged.AddListener(
        delegate (bool m)
        {
            // Any sidebar change, on or off, hides all Dupont detail panels. The Dupont toggles
            // and arrows keep their state.
            for(int i=0;i < m_DoBangFenXi.Count(); i++)
            {
                m_DoBangFenXi[i].gameObject.SetActive(false);
            }
            
            if (m)
            {
                m_ShowObj[n_Count].gameObject.SetActive(true);
                m_CeBianLan[n_Count].gameObject.transform.Find("Text").gameObject.GetComponent<Text>().color = Color.white;
            }
            else
            {
                m_ShowObj[n_Count].gameObject.SetActive(false);
                // The off colour is copied from m_BaseColor's Image, so it follows whatever colour
                // that reference object has.
                m_CeBianLan[n_Count].gameObject.transform.Find("Text").gameObject.GetComponent<Text>().color = m_BaseColor.gameObject.GetComponent<Image>().color;
            }
            ChangeImage(n_Count, m);
        }
        );
    }

    private void ChangeImage(int n_Count, bool n_Is)
    {
        // Example: toggle 1 gets sprite 3 when on and sprite 2 when off. Indices above 2 keep
        // their sprite unchanged.
        switch (n_Count)
        {
            case 0:
                if (n_Is)
                {
                    m_CeBianLan[0].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[1];
                }
                else
                {
                    m_CeBianLan[0].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[0];
                }
                break;
            case 1:
                if (n_Is)
                {
                    m_CeBianLan[1].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[3];
                }
                else
                {
                    m_CeBianLan[1].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[2];
                }
                break;
            case 2:
                if (n_Is)
                {
                    m_CeBianLan[2].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[5];
                }
                else
                {
                    m_CeBianLan[2].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[4];
                }
                break;
        }
    }

    #endregion 侧边栏相关

    #region 杜邦分析相关

    private void DuBangFenXiInit()
    {
        DoBangFenXiInit();
        for (int i = 0; i < m_DuBangFenXi.Count(); i++)
        {
            DoBangFenXi(i);
        }
    }

    private void DoBangFenXiInit()
    {
        for (int i = 0; i < m_DuBangFenXi.Count(); i++)
        {
            m_DuBangFenXi[i].isOn = false;
        }

        for (int i = 0; i < m_DoBangFenXi.Count(); i++)
        {
            m_DoBangFenXi[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < m_JianTou.Count(); i++)
        {
            m_JianTou[i].gameObject.SetActive(false);
        }
        // Only the toggle, its bright sprite and arrow 0 are set here; detail panel 0 stays hidden
        // until the toggle changes.
        m_DuBangFenXi[0].isOn = true;
        m_DuBangFenXi[0].gameObject.GetComponent<Image>().overrideSprite = m_Liang;
        m_JianTou[0].gameObject.SetActive(true);
    }

    private void DoBangFenXi(int n_Count)
    {
        m_DuBangFenXi[n_Count].onValueChanged.AddListener(
        delegate (bool m)
        {
            // The three Dupont arrays are matched by index, so toggle n, panel n and arrow n must
            // all exist.
            if (m)
            {
                m_DoBangFenXi[n_Count].gameObject.SetActive(true);
                m_DuBangFenXi[n_Count].gameObject.GetComponent<Image>().overrideSprite = m_Liang;
                m_JianTou[n_Count].gameObject.SetActive(true);
            }
            else
            {
                m_DoBangFenXi[n_Count].gameObject.SetActive(false);
                m_DuBangFenXi[n_Count].gameObject.GetComponent<Image>().overrideSprite = m_An;
                m_JianTou[n_Count].gameObject.SetActive(false);
            }
        }
        );
    }

    #endregion 杜邦分析相关
}
