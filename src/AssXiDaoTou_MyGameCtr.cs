/*
 * Runs a matching game over clickable children. Awake collects them and builds a 6-by-4 grid of
 * local positions, randomSort draws random permutations, and targetResort places the children on
 * the grid from those permutations. Clicks append names to myList, and checkNum judges the last
 * two. Desappear or DesappearError then colours the pair's line, shows a marker at its midpoint
 * and runs a timed reveal-and-shake sequence, hiding the pair only on a match. collectGameObject
 * fills dictionaries with Add, so it runs once from Start; buttonReset reshuffles without it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AssXiDaoTou_MyGameCtr : MonoBehaviour 
{
    public List<string> myList;
	private Dictionary<string,GameObject> myDic = new Dictionary<string, GameObject>();
	/// <summary>
	/// Maps each clickable child to its index in GetComponentsInChildren order. ReflectTarget uses
	/// that index as a key into mySpriteObj.
	/// </summary>
	private Dictionary<GameObject,int> myTarget = new Dictionary<GameObject, int>();
    /// <summary>
    /// Holds the 24 grid positions, with index = row * 6 + column: row i sits at z = -3 + 2.4i and
    /// column j at x = -6.5 + 2.8j.
    /// </summary>
    private List<Vector3>  myList2 = new List<Vector3>();
	private List<string> mySprite = new List<string>();
	private Dictionary<int,GameObject> mySpriteObj  = new Dictionary<int, GameObject>();
	private Dictionary<int,GameObject> mySpriteObj2  = new Dictionary<int, GameObject>();
	/// <summary>
	/// Stores the grid index given to each child placed in the first or last row, which ReflectNum
	/// reads back.
	/// </summary>
	private Dictionary<GameObject,int> mySpriteObj3 = new Dictionary<GameObject, int>();
    private AssXiDaoTou_OnPointClickGameCtr[] allempty;
    /// <summary>
    /// array holds a random order of 0..11 and array2 a random order of 0..5; randomSort redraws
    /// both.
    /// </summary>
    private int[] array;
    int[] array2;
    public AudioSource myaudio;
    public AudioClip myclipbj;
    public AudioClip[] myclip;
	public AssXiDaoTou_MyGameCtr core;
    private Dictionary<string,GameObject> SpriteObj = new Dictionary<string, GameObject>();
    public GameObject[] spriteWordBg;
    private int[] array3;
    public GameObject Right;
    public GameObject error;
    LineRenderer sd;
    public float desppearTime;
    public float t2;
	/// <summary>
	/// Maps a child's name to the name of the child its array2 slot selects. The reveal coroutines
	/// use the mapped name to pick SpriteObj entries.
	/// </summary>
	private Dictionary<string,string> NameChange = new Dictionary<string, string> ();

	void Awake()
    {
        array = new int[12];
        array2 = new int[6];
        getPos();
        randomSort();
        Right.SetActive(false);
        error.SetActive(false);
    }

	void Start ()
    {
        if (myclipbj)
            myaudio.PlayOneShot(myclipbj);
        collectGameObject();
        targetResort();
        
	}

    /// <summary>
    /// 按钮重置方法
    /// </summary>
    public void buttonReset()
    {
        if (myList != null)
        {
            int a = 0;
            // Clears the click list through core, so pending clicks are forgotten before the
            // children reappear at newly shuffled positions.
            core.myList.Clear();       
            setActive();
            randomSort();
            targetResort();
            a++;
            Right.SetActive(false);
            error.SetActive(false);
        }
    }
    /// <summary>
    /// 为其他物体设置重置方法
    /// </summary>
    public void buttonResetForOther()
    {
        if (myList != null)
        {
            core.myList.Clear();
        }
    }
    /// <summary>
    /// 让所有物体active
    /// </summary>
    void setActive()
    {
        foreach(GameObject obj in myDic.Values)
        {
            obj.SetActive(true);
        }
    }

    void getPos()
    {
        // allempty fixes the child order that every index-based table here relies on. targetResort
        // reads up to 24 entries and randomSort 12.
        allempty = this.GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>();
        for (int i = 0; i < 4;i++)
        {
            for(int j = 0;j < 6; j++)
            {
				myList2.Add(new Vector3(-6.5f+2.8f*j, 0, -3f + 2.4f * i));
            }
        }
    }

    void targetResort()
    {
		// Emptied first so a reshuffle's Add does not throw on keys already present.
		mySpriteObj3.Clear ();
		for(int i = 0; i < myList2.Count; i++)
        {
			// Children 0–11 take grid indices 6–17 (the two middle rows) via array. Children 12–17
			// take the first row and 18–23 the last row, both via array2, so child 12 + k and
			// child 18 + k share a column. Example: array2[0] = 4 puts child 12 at index 4 and
			// child 18 at index 22.
			if(i < 12)
            {
				allempty[i].transform.localPosition = myList2[array[i] + 6];
            }
			else if(i < 18)
            {
				allempty[i].transform.localPosition = myList2[array2[i - 12]];
				mySpriteObj3.Add(allempty[i].gameObject,array2[i - 12]);
            }
			else
            {
				allempty[i].transform.localPosition = myList2[array2[i - 18] + 18];
				mySpriteObj3.Add(allempty[i].gameObject,(array2[i - 18] + 18));
            }

        }
    }
		

    void randomSort()
    {
        ArrayList objectLst = new ArrayList();
        do
        {
            // Draws repeatedly and rejects repeats until all 12 distinct values appear, which
            // yields a random permutation of 0..11.
            int BindNumber = UnityEngine.Random.Range(0, 12);
            if (!objectLst.Contains(BindNumber))
                objectLst.Add(BindNumber);
        } while (objectLst.Count < 12);
        for (int i = 0; i < array.Length; i++)
        {
            if (i < 12)
                array[i] = Convert.ToInt32(objectLst[i]);
        }
        ArrayList objectLst2 = new ArrayList();
        do
        {
            int BindNumber = UnityEngine.Random.Range(0, 6);
            if (!objectLst2.Contains(BindNumber))
                objectLst2.Add(BindNumber);
        } while (objectLst2.Count < 6);
        for (int i = 0; i < array2.Length; i++)
        {
            array2[i] = Convert.ToInt32(objectLst2[i]);
        }

        // Only the first half of the children get a spriteWordBg entry. The ContainsKey guards let
        // a reshuffle overwrite entries instead of throwing.
        for(int i = 0;i < this.GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>().Length/2;i++)
        {
            if (!SpriteObj.ContainsKey(this.GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>()[i].gameObject.name))
            {
				SpriteObj.Add(this.GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>()[i].gameObject.name, spriteWordBg[i]);
            }
            else
            {
				SpriteObj[this.GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>()[i].gameObject.name] = spriteWordBg[i];
            }
        }
        for (int i = 0; i < 12; i++)
        {
            if (i < 6)
            {
				// Children 0–5 map to a child among 0–5 and children 6–11 to a child among 6–11,
				// both chosen through array2.
				if (!NameChange.ContainsKey (allempty[i].gameObject.name)) 
				{
					NameChange.Add (allempty [i].gameObject.name, allempty [array2 [i]].gameObject.name);
                }
				else 
				{
					NameChange [allempty[i].gameObject.name] = allempty [array2 [i]].gameObject.name;
				}
            }
            else
            {
				if (!NameChange.ContainsKey (allempty[i].gameObject.name)) 
				{
					NameChange.Add (allempty [i].gameObject.name, allempty [array2 [i - 6] + 6].gameObject.name);
				}
				else 
				{
					NameChange [allempty[i].gameObject.name] = allempty [array2 [i - 6] + 6].gameObject.name;
				}
            }

			print (NameChange[allempty[i].name] + "__" + allempty[i].name);
        }
		foreach (GameObject obj in spriteWordBg) 
		{
			obj.gameObject.SetActive (false);
		}
    }

    public void Desappear()
    {
        // Range with int bounds excludes 3, so one of clips 0–2 plays; clip 3 is reserved for
        // DesappearError.
        int rand = UnityEngine.Random.Range(0, 3);
        myaudio.PlayOneShot(myclip[rand]);
        StartCoroutine(texiao());
    }
    public void DesappearError()
    {
        myaudio.PlayOneShot(myclip[3]);
        StartCoroutine(texiaoError());
    }

    IEnumerator texiao()
    {
        Right.SetActive(true);
        // The last two clicked names pick the pair, and both must be keys in myDic. The line is
        // drawn on the second-to-last object's renderer, from that object to the last one.
        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().material.color = Color.green;
        myDic[myList[myList.Count - 1]].GetComponent<LineRenderer>().material.color = Color.green;
        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().SetPosition(0, myDic[myList[myList.Count - 2]].transform.position);
        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().SetPosition(1, myDic[myList[myList.Count - 1]].transform.position);
        Right.transform.position = (myDic[myList[myList.Count - 2]].transform.position + myDic[myList[myList.Count - 1]].transform.position) / 2;
        yield return null;
        StartCoroutine(itweenmove2(myDic[myList[myList.Count - 2]]));
        StartCoroutine(itweenmove2(myDic[myList[myList.Count - 1]]));

    }

    IEnumerator texiaoError()
    {
        error.SetActive(true);
        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().material.color = Color.red;
        myDic[myList[myList.Count - 1]].GetComponent<LineRenderer>().material.color = Color.red;
        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().SetPosition(0, myDic[myList[myList.Count - 2]].transform.position);
        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().SetPosition(1, myDic[myList[myList.Count - 1]].transform.position);
        error.transform.position = (myDic[myList[myList.Count - 2]].transform.position + myDic[myList[myList.Count - 1]].transform.position) / 2;
        yield return null;
        StartCoroutine(itweenmove3(myDic[myList[myList.Count - 2]]));
        StartCoroutine(itweenmove3(myDic[myList[myList.Count - 1]]));

    }

    public bool checkNum()
    {
        if (myList.Count > 1)
        {
            // A match needs equal first four characters but different full names, so clicking the
            // same child twice does not match. Substring throws for names shorter than four
            // characters. Example: "ab12x" then "ab12y" returns true.
            if (myList[myList.Count - 2].Substring(0, 4) == myList[myList.Count - 1].Substring(0, 4) && myList[myList.Count - 2] != myList[myList.Count - 1])
            {
                return true;
            }
            return false;
        }
        return false;
    }

    public GameObject ReflectTarget(GameObject obj)
    {
        if (myTarget.ContainsKey(obj)&&mySpriteObj.ContainsKey(myTarget[obj]))
        {
			return mySpriteObj[myTarget[obj]];
        }
        return null;
    }

	public int ReflectNum(GameObject obj)
	{
		if (mySpriteObj3.ContainsKey (obj))
        {
			// Values below 6 are first-row grid indices and are returned as they are; last-row
			// values 18–23 become 6–11 (for example 20 → 8). An unknown object returns 0, the same
			// value as grid index 0.
			if(mySpriteObj3[obj] < 6)
            {
				return mySpriteObj3[obj];
            }
			return mySpriteObj3[obj] - 12;
        }
		return 0;
	}

    /// <summary>
    /// 搜集场景中所有的物体
    /// </summary>
    void collectGameObject()
    {
		// For each None child j, mySpriteObj[j] holds that object and mySpriteObj2[j] ends as the
		// last Image found under it. Every such Image is hidden.
		for (int j = 0; j < this.GetComponentsInChildren<AssXiDaoTou_None>().Length; j++) 
		{
			mySpriteObj.Add (j, this.GetComponentsInChildren<AssXiDaoTou_None>()[j].gameObject);
			Image[] testimg= mySpriteObj [j].GetComponentsInChildren <Image>();
			foreach (Image img in  testimg) {
				mySpriteObj2[j] = img.gameObject;
				img.gameObject.SetActive (false);
			}
		}

        for (int i = 0; i < this.GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>().Length; i++)
        {
			// Add throws on a repeated name, so the clickable children need unique names.
			myDic.Add (this.GetComponentsInChildren <AssXiDaoTou_OnPointClickGameCtr> () [i].gameObject.name, this.GetComponentsInChildren <AssXiDaoTou_OnPointClickGameCtr> () [i].gameObject);
        }
        for (int j = 0; j < this.GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>().Length; j++)
        {
			myTarget.Add (this.GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr> () [j].gameObject, j);
        }
    }

    IEnumerator itweenmove2(GameObject myobj)
    {
		// Reveals the background tied to the name this child maps to, plus its "word" variant when
		// one exists.
		if (NameChange.ContainsKey (myobj.gameObject.name) && SpriteObj.ContainsKey (NameChange[myobj.gameObject.name] + "word"))
        {
			SpriteObj[NameChange[myobj.gameObject.name] + "word"].SetActive(true);
        }
		if (NameChange.ContainsKey (myobj.gameObject.name) && SpriteObj.ContainsKey (NameChange[myobj.gameObject.name])) 
		{
			SpriteObj [NameChange [myobj.gameObject.name]].SetActive (true);
        }
       
        // Timeline with desppearTime = 2: the shake starts at 0.5 s and the shrink at 1.0 s, and
        // the object is hidden at 2.5 s as the 2 s shake ends.
        yield return new WaitForSeconds(desppearTime / 4);
        iTween.ShakeRotation(myobj, new Vector3(10, 20, 10), desppearTime);
        yield return new WaitForSeconds(desppearTime / 4);
        iTween.ScaleTo(myobj, new Vector3(0.6f, 0.6f, 0.6f), desppearTime / 2);
        yield return new WaitForSeconds((desppearTime / 4) * 3);
        myobj.GetComponent<LineRenderer>().SetPosition(0, Vector3.zero);
        myobj.GetComponent<LineRenderer>().SetPosition(1, Vector3.zero);
        myobj.gameObject.SetActive(false);
        iTween.ScaleTo(myobj, new Vector3(1, 1, 1), 0.1f);
        Right.SetActive(false);
    }
    IEnumerator itweenmove3(GameObject myobj)
    {
		if (NameChange.ContainsKey (myobj.gameObject.name) && SpriteObj.ContainsKey (NameChange[myobj.gameObject.name] + "word"))
        {
			SpriteObj[NameChange[myobj.gameObject.name] + "word"].SetActive(true);
        }
		if (NameChange.ContainsKey (myobj.gameObject.name) && SpriteObj.ContainsKey (NameChange[myobj.gameObject.name])) 
		{
			SpriteObj [NameChange [myobj.gameObject.name]].SetActive (true);
        }
        yield return new WaitForSeconds(desppearTime / 4);
        iTween.ShakeRotation(myobj, new Vector3(10, 20, 10), desppearTime);
        yield return new WaitForSeconds(desppearTime / 4);
        // Uses the same timing as the match case but neither shrinks nor hides the object, so the
        // wrong pair stays in play; only the line and the error marker are cleared.
        yield return new WaitForSeconds((desppearTime / 4) * 3);
        myobj.GetComponent<LineRenderer>().SetPosition(0, Vector3.zero);
        myobj.GetComponent<LineRenderer>().SetPosition(1, Vector3.zero);
        error.SetActive(false);
    }
}
