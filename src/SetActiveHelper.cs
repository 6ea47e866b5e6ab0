/*
 * Sets this GameObject's active state from an int. 0 deactivates it, 1 activates it, and any other
 * value changes nothing.
 */
using UnityEngine;

public class SetActiveHelper : MonoBehaviour {

    public void SetActive(int index)
    {
        if(index==0)
        {
            this.gameObject.SetActive(false);
        }
        else if(index==1)
        {
            this.gameObject.SetActive(true);
        }
    }
}
