/*
 * Makes a circuit switch respond to clicks. The first click runs name-specific setup on the
 * AssDianGongDianZi_DianLuCtr found on "Canvas", and later clicks call its CheckDiDi. Each click
 * flips the switch animation, records name+"OPEN"/"CLOSE" in the dictionary picked by myChoice,
 * writes the opposite of isChangKai into myDic, and asks the controller to re-check the circuit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EasyAR;

#pragma warning disable 0414
#pragma warning disable 168
/// <summary>
/// Selects which controller dictionary DianLuCtr writes this switch's state to.
/// </summary>
public enum DianluChoice
{
    HuiluOneShang,
    HuiluOne,
    HuiluTwo,
    HuiluThree,
}
public class AssDianGongDianZi_WhenClick : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
{
    //召唤脚本控制器
    private AssDianGongDianZi_DianLuCtr myCtr;
    //点击次数
    public int index;
    //物体自身动画
    private Animator ThisAni;
    public GameObject tiaoguo;
    //标识选择第几个回路
    public DianluChoice myChoice = DianluChoice.HuiluOne;

    //控制动画的状态机参数名字
    public string AniOpenName="SB1OPEN";
    public string AniOpenBoolPar = "sb1open";
    public string AniCloseBoolPar = "sb1close";
    private bool bls;
    //起始时候有没有先播动画
    public bool StartAni = true;

    /// <summary>
    /// Inverts the state DicForWord records: true stores "CLOSE" on a click, false stores "OPEN".
    /// </summary>
    public bool isChangKai;
    // Use this for initialization
    void Start()
    {
        Debug.Log(false + "-" + 1 + "-" + 2 + "-" + true);

        // Starts the click count from zero, so the first click after Start runs FirstCheck.
        index= 0;
        myCtr = GameObject.Find("Canvas").GetComponent<AssDianGongDianZi_DianLuCtr>();
        ThisAni = transform.GetComponent<Animator>();
    }
    /// <summary>
    /// The counter is raised at once but read only after the delay, so increments made by other
    /// switches during the wait also count; yindao5 is shown only if the total is still below 2.
    /// </summary>
    IEnumerator SetActive()
    {
        myCtr.indexyinDao++;
        
        yield return new WaitForSeconds(myCtr.time_AniOverChangePar);
        if (myCtr.indexyinDao < 2)
        {
            myCtr.yindao5.SetActive(true);
            myCtr.test();
        }
    }
    /// <summary>
    /// Matches this object's exact name; objects not named SB1 to SB4 change nothing here.
    /// </summary>
    void FirstCheck()
    {
        if (this.name == "SB1")
        {  
            myCtr.Sb1Click = true;
            myCtr.SetParent(3);
        }
        if (this.name == "SB2")
        {
            myCtr.Sb2Click = true;
            myCtr.SetParent(0);
            StartCoroutine(SetActive());


        }
        if (this.name == "SB3")
        {
            myCtr.Sb3Click = true;
            // Pressing SB3 also clears SB1's flag, and SB4 likewise clears SB2's.
            myCtr.Sb1Click = false;
            myCtr.Sb3Click2 = false;
            myCtr.SetParent(0);
            StartCoroutine(SetActive());
            if (tiaoguo)
            {
                tiaoguo.SetActive(false);
            }
        }
        if (this.name == "SB4")
        {
            myCtr.Sb4Click = true;
            myCtr.Sb2Click = false;
            myCtr.Sb4Click2 = false;

            myCtr.SetParent(2);
        }
    }
    public UnityEngine.UI.Text mytext;
    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        index++;
        // Only the first click runs FirstCheck; every later one goes to CheckDiDi.
        if (index < 2)
        {
            FirstCheck();
        }
        else
        {
            myCtr.CheckDiDi();
        }
        if (mytext)
        {
            mytext.text = "click";
        }
        // The state check reads the animator state from its last update, before the bools below
        // change. If not in the open state and StartAni is set, the switch opens and e.g.
        // "SB1OPEN" is recorded; in the open state the same setting closes it; StartAni false
        // inverts both.
        if (!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(AniOpenName))
        {
           

            if (StartAni)
            {
               
                GetComponent<Animator>().SetBool(AniCloseBoolPar, false);
                GetComponent<Animator>().SetBool(AniOpenBoolPar, true);
                DianLuCtr(this.name+"OPEN");
                
            }
            else
            {
                DianLuCtr(this.name + "CLOSE");
                GetComponent<Animator>().SetBool(AniCloseBoolPar, true);
                GetComponent<Animator>().SetBool(AniOpenBoolPar, false);
            }


        }
        else
        {

            if (StartAni)
            {
                DianLuCtr(this.name + "CLOSE");
                GetComponent<Animator>().SetBool(AniCloseBoolPar, true);
                GetComponent<Animator>().SetBool(AniOpenBoolPar, false);
              
            }
            else
            {
                DianLuCtr(this.name + "OPEN");
                GetComponent<Animator>().SetBool(AniCloseBoolPar, false);
                GetComponent<Animator>().SetBool(AniOpenBoolPar, true);
            }


        }
        DicForWord();
    }

    /// <summary>
    /// Add-or-overwrite: repeated clicks on the same switch keep one entry per name holding the
    /// latest state string.
    /// </summary>
    private void DianLuCtr(string num)
    {
        switch (myChoice)
        {
            case DianluChoice.HuiluOneShang:
                if (!myCtr.DianLuOneShang.ContainsKey(this.name))
                {
                    myCtr.DianLuOneShang.Add(this.name, num);
                }
                else
                {
                    myCtr.DianLuOneShang[this.name] = num;
                }
                break;
            case DianluChoice.HuiluOne:
                if (!myCtr.DianLuOne.ContainsKey(this.name))
                {
                    myCtr.DianLuOne.Add(this.name, num);
                }
                else
                {
                    myCtr.DianLuOne[this.name] = num;
                }
                break;
            case DianluChoice.HuiluTwo:
                if (! myCtr.DianLuTwo.ContainsKey(this.name))
                {
                    myCtr.DianLuTwo.Add(this.name, num);
                }
                else
                {
                    myCtr.DianLuTwo[this.name] = num;
                }
                break;
            case DianluChoice.HuiluThree:
                if (!myCtr.DianLuThree.ContainsKey(this.name))
                {
                    myCtr.DianLuThree.Add(this.name, num);
                }
                else
                {
                    myCtr.DianLuThree[this.name] = num;
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Only updates keys already in myDic; this method never adds entries.
    /// </summary>
    void PlayAniKaiGuan()
    {
        if (isChangKai)
        {
            ThisAni.SetBool(AniCloseBoolPar, false);
            ThisAni.SetBool(AniOpenBoolPar, true);
            if (myCtr.myDic.ContainsKey(this.name))
            {
                myCtr.myDic[this.name] = "OPEN";
            }
        }
        else
        {
            ThisAni.SetBool(AniCloseBoolPar, true);
            ThisAni.SetBool(AniOpenBoolPar, false);
            
            if (myCtr.myDic.ContainsKey(this.name))
            {
                myCtr.myDic[this.name] = "CLOSE";
            }
        }
        
    }
    /// <summary>
    /// Writes a state only when the name is already a key, but always calls CheckForChangKai.
    /// </summary>
    void DicForWord()
    {
        if (isChangKai)
        {
            if (myCtr.myDic.ContainsKey(this.name))
            {
                myCtr.myDic[this.name] = "CLOSE";
            }
        }
        else
        {
            if (myCtr.myDic.ContainsKey(this.name))
            {
                myCtr.myDic[this.name] = "OPEN";
            }
        }
        myCtr.CheckForChangKai();


    }
}
