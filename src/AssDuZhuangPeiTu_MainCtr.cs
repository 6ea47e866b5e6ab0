/*
 * Switches between a menu canvas and a second canvas that holds four content groups. Each
 * m_ButtonN call sets the side panel height to sizeN, shows canvas2 at the origin and hides
 * canvasOrigin. It then shows group N and hides the other three groups plus objNoShowN. ReturnMenu
 * reverses the canvas switch, hides objcommn and plays an animator state. Start hides canvas2 and
 * OtherObjNoShow, so the scene opens on the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssDuZhuangPeiTu_MainCtr : MonoBehaviour
{


    public GameObject[] obj1;
    public GameObject[] obj2;
    public GameObject[] obj3;
    public GameObject[] obj4;
    public GameObject[] objcommn;

    public GameObject[] objNoShow1;
    public GameObject[] objNoShow2;
    public GameObject[] objNoShow3;
    public GameObject[] objNoShow4;
    public GameObject[] OtherObjNoShow;

    public GameObject canvas2;
    public GameObject canvasOrigin;

    public Animator otherAni;
    public Image cebianlan;
    /// <summary>
    /// Height given to the side panel for each section; its width is fixed at 226.
    /// </summary>
    public float size1 = 500;
    public float size2 = 500;
    public float size3 = 500;
    public float size4 = 500;

    /// <summary>
    /// Sets every entry of obj to bl; an empty array does nothing.
    /// </summary>
    void SetActive(GameObject[] obj, bool bl)
    {
        if (obj.Length > 0)
        {
            for (int i = 0; i < obj.Length; i++)
            {
                obj[i].SetActive(bl);
            }
        }

    }


    public void m_ButtonOne()
    {
        if (cebianlan)
        {
            cebianlan.rectTransform.sizeDelta = new Vector2(226, size1);
        }
        canvas2.SetActive(true);
        // Resets the world position, so canvas2 reappears at the origin even if it was dragged
        // earlier.
        canvas2.transform.position = Vector3.zero;
        canvasOrigin.SetActive(false);
        SetActive(obj1, true);
        SetActive(obj2, false);
        SetActive(obj3, false);
        SetActive(obj4, false);
        SetActive(objNoShow1, false);
    }

    public void m_ButtonTwo()
    {
        if (cebianlan)
        {
            cebianlan.rectTransform.sizeDelta = new Vector2(226, size2);
        }
        canvas2.SetActive(true);
        canvas2.transform.position = Vector3.zero;
        canvasOrigin.SetActive(false);
        SetActive(obj2, true);
        SetActive(obj1, false);
        SetActive(obj3, false);
        SetActive(obj4, false);
        SetActive(objNoShow2, false);
    }

    public void m_ButtonThree()
    {
        if (cebianlan)
        {
            cebianlan.rectTransform.sizeDelta = new Vector2(226, size3);
        }
        canvas2.SetActive(true);
        canvasOrigin.SetActive(false);
        canvas2.transform.position = Vector3.zero;
        // Only section three turns off dragging. This needs canvas2 to carry
        // AssDuZhuangPeiTu_clickmove, and ReturnMenu turns dragging back on.
        canvas2.GetComponent<AssDuZhuangPeiTu_clickmove>().canMove = false;
        SetActive(obj3, true);
        SetActive(obj1, false);
        SetActive(obj2, false);
        SetActive(obj4, false);
        SetActive(objNoShow3, false);
    }


    public void m_ButtonFour()
    {
        if (cebianlan)
        {
            cebianlan.rectTransform.sizeDelta = new Vector2(226, size4);
        }
        canvas2.SetActive(true);
        canvas2.transform.position = Vector3.zero;
        canvasOrigin.SetActive(false);
        SetActive(obj4, true);
        SetActive(obj1, false);
        SetActive(obj2, false);
        SetActive(obj3, false);
        SetActive(objNoShow4, false);
    }

    public void ReturnMenu()
    {
        // Restores the dragging that m_ButtonThree may have turned off; this runs while canvas2 is
        // still active.
        canvas2.GetComponent<AssDuZhuangPeiTu_clickmove>().canMove = true;
        print("backup");
        canvas2.SetActive(false);
        canvasOrigin.SetActive(true);
        canvasOrigin.transform.position = Vector3.zero;
        SetActive(objcommn, false);
        if (otherAni)
        {
            // Plays the state named "none" on the animator, which is optional.
            otherAni.Play("none");
        }

    }

    // Use this for initialization
    void Start()
    {
        canvas2.SetActive(false);
        CloseOthers();
    }

    public void CloseOthers()
    {
        for (int i = 0; i < OtherObjNoShow.Length; i++)
        {
            OtherObjNoShow[i].SetActive(false);
        }
    }






    // Update is called once per frame
    void Update()
    {

    }
}
