/*
 * Starting panel of the stack. It registers with PhysicalUIManger both as a panel and as the
 * running panel, plays clips on its "mian_windows" animator on enter and exit, shows the back
 * button on enter, and forwards navigation to the manager.
 */
using UnityEngine;
public class PhysicalMainPanel : PhysicalBaseUIPanel
{
    private Animator ani;
    private CanvasGroup canvasGroup;
    PhysicalBaseUIPanel temp;
    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        ani = transform.Find("mian_windows").GetComponent<Animator>();
        PhysicalUIManger.Instance.AddPanel(this);
        PhysicalUIManger.Instance.SetRuningPanel(this);
        // AddPanel deactivates every panel it registers, so this line makes the main panel visible
        // again after registering it.
        gameObject.SetActive(true);
    }

    public override void OnEnter()
    {
        base.OnEnter();
        PhysicalBackManger.SetBackShow(true);
        ani.Play("main_windows_in");
    }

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
        ani.Play("main_windows_out");
    }

    public void ChangePanel(PhysicalBaseUIPanel panelTypeString)
    {
        PhysicalUIManger.Instance.OpenPanel(panelTypeString, this);
    }

    public void Back()
    {
        PhysicalUIManger.Instance.Back();
    }
    public void Close()
    {
        // Goes to the control panel's ButtonCtr, which toggles the menu the same way its button
        // does.
        PhysicalUIManger.Instance.QiangZhiClose();
    }

}
