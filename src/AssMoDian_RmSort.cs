/*
 * Places negative-charge objects on a grid between RUP1 and LDP1, leaving out points deep inside
 * the LD–RU box. Every half second it hides the charges inside the LDMOVE–RUMOVE box and moves
 * four light bars to random marker slots. Start must run OcurrPos before OcurrObj, because the
 * objects are created from the grid it computes. The A and S keys, as well as b1 and b2, narrow or
 * widen pmove along x in steps of 0.002.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssMoDian_RmSort : MonoBehaviour
{

    List<Vector3> TransList = new List<Vector3>();//空节点的位置
    List<Vector3> TransListlocal = new List<Vector3>();

    public int ap = 3;//z轴
    public int bp = 3;//y轴
    public int cp = 2;//x轴
    public Transform LD;
    public Transform RU;
    public Transform LD2;
    public Transform RU2;
    public Transform LDP1;
    public Transform RUP1;
    public Transform LDMOVE;
    public Transform RUMOVE;
    public GameObject Dianzi;
    public GameObject Dianzifu;

    List<Vector3> TransListP1 = new List<Vector3>();
    Dictionary<int, GameObject> zhenghao = new Dictionary<int, GameObject>();//空节点的位置
    Dictionary<Vector3, GameObject> fuhao = new Dictionary<Vector3, GameObject>();
    public Transform parent;
    public Transform parentzhenghao;
    public GameObject light;
    public GameObject left1;
    public GameObject left2;
    public GameObject right1;
    public GameObject right2;
    int truec;
    int falsec;

    float index = 0;

    public Transform pmove;
    public int ZhengDianZiNum = 3;//正负电子的总数量
    // Use this for initialization
    void Start()
    {
        // OcurrPos fills TransListP1 and TransListlocal, which OcurrObj and GameCheck then index
        // into.
        OcurrPos();
        OcurrObj();
    }
    void OcurrPos()
    {
        AssMoDian_None[] obj = parentzhenghao.GetComponentsInChildren<AssMoDian_None>();
        for (int i = 0; i < obj.Length; i++)
        {
            TransList.Add(obj[i].transform.position);
            TransListlocal.Add(obj[i].transform.localPosition);
            // The order of the marker slots follows GetComponentsInChildren, and GameCheck picks
            // slots from it by index.
            zhenghao.Add(i, obj[i].gameObject);
        }

        for (int i = 0; i < ap; i++)
        {
            for (int j = 0; j < bp; j++)
            {
                for (int k = 0; k < cp; k++)
                {
                    // Splits the span from RUP1 to LDP1 into ap + 1 equal parts and uses only the
                    // inner points. With RUP1.x = 0, LDP1.x = 4 and ap = 3, the x values are 1, 2
                    // and 3.
                    float indexJ = (i + 1) * (LDP1.position.x - RUP1.position.x) / (ap + 1) + RUP1.position.x;
                    float indexK = (j + 1) * (LDP1.position.y - RUP1.position.y) / (bp + 1) + RUP1.position.y;
                    float indexGG = (k + 1) * (LDP1.position.z - RUP1.position.z) / (cp + 1) + RUP1.position.z;
                    // A point is skipped only if it lies more than 0.2 inside the LD–RU box on all
                    // three axes.
                    if (
                      (indexJ < RU.position.x - 0.2f && indexJ > LD.position.x + 0.2f) && (indexK < RU.position.y - 0.2f && indexK > LD.position.y + 0.2f) && (indexGG < RU.position.z - 0.2f && indexGG > LD.position.z + 0.2f))
                    {
                        continue;
                    }
                    else
                    {
                        TransListP1.Add(new Vector3((i + 1) * (LDP1.position.x - RUP1.position.x) / (ap + 1), (j + 1) * (LDP1.position.y - RUP1.position.y) / (bp + 1), (k + 1) * (LDP1.position.z - RUP1.position.z) / (cp + 1)) + RUP1.position);
                    }
                }
            }
        }



    }
    void OcurrObj()
    {

        for (int i = 0; i < TransListP1.Count; i++)
        {
            GameObject obj = Instantiate(Dianzifu, Vector3.zero, Quaternion.identity) as GameObject;

            obj.transform.SetParent(parent);
            obj.transform.position = TransListP1[i];


            // Positions are the dictionary keys, so Add throws if two grid points are exactly
            // equal.
            fuhao.Add(TransListP1[i], obj);

        }
        GameCheck();

    }

    void GameCheck()
    {
        truec = 0;
        falsec = 0;
        for (int i = 0; i < TransListP1.Count; i++)
        {
            // Entries whose charge object has been destroyed compare equal to null and are
            // skipped.
            if (fuhao[TransListP1[i]] != null)
            {
                // Strict bounds: a charge exactly on an LDMOVE or RUMOVE face counts as outside
                // and stays visible.
                if ((TransListP1[i].x > LDMOVE.position.x) && (TransListP1[i].x < RUMOVE.position.x) && (TransListP1[i].y > LDMOVE.position.y) && (TransListP1[i].y < RUMOVE.position.y) && (TransListP1[i].z > LDMOVE.position.z) && (TransListP1[i].z < RUMOVE.position.z))
                {
                    truec++;
                    fuhao[TransListP1[i]].SetActive(false);
                }
                else
                {
                    falsec++;
                    fuhao[TransListP1[i]].SetActive(true);
                }
            }
        }
        ArrayList a = new ArrayList();
        // Draws distinct whole numbers from 5 to 19, since the upper bound of the int Range is
        // exclusive, until it has four.
        do
        {
            int b = Random.Range(5, 20);//生成5-19的随机数，
            if (!a.Contains(b))
            {
                a.Add(b);
            }
        } while (a.Count < 4);
        //修改灯条的位置，经过随机生成的数值确定的（距离）
        if (left1)
        {
            left1.transform.localPosition = TransListlocal[int.Parse(a[0].ToString())];
        }
        if (left2)
        {
            left2.transform.localPosition = TransListlocal[int.Parse(a[1].ToString())];
        }
        if (right1)
        {
            // The right bars use slots 25 to 39, so at least 40 markers are needed under
            // parentzhenghao.
            right1.transform.localPosition = TransListlocal[int.Parse(a[2].ToString()) + 20];
        }
        if (right2)
        {
            right2.transform.localPosition = TransListlocal[int.Parse(a[3].ToString()) + 20];
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Because the check reruns every 0.5 s, the light bars jump to new random slots twice a
        // second.
        index += Time.deltaTime;
        if (index > 0.5f)
        {
            GameCheck();
            index = 0;
        }


        if (Input.GetKeyDown(KeyCode.A))
        {
            Vector3 a = pmove.localScale;
            a.x -= 0.002f;
            pmove.localScale = new Vector3(a.x, a.y, a.z);
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            Vector3 a = pmove.localScale;
            a.x += 0.002f;
            pmove.localScale = new Vector3(a.x, a.y, a.z);
        }
    }

    public void b1()
    {
        Vector3 a = pmove.localScale;
        // b1 subtracts only while x is positive, whereas the A key has no such check.
        if (a.x > 0)
        {
            a.x -= 0.002f;
        }
        pmove.localScale = new Vector3(a.x, a.y, a.z);
    }

    public void b2()
    {
        Vector3 a = pmove.localScale;
        a.x += 0.002f;
        pmove.localScale = new Vector3(a.x, a.y, a.z);
    }
}
