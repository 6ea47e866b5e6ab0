/*
 * Panel that plays enter and exit clips on the animator of its "Second_windows" child. On Start it
 * registers with PhysicalUIManger, which hides it, and its navigation buttons go through the
 * manager's OpenPanel and Back.
 */
using UnityEngine;

public class Physical2Panel : PhysicalBaseUIPanel
{
    private Animator ani;
    private CanvasGroup canvasGroup;

    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        ani = transform.Find("Second_windows").GetComponent<Animator>();
        PhysicalUIManger.Instance.AddPanel(this);

    }

    public override void OnEnter()
    {
        base.OnEnter();
        ani.Play("main_windows_seting_in");
    }

    /// <summary>
    /// With blocksRaycasts cleared the panel is still drawn, but clicks pass through it; OnResume
    /// sets it back.
    /// </summary>
    public override void OnPause()
    {
        if (canvasGroup != null)
        {
            canvasGroup.blocksRaycasts = false;
        }
    }

    public override void OnResume()
    {
        if (canvasGroup != null)
        {
            canvasGroup.blocksRaycasts = true;
        }
    }

    public override void OnExit()
    {
        base.OnExit();
        ani.Play("main_windows_seting_out");

    }

    public void ChangePanel(PhysicalBaseUIPanel panelTypeString)
    {
        PhysicalUIManger.Instance.OpenPanel(panelTypeString, this);
    }

    public void Back()
    {
        PhysicalUIManger.Instance.Back();
    }

}
