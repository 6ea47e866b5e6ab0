/*
 * On a pointer click, compares the last character of the clicked object's name with the name
 * field. On a match, it shows every object in objShows and hides every one in objNotShows.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AssDianDongDianZi_New_SixLinShiTwoCtr : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
    /// <summary>
    /// This field hides the inherited Object.name, so the comparison uses the inspector value, for
    /// example "3" to match a clicked object named "Btn3".
    /// </summary>
    public string name;
    public GameObject[] objShows;
    public GameObject[] objNotShows;

    void Start()
    {

    }

    void Update()
    {

    }

    #region IPointerClickHandler implementation
    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.pointerEnter.name != null && name == JieQu(eventData.pointerEnter.name))
        {
            print("sss");
            if (objShows.Length > 0)
            {
                for (int i = 0; i < objShows.Length; i++)
                {
                    objShows[i].SetActive(true);
                }
            }
            if (objNotShows.Length > 0)
            {
                for (int i = 0; i < objNotShows.Length; i++)
                {
                    objNotShows[i].SetActive(false);
                }
            }
        }
    }
    string JieQu(string n)
    {
        if (n == null) { return null; }
        else { return n.Substring(n.Length - 1, 1); }
    }
    #endregion
}
