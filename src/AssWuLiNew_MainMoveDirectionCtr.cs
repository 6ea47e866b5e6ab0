/*
 * Subscribes to the long-press events of the left and right hold buttons in Start and logs a
 * message each time either one fires.
 */
using DG.Tweening;
using UnityEngine;

public class AssWuLiNew_MainMoveDirectionCtr : MonoBehaviour
{
    public AssWuLiNew_MoveDirectionCtr Left_Ctr;
    public AssWuLiNew_MoveDirectionCtr Right_Ctr;

    // Use this for initialization
    void Start()
    {
        Left_Ctr.LongPress += MoveLeft;
        Right_Ctr.LongPress += MoveRight;
    }

    private void MoveRight()
    {
        print("MoveRight");
    }

    private void MoveLeft()
    {
        print("MoveLeft");
    }


    void Update()
    {

    }
}
