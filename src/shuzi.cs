/*
 * Shows one digit slot by assigning allsprite[index] to its Image. shuzictr passes 0–9 for digits
 * and 10 for the decimal point, and an index at or beyond the array length is ignored.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class shuzi : MonoBehaviour
{
    public Image myIma;
    public Sprite[] allsprite;
    void Start()
    {
        myIma = GetComponent<Image>();
    }
    public void ToSprite(int index)
    {
        if (allsprite.Length > index)
        {
            if (allsprite.Length > index)
            {
                myIma.sprite = allsprite[index];
            }

            if (myIma.sprite != allsprite[index])
            {
                myIma.DOFade(0, 0.2f).OnComplete(changAlfa);
            }
        }
    }
    void changAlfa()
    {
        myIma.color = new Color(1, 1, 1, 1);
    }
}
