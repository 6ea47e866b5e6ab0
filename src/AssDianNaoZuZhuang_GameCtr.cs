/*
 * Tracks which assembly steps are finished by polling part GameObjects, and answers drag pieces
 * asking whether a step may be placed. Only the first seven of the ten slots are filled. cpu and
 * neicuntiao count as done when inactive, the others when active.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssDianNaoZuZhuang_GameCtr : MonoBehaviour
{
    bool[] myList;
    public GameObject cpu, fengshan, neicuntiao, dianyuan, xianka, guangqu, gutaiyingpan;
    // Use this for initialization
    void Start()
    {
        myList = new bool[10];
        myList[0] = !cpu.activeInHierarchy;
        myList[1] = fengshan.activeInHierarchy;
        myList[2] = !neicuntiao.activeInHierarchy;
        myList[3] = dianyuan.activeInHierarchy;
        myList[4] = xianka.activeInHierarchy;
        myList[5] = guangqu.activeInHierarchy;
        myList[6] = gutaiyingpan.activeInHierarchy;

    }
    float index;
    float index2;
    // Update is called once per frame
    void Update()
    {
        index += Time.deltaTime;
        index2 += Time.deltaTime;

        // Refreshed every 0.3 seconds, so a change can take that long to affect isInOrder.
        if (index > 0.3f)
        {
            index = 0;
            myList[0] = !cpu.activeInHierarchy;
            myList[1] = fengshan.activeInHierarchy;
            myList[2] = !neicuntiao.activeInHierarchy;
            myList[3] = dianyuan.activeInHierarchy;
            myList[4] = xianka.activeInHierarchy;
            myList[5] = guangqu.activeInHierarchy;
            myList[6] = gutaiyingpan.activeInHierarchy;
        }
        if (index2 > 0.8f)
        {
            print(myList[0]);
            print(myList[1]);
            print(myList[2]);
            print(isInOrder(0));
            print(isInOrder(1));
            print(isInOrder(2));

        }
    }

    /// <summary>
    /// ANDs slots 0 through order; for example, isInOrder(2) is true only when cpu and neicuntiao
    /// are inactive and fengshan is active. Orders 7 to 9 read unset slots and return false, and 10
    /// or more throw.
    /// </summary>
    public bool isInOrder(int order)
    {
        bool mybool = true;
        for (int i = 0; i < order + 1; i++)
        {
            mybool = mybool && myList[i];
        }
        return mybool;
    }
}
