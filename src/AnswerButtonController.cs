/*
 * Colours a button's "Option" child text green or red on click, depending on whether the button's
 * trimmed name is the literal "Key". A right mouse press instead turns the text under the scene
 * object named "Key" green. Start attaches the click listener, so clicks before Start change
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerButtonController : MonoBehaviour
{
    Button GQ_LANVEMEX_Btn;

    Text GQ_LANVEMEX_OptionText;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            GameObject.Find("Key").GetComponentInChildren<Text>().color = Color.green;
        }

        
    }

    void Init()
    {
        GQ_LANVEMEX_Btn = GetComponent<Button>();
        GQ_LANVEMEX_Btn.onClick.AddListener(SetChoiceTextColor);
        GQ_LANVEMEX_OptionText = transform.FindChild("Option").GetComponentInChildren<Text>();
    }

    void SetAnswer()
    {
        Globel.GQ_LANVEMEX_AnswerBySelf = GQ_LANVEMEX_Btn.name.Trim();
        
    }

    void SetChoiceTextColor()
    {
        // The comparison is exact and case-sensitive after trimming, so " Key " counts as right
        // and "key" as wrong.
        GQ_LANVEMEX_OptionText.color = ChargeRightOrWrong(GQ_LANVEMEX_Btn.name.Trim(),"Key")? Color.green:Color.red;
    }

    bool ChargeRightOrWrong(string answer,string key)
    {
        if (answer.Equals(key))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
