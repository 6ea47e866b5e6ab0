/*
 * Shuffles eight part objects among their starting positions and can put a part back to a recorded
 * pose. Start records the eight positions. SortInRandom draws a random permutation, moves each
 * object to its new slot, and notes in nameindex whose original place each part took. objBack
 * combines that mapping with the pose tables held by the AssDianNaoZuZhuang_MyGameCtr reference.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class AssDianNaoZuZhuang_ArraySortInRandom : MonoBehaviour
{
    /// <summary>
    /// 物体矩阵数组
    /// </summary>
    public GameObject[] myObj;
    /// <summary>
    /// 物体位置
    /// </summary>
    Vector3[] myPos;
    /// <summary>
    /// 矩阵数组
    /// </summary>
    public int[] array = new int[8];
    public GameObject parent;
    //物体名称数组
    string[] nameSort = new string[8];
    /// <summary>
    /// Maps each part name to the name whose starting slot that part now occupies; RandomSort fills
    /// it and objBack reads it.
    /// </summary>
    Dictionary<string, string> nameindex = new Dictionary<string, string>();
    public AssDianNaoZuZhuang_MyGameCtr myAGC;
    /// <summary>
    /// 物体存储初始位置
    /// </summary>
    void Start()
    {
        // Exactly eight objects and positions are assumed throughout.
        myPos = new Vector3[8];
        colloctPos();
    }
    void colloctPos()
    {
        for (int i = 0; i < 8; i++)
        {
            myPos[i] = myObj[i].transform.position;
            myObj[i].transform.position = myPos[i];
        }
    }
    /// <summary>
    /// 位置交换
    /// </summary>
    void RandomSort()
    {
        nameSort = new string[] { "Cpu", "FengShan", "NeiCunTiao", "DianYuan", "XianKa", "GuangQu", "GuTaiYinPan", "JiXieYinPan" };
        System.Collections.ArrayList randomArrayList = new System.Collections.ArrayList();
        // Draws values from 0 to 7 until all eight are distinct, which gives a random permutation.
        do
        {
            int num = UnityEngine.Random.Range(0, 8);
            if (!randomArrayList.Contains(num))
                randomArrayList.Add(num);
        }
        while (randomArrayList.Count < 8);

        for (int j = 0; j < 8; j++)
        {
            int temp = System.Convert.ToInt32(randomArrayList[j]);

            array[j] = temp;
            myObj[j].transform.position = myPos[array[j]];
        }

        for (int j = 0; j < 8; j++)
        {
            if (!nameindex.ContainsKey(nameSort[j]))
            {
                // Example: array[0] = 3 moves Cpu to DianYuan's starting place and records Cpu →
                // DianYuan. Later shuffles overwrite the entry.
                nameindex.Add(nameSort[j], nameSort[array[j]]);
                print(nameSort[j] + "__" + myObj[j]);
            }
            else
            {
                nameindex[nameSort[j]] = nameSort[array[j]];

            }
        }

    }
    /// <summary>
    /// 随机交换物体的方法
    /// </summary>
    public void SortInRandom()
    {
        RandomSort();
    }
    /// <summary>
    /// 让物体回复原位
    /// </summary>
    /// <param name="Myobj">要复原的物体</param>
    public void objBack(GameObject targetobj, GameObject Myobj)
    {
        // The position is looked up through the mapped name, while scale and rotation use the
        // object's own name. The nameindex lookup throws KeyNotFoundException unless RandomSort
        // has recorded Myobj.name.
        targetobj.transform.position = myAGC.targetDic["Position"][nameindex[Myobj.name]];
        targetobj.transform.localScale = myAGC.targetDic["Scale"][Myobj.name];
        targetobj.transform.rotation = Quaternion.Euler(myAGC.targetDic["Rotation"][Myobj.name]);

    }
}
