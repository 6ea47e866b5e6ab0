/*
 * Panel that plays enter and exit clips on the animator of its "Fouth_windows" child. It registers
 * with PhysicalUIManger on Start, which deactivates it, and its ChangePanel and Back calls go
 * through the manager's panel stack.
 */
using UnityEngine;

public class Physical4Panel : PhysicalBaseUIPanel
{
    private Animator ani;
    private CanvasGroup canvasGroup;

    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        ani = transform.Find("Fouth_windows").GetComponent<Animator>();
        PhysicalUIManger.Instance.AddPanel(this);
    }
    public override void OnEnter()
    {
        base.OnEnter();
        ani.Play("four_win_in");
    }

    /// <summary>
    /// The panel stays drawn but stops catching clicks until OnResume sets blocksRaycasts again.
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
        ani.Play("four_win_out");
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
