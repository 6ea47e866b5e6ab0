/*
 * Turns one-finger horizontal swipes into stepping through a ring of toggles: a right swipe
 * selects the next toggle and a left swipe the previous, wrapping at either end. changeOnce limits
 * each touch to one step and is re-armed when the finger lifts; vertical swipes are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class Obj_FingerCtrlToggle : MonoBehaviour
{
    public Toggle[] GQ_PHX_Subjects;
    private float x;
    private float y;
    Vector2 oldPosition1 = new Vector2();
    Vector2 oldPosition2 = new Vector2();

    /// <summary>
    /// Index of the selected toggle in GQ_PHX_Subjects, starting at 0.
    /// </summary>
    private int count;

    void Start()
    {
        count = 0;
    }
    void Update()
    {
        SceneLeftAndRightContral();
    }

    bool changeOnce = true;
    private void SceneLeftAndRightContral()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                switch (SlideCharge(x, y))
                {
                    case "right":
                        // The step happens once per touch, but the wrap check and isOn = true
                        // repeat on every moved frame of the same swipe.
                        if (changeOnce)
                        {
                            count++;
                            changeOnce = false;
                        }
                        // Wrap forward: with three toggles, stepping right from index 2 gives 3,
                        // which resets to 0.
                        if (count > GQ_PHX_Subjects.Length - 1)
                        {
                            count = 0;
                        }
                        OpenMyAnimator(count);
                        break;
                    case "left":
                        if (changeOnce)
                        {
                            count--;
                            changeOnce = false;
                        }
                        // Wrap back: stepping left from 0 gives -1, which becomes the last index.
                        if (count < 0)
                        {
                            count = GQ_PHX_Subjects.Length - 1;
                        }
                        OpenMyAnimator(count);
                        break;
                    default:
                        break;
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Only a lifted single finger re-arms stepping; a touch ending while two fingers
                // are down never reaches here.
                changeOnce = true;
            }
        }
    }
    private void OpenMyAnimator(int Count)
    {
        GQ_PHX_Subjects[Count].isOn = true;
    }
    private string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x < 0)
            {
                return "left";
            }
            else if (x > 0)
            {
                return "right";
            }
            else
            {
                return null;
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            if (y < 0)
            {
                return "down";

            }
            else if (y > 0)
            {
                return "up";
            }
            else
            {
                return null;
            }
        }
        return null;
    }

}
