/*
 * Moves a pool of spot images, one per call, to random points of an 8-by-11 grid for the demo's
 * timed spot effect. Awake builds the 88 grid positions and collects the Images under GbParent.
 * ChangeSpite reuses the images in a cycle and starts each one's
 * Ass_DianZiYanShe_ParticleDesappear. GuangBanGuiWei parks all of them off screen. The AudioSource
 * plays on enable and again when Menu, Escape or Home is pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ass_DianZiYanShe_NewCtrModel : MonoBehaviour
{
    private List<Image> Gbobj;              //光斑组件
    public GameObject GbParent;             //光斑父节点
    private int index;                      //子弹数

    #region 物体放射边缘
    public float Up = 0.15f;                 //上边
    public float Right = -0.22f;              //右边
    private List<Vector3> myList = new List<Vector3>();
    #endregion

    #region 电流声
    public AudioSource bgSounds;
    #endregion


    private void OnEnable()
    {

        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }

    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            //声音

            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }

    public void ChangeSpite()
    {
        // index cycles 1 to 8 and then 0, so the first call uses index 1. GbParent needs at least
        // nine Images, and the tenth call reuses the image from the first.
        index++;
        index %= 9;
        // The upper bound is exclusive, so this picks 0 to 87, covering all 88 grid slots.
        int i = Random.Range(0, 88);

        Gbobj[index].transform.localPosition = myList[i];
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
                // The list index is row*11+column. With Right -0.22, columns run from -0.22 at j 0
                // to 0.18 at j 10. With Up 0.15, rows run from 0.15 at i 0 to -0.1125 at i 7.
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
        int MyInt = int.Parse(name.Substring(4).Trim());      //解析出对应的值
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
        // By default only active Images are collected, and an Image on GbParent itself is included
        // as well.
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
            // Each image is parked at x -2000 with zero scale and stays hidden until ChangeSpite
            // sets its scale back to 1.
            Gbobj[i].transform.localPosition = new Vector3(-2000, 0, 0);
            Gbobj[i].transform.localRotation = Quaternion.identity;
            Gbobj[i].transform.localScale = Vector3.zero;
        }
    }
    #endregion
}
