/*
 * Each item in FirstItem gets its sprite swapped between expanOne and backOne. Items with a Button
 * flip the shared isshow flag on each click and show the matching sprite. Items without a Button
 * must have a Toggle, whose on state picks expanOne.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssHuaFaJiHe_ButtonSpriteCtr : MonoBehaviour
{
    public Sprite expanOne;
    public Sprite backOne;
    public GameObject[] FirstItem;
    /// <summary>
    /// A single flag serves every button item. With isshow false, clicking item A sets it true and
    /// shows expanOne on A. Clicking item B then sets it false and shows backOne on B.
    /// </summary>
    public bool isshow;
    /// <summary>
    /// Sized to FirstItem.Length when the listeners are added.
    /// </summary>
    Toggle[] mtoggle;
    Button[] mbutton;

    // Use this for initialization
    void Start()
    {
        ChangeObjOneSprite();
    }

    void ChangeObjOneSprite()
    {
        mtoggle = new Toggle[FirstItem.Length];
        mbutton = new Button[FirstItem.Length];
        for (int i = 0; i < FirstItem.Length; i++)
        {
            // A fresh copy on each pass, so every lambda keeps its own index rather than the
            // loop's final value.
            int index = i;
            mbutton[index] = FirstItem[index].GetComponent<Button>();
            if (mbutton[index] != null)
            {
                mbutton[index].onClick.AddListener(() =>
                {
                    isshow = !isshow;
                    if (isshow)
                    {
                        mbutton[index].GetComponent<Image>().sprite = expanOne;
                    }
                    else
                    {
                        mbutton[index].GetComponent<Image>().sprite = backOne;
                    }
                });
            }
            else
            {
                // Any item without a Button must have a Toggle; otherwise AddListener is called on
                // null.
                mtoggle[index] = FirstItem[index].GetComponent<Toggle>();
                mtoggle[index].onValueChanged.AddListener((bool isOn) =>
                {
                    // The lambda reads the expanOne and backOne fields when it fires, so later
                    // changes to those fields take effect.
                    OnValueChanged(isOn, expanOne, backOne,index);
                });
            }
        }
    }

    public void OnValueChanged(bool isOn, Sprite expanOne, Sprite backOne,int i)
    {
        if (isOn)
        {
            // Entries are null for items handled as buttons, and the check skips them.
            if(mtoggle[i])
            {
                mtoggle[i].GetComponent<Image>().sprite = expanOne;
            }
        }
        else
        {
            if (mtoggle[i])
            {
                mtoggle[i].GetComponent<Image>().sprite = backOne;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
