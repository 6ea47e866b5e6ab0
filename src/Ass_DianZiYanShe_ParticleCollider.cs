/*
 * Puts a spot image where a particle hits. On each collision, the number after the first four
 * characters of the hit object's name selects a slot in an 8-by-11 grid of positions. The next
 * pooled Image moves there and its Ass_DianZiYanShe_ParticleDesappear is triggered. Awake builds
 * the grid and collects the Images under GbParent, and GuangBanGuiWei hides them all.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ass_DianZiYanShe_ParticleCollider : MonoBehaviour
{
    private List<Image> Gbobj;              //粒子组件
    public GameObject GbParent;             //父节点
    private int index;                      //子弹数

    #region 物体放射边缘
    public float Up = 0.17f;                 //上边
    public float Right = -0.23f;              //右边
    private List<Vector3> myList = new List<Vector3>();
    #endregion

    /// <summary>
    /// Unity calls this for particle collisions when collision messages are enabled.
    /// </summary>
    private void OnParticleCollision(GameObject other)
    {
        index++;
        // The same nine-slot cycle as in the model, so at least nine Images are needed.
        index %= 9;

        //调用替换方法
        print("碰撞的物体是" + other.name + GetInt(other.name) + "_" + index);

        // The parsed number must be between 0 and 87. For example, a name ending in "23" selects
        // row 2, column 1, since 23 = 2*11+1.
        Gbobj[index].transform.localPosition = myList[GetInt(other.name)];
        Gbobj[index].transform.localRotation = Quaternion.identity;
        Gbobj[index].transform.localScale = new Vector3(1, 1, 1);

        Gbobj[index].transform.GetComponent<Ass_DianZiYanShe_ParticleDesappear>().Move();
    }

    private void SetPos()
    {
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 11; j++)
            {
                // With Right -0.23, columns run from -0.23 to about 0.19, and with Up 0.17 rows
                // run from 0.17 down to about -0.13.
                float m_X = Mathf.Abs(2 * Right * j / 11) + Right;

                float m_Y = Up - Mathf.Abs(2 * Up * i / 8);

                myList.Add(new Vector3(m_X, m_Y, 0));
            }
        }
    }

    /// <summary>
    /// 从物体名称第4位之后的部分解析出数值
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private int GetInt(string name)
    {
        // Substring throws for names shorter than four characters, and int.Parse throws when the
        // rest is not a number.
        int MyInt = int.Parse(name.Substring(4));      //解析出对应的值
        return MyInt;
    }

    
    #region 初始化子弹
    private void Awake()
    {
        Gbobj = new List<Image>();
        index = 0;
        SetPos();
        GetGBobj();
    }

    private void Start()
    {

    }

    /// <summary>
    /// 获取粒子
    /// </summary>
    private void GetGBobj()
    {
        Image[] m_Objs = GbParent.GetComponentsInChildren<Image>();
        for (int i = 0; i < m_Objs.Length; i++)
        {
            Gbobj.Add(m_Objs[i]);
        }
    }
    #endregion

    #region 光斑归位
    public void GuangBanGuiWei()
    {
        for (int i = 0; i < Gbobj.Count; i++)
        {
            // Parked off screen with zero scale until the next collision restores it.
            Gbobj[i].transform.localPosition = new Vector3(-2000, 0, 0);
            Gbobj[i].transform.localRotation = Quaternion.identity;
            Gbobj[i].transform.localScale = Vector3.zero;
        }
    }
    #endregion
}
