/*
 * Runs a slide-out side panel and its four menu buttons. The open and close buttons play the open
 * or close animation on the Animator of m_CeBianLanBG and swap which of the two is active, so only
 * one shows at a time. Each menu button resets every button image to NoClick, gives itself OnClick
 * and then closes the panel the same way the close button does.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssWuLiNew_CeBianLanCtr : MonoBehaviour
{
    private Animator m_Ani;//动画



    private bool m_IsPlay;

    public Button m_Open;
    public Button m_Close;


    public GameObject m_CeBianLanBG;

    public Button[] btns;
    public Sprite NoClick;
    public Sprite OnClick;





    void Awake()
    {
        // Cached in Awake so the Animator on the panel background is ready before Start adds the
        // listeners that use it.
        m_Ani = m_CeBianLanBG.gameObject.GetComponent<Animator>();
    }
    void Start()
    {
        Init();
        Init4Btn();
        // Every menu button shows NoClick until one is clicked.
        ChangeSprite();
    }

    private void Init()
    {
        InitBtn();
    }
    private void InitBtn()
    {
        // Both listeners, including the one on m_Close, are added only when m_Open is assigned.
        if (m_Open != null)
        {
            m_Open.onClick.AddListener(() =>
            {
                if (m_CeBianLanBG != null)
                {
                    m_Ani.Play("TheCeBianLanOpen");
                    m_Open.gameObject.SetActive(false);
                    m_Close.gameObject.SetActive(true);

                }
            });

            m_Close.onClick.AddListener(() =>
            {
                if (m_CeBianLanBG != null)
                {
                    m_Ani.Play("TheCeBianLanClose");

                    m_Open.gameObject.SetActive(true);
                    m_Close.gameObject.SetActive(false);

                }
            });
        }
    }

    private void Init4Btn()
    {
        // btns needs at least four entries; clicking btns[2], for example, leaves btns[2] as the
        // only button with the OnClick image.
        btns[0].onClick.AddListener(() =>
        {
            ChangeSprite();
            SpriteChange(0);
            CloseCeBianLan();
        });
        btns[1].onClick.AddListener(() =>
        {
            ChangeSprite();
            SpriteChange(1);
            CloseCeBianLan();
        });
        btns[2].onClick.AddListener(() =>
        {
            ChangeSprite();
            SpriteChange(2);
            CloseCeBianLan();
        });
        btns[3].onClick.AddListener(() =>
        {
            ChangeSprite();
            SpriteChange(3);
            CloseCeBianLan();
        });
    }

    void ChangeSprite()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].transform.GetComponent<Image>().sprite=NoClick;
        }
    }

    void SpriteChange(int i)
    {
        btns[i].transform.GetComponent<Image>().sprite = OnClick;
    }


    public void CloseCeBianLan()
    {
        if (m_CeBianLanBG != null)
        {
            m_Ani.Play("TheCeBianLanClose");

            m_Open.gameObject.SetActive(true);
            m_Close.gameObject.SetActive(false);

        }
    }
}
