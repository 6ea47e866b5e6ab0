/*
 * Base for stack-style panels. Each panel remembers the panel it was opened from, which
 * PhysicalUIManger.Back returns to, and subclasses override the four lifecycle hooks, which do
 * nothing here.
 */
using UnityEngine;

public class PhysicalBaseUIPanel : MonoBehaviour
{

    protected PhysicalBaseUIPanel lastPanel;
    public virtual void SetLastPanel(PhysicalBaseUIPanel panel)
    {
        lastPanel = panel;
    }

    public virtual PhysicalBaseUIPanel GetLastPanel()
    {
        return lastPanel;
    }

    public virtual void OnEnter()
    {
    }

    public virtual void OnPause()
    {
    }

    public virtual void OnResume()
    {
    }

    public virtual void OnExit()
    {
    }

}
