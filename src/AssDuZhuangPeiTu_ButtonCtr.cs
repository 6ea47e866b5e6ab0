/*
 * When the Button on the same GameObject is clicked, turns on the obj entry chosen by mychoice and
 * turns all other entries off; disabling this component turns every entry off.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssDuZhuangPeiTu_ButtonCtr : MonoBehaviour
{
    public GameObject[] obj;
    public enum Choice
    {
        /// <summary>
        /// Values start at 1, so buttonEvent shows obj[value - 1]; obj needs at least nine entries
        /// to cover four_2.
        /// </summary>
        One_1 = 1, One_2, two_1, two_2, three_1, three_2, three_3, four_1, four_2
    };
    public Choice mychoice = Choice.One_1;

    private Button myButton;
    public GameObject Commmon;
    void Start()
    {
        // Needs a Button on this GameObject; the listener added here stays for the object's
        // lifetime.
        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(() =>
        {
            buttonEvent();
        });
    }
    void OnEnable()
    {

    }
    void OnDisable()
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
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj.Length > i - 1)
            {
                obj[i].SetActive(false);
            }
        }
        // All entries are hidden first, so only obj[u] is left active; u must be a valid index.
        obj[u].SetActive(true);
    }

    void buttonEvent()
    {


        switch (mychoice)
        {
            case Choice.One_1:
                setActive(0);
                break;
            case Choice.One_2:
                setActive(1);
                break;
            case Choice.two_1:
                setActive(2);
                break;
            case Choice.two_2:
                setActive(3);
                break;
            case Choice.three_1:
                setActive(4);
                break;
            case Choice.three_2:
                setActive(5);
                break;
            case Choice.three_3:
                setActive(6);
                break;
            case Choice.four_1:
                setActive(7);
                break;
            case Choice.four_2:
                setActive(8);
                break;
        }

     


    }




    // Update is called once per frame
    void Update()
    {

    }
}
