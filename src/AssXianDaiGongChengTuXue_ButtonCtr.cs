/*
 * Makes a button show exactly one of the obj entries: on click it hides Commmon and every entry,
 * then activates the one chosen by mychoice. Enabling this component hides every entry first.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Members map by order to obj indices, One to 0 through touying to 5.
/// </summary>
public enum Choice
{
    One,
    two,
    three,
    four,
    kongjian,
    touying
}
public class AssXianDaiGongChengTuXue_ButtonCtr : MonoBehaviour {
    public GameObject[] obj;
    private Button myButton;
    public Choice mychoice = Choice.One;
    public GameObject Commmon;
    // Use this for initialization
    void Start()
    {
        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(delegate ()
        {
            buttonEvent();
        });
    }

    void OnEnable()
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj.Length > i - 1)
            {
                obj[i].SetActive(false);
            }
        }
    }

    void setActive(int u)
    {
        Commmon.SetActive(false);
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj.Length > i - 1)
            {
                obj[i].SetActive(false);
            }
        }
        // Activated after the loop so the chosen entry stays on; an index of obj.Length or more
        // throws IndexOutOfRangeException.
        obj[u].SetActive(true);
    }

    void buttonEvent()
    {
        switch (mychoice)
        {
            case Choice.One:
                setActive(0);
                break;
            case Choice.two:
                setActive(1);
                break;
            case Choice.three:
                setActive(2);
                break;
            case Choice.four:
                setActive(3);
                break;
            case Choice.kongjian:
                setActive(4);
                break;
            case Choice.touying:
                setActive(5);
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
