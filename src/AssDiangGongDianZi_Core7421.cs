/*
 * Counts from 0 up to a number typed into the field and shows each count in decimal and as four
 * binary digits. sads validates the input and restarts SetValue. For each row, SetValue clears the
 * grid, animates the counter images whose bit changed and swaps their sprites, then reveals the
 * grid cells one at a time. backNum keeps the previous row's bits between rows.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

public class AssDiangGongDianZi_Core7421 : MonoBehaviour {
    GridLayoutGroup ResultGroup;
    Text[] ResultGroupText;
    public Button mybtn;
    public InputField myfield;
    Image cp1;
    Image cp2;

    Image cp3;
    Image cp4;
    public Animator[] cpAni;
    public Animator cp;
    public float Time_Clear = 1;
    public float Time_MeiHang = 2;
    public float Time_MeiGedetal = 0.2f;
    public Sprite[] mySprite;
    void Awake()
    {
        // The grid is found by its GameObject name, so Start can collect its Text cells; cpAni
        // needs four entries.
        ResultGroup = GameObject.Find("ResultGroup").GetComponent<GridLayoutGroup>();

    }
    void Start () {
       
        ResultGroupText = ResultGroup.GetComponentsInChildren<Text>();
        Num1 = 0;
         Num2 = 0;
         Num3 = 0;
        Num4 = 0;
        backNum = new int[4];
        cp1 = cpAni[0].GetComponent<Image>();
        cp2 = cpAni[1].GetComponent<Image>();
        cp3 = cpAni[2].GetComponent<Image>() ;
        cp4 = cpAni[3].GetComponent<Image>() ;
    }
    public void sads()
    {
        // A new request cancels any sequence already running. Only whole numbers from 1 to 10 are
        // accepted; input 3 runs 4 rows, counting 0 to 3. Rejected input clears the field and
        // shows the placeholder.
        StopAllCoroutines();
       ClampMax(myfield.text.ToString());
        if (CanAni)
        {
            StartCoroutine(  SetValue(1 + Convert.ToInt32(ClampMax(myfield.text.ToString()))) );
           
        }

        myfield.text = ClampMax(myfield.text.ToString());
    }
   /// <summary>
   /// Also sets CanAni, which sads reads after its first call.
   /// </summary>
   string  ClampMax(string cc)
   {
        int value;
        if(int.TryParse(cc, out value)&&value<11&&value>0)
        {
            CanAni = true;
            return myfield.text.ToString();

        }
        else
        {
            
            CanAni = false;
            myfield.placeholder.gameObject.SetActive(true);
           
            return string.Empty;
        }
   }
    int Num1;
    int Num2;
    int Num3;
    int Num4;
    bool CanAni;
    int[] backNum;
    IEnumerator SetValue(int num)
    {
      
        for (int j = 0; j < num; j++)
        {
            for (int i = 0; i < ResultGroupText.Length; i++)
            {
                ResultGroupText[i].text = string.Empty;
            }
            yield return new WaitForSeconds(Time_Clear);
            if(j!=0)
            {
                cp.Play("cpmove");
            }
          
            ResultGroupText[0].text = j.ToString();
            yield return new WaitForSeconds(1);
        
            for (int i = 0; i < 4; i++)
            {
             
                // Bits are read most significant first from the zero-padded string, so 10 gives
                // "1010". An animator plays only when its bit differs from the previous row's.
                if (backNum[i] != Convert.ToInt32(  Convert.ToString(j,2).PadLeft(4, '0').Substring(i, 1)))
                {
                    cpAni[i].Play("ato0");
                    backNum[i] = Convert.ToInt32(Convert.ToString(j, 2).PadLeft(4, '0').Substring(i, 1));
                }
            }

            for (int i = 0; i < ResultGroupText.Length; i++)
            {
                if (i == 0)
                {
                    continue;
                }
               // Each sprite index is 2·bit, plus 1 on alternating positions that swap with the
               // parity of j, so mySprite needs four sprites. For j = 5 ("0101") the indices are
               // 1, 2, 1, 2.
               if(j%2==0)
                {
                    Num1 = 2 * Convert.ToInt32(Convert.ToString(j, 2).PadLeft(4, '0').Substring(0, 1));
                    Num2 =1+2 * Convert.ToInt32(Convert.ToString(j, 2).PadLeft(4, '0').Substring(1, 1));
                    Num3 = 2 * Convert.ToInt32(Convert.ToString(j, 2).PadLeft(4, '0').Substring(2, 1));
                    Num4 = 1 + 2 * Convert.ToInt32(Convert.ToString(j, 2).PadLeft(4, '0').Substring(3, 1));
                }
                else
                {
                    Num1 = 1 + 2 * Convert.ToInt32(Convert.ToString(j, 2).PadLeft(4, '0').Substring(0, 1));
                    Num2 = 2 * Convert.ToInt32(Convert.ToString(j, 2).PadLeft(4, '0').Substring(1, 1));
                    Num3 = 1 + 2 * Convert.ToInt32(Convert.ToString(j, 2).PadLeft(4, '0').Substring(2, 1));
                    Num4 = 2 * Convert.ToInt32(Convert.ToString(j, 2).PadLeft(4, '0').Substring(3, 1));
                }
               
                cp1.sprite = mySprite[Num1];
                cp2.sprite = mySprite[Num2];
                cp3.sprite = mySprite[Num3];
                cp4.sprite = mySprite[Num4];
            }
            yield return new WaitForSeconds(0.5f);
            // Cell 0 gets the decimal value and cell i gets bit i−1, so only cells up to index 4
            // can be read from the four-digit string.
            for (int i = 0; i < ResultGroupText.Length; i++)
            {
                if (i == 0)
                   { ResultGroupText[i].text = j.ToString(); }
                else
                   { ResultGroupText[i].text = Convert.ToString(j, 2).PadLeft(4, '0').Substring(i-1, 1); }
                yield return new WaitForSeconds(Time_MeiGedetal);
                
            }

            yield return new WaitForSeconds(Time_MeiHang);
        }

    }
	void Update () {
	
	}
}
