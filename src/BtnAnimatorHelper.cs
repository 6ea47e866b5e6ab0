/*
 * Gives a Button or Toggle on this object a press effect and a two-state display. Start caches the
 * Image and Animator on the parent and the AudioSource, Button and Toggle here, so the object
 * needs a parent. Each press plays the parent's "Pressed" state and the sound when present. It
 * swaps the parent sprite only if the Image and both sprites exist, and shows m_ObjClose and
 * m_ObjOpen opposite to each other. A Button flips m_IsBtn itself, while a Toggle uses its isOn
 * value with the group mapping reversed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnAnimatorHelper : MonoBehaviour
{
    public Sprite m_Up;
    public Sprite m_Down;
    private Image m_Show;
    public GameObject[] m_ObjClose;
    public GameObject[] m_ObjOpen;
    private AudioSource m_Audio;
    private Animator m_BtnAni;
    private Button m_BtnDo;
    private Toggle m_Toggle;
    /// <summary>
    /// Starts true, so the first button click switches to the m_Down sprite, hides m_ObjClose and
    /// shows m_ObjOpen.
    /// </summary>
    public bool m_IsBtn = true;
    private void Start()
    {
        m_Show = base.gameObject.transform.parent.gameObject.GetComponent<Image>();
        m_BtnAni = base.gameObject.transform.parent.gameObject.GetComponent<Animator>();
        m_Audio = base.gameObject.GetComponent<AudioSource>();
        m_BtnDo = base.gameObject.GetComponent<Button>();
        m_Toggle = base.gameObject.GetComponent<Toggle>();
        if (m_BtnDo != null)
        {
            m_BtnDo.onClick.AddListener(() => { BtnDo(); });
        }
        if (m_Toggle != null)
        {
            m_Toggle.onValueChanged.AddListener((bool m) => { ToggleDO(m); });
        }
    }
    private void BtnDo()
    {
        CommonDo();
        // Flipped before the display update, so the visuals show the new state.
        m_IsBtn = !m_IsBtn;
        if (m_Show != null && m_Up != null && m_Down != null)
        {
            if (m_IsBtn)
            {
                m_Show.sprite = m_Up;
            }
            else
            {
                m_Show.sprite = m_Down;
            }
        }
        if (m_ObjClose != null)
        {
            foreach (GameObject item in m_ObjClose)
            {
                item.gameObject.SetActive(m_IsBtn);
            }
        }
        if (m_ObjOpen != null)
        {
            foreach (GameObject item in m_ObjOpen)
            {
                item.gameObject.SetActive(!m_IsBtn);
            }
        }
    }
    private void ToggleDO(bool m_IsShow)
    {
        CommonDo();
        if (m_Show != null && m_Up != null && m_Down != null)
        {
            if (m_IsShow)
            {
                m_Show.sprite = m_Up;
            }
            else
            {
                m_Show.sprite = m_Down;
            }
        }
        if (m_ObjClose != null)
        {
            foreach (GameObject item in m_ObjClose)
            {
                // Unlike BtnDo, a toggle that is on hides m_ObjClose and shows m_ObjOpen while
                // using the m_Up sprite.
                item.gameObject.SetActive(!m_IsShow);
            }
        }
        if (m_ObjOpen != null)
        {
            foreach (GameObject item in m_ObjOpen)
            {
                item.gameObject.SetActive(m_IsShow);
            }
        }
    }

    private void CommonDo()
    {
        if (m_BtnAni != null)
        {
            m_BtnAni.Play("Pressed");
        }
        if (m_Audio != null)
        {
            m_Audio.Play();
        }
    }
    private void OnDisable()
    {
        // Rebinding resets the parent animator, so the pressed state does not persist when the
        // object is enabled again.
        if (m_BtnAni)
        {
            m_BtnAni.Rebind();
        }
    }
}
