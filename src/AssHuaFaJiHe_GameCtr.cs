using UnityEngine;

/// <summary>
/// Spins Model 3 degrees per frame about one axis until its local rotation returns to the starting
/// angles.
/// </summary>
public class AssHuaFaJiHe_GameCtr : MonoBehaviour
{
    public enum direction
    {
        right = 1,
        forward = 2,
        up = 4
    }

    public direction dir = direction.right;

    public GameObject Model;

    /// <summary>
    /// Starting Euler angles; the spin stops once Model comes back to these.
    /// </summary>
    Vector3 rotation;

    bool canRotate;

    float t;
    // Use this for initialization
    void Start()
    {
        rotation = Model.transform.localRotation.eulerAngles;
    }

    public void RotateModel()
    {
        t = 0;
        // The first 3-degree turn happens before the check, so the spin does not stop on the first
        // frame.
        canRotate = true;
    }

    void RotateDirect()
    {
        if (dir == direction.right)
        {
            Model.transform.Rotate(Vector3.right, 3);
        }
        else if (dir == direction.up)
        {
            Model.transform.Rotate(Vector3.up, 3);
        }
        else if (dir == direction.forward)
        {
            Model.transform.Rotate(Vector3.forward, 3);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (canRotate)
        {
            // t is counted but never read.
            t += Time.deltaTime;
            RotateDirect();
            // The Euler angles Unity returns can differ from the stored ones at the same
            // orientation, so the orientations are compared as quaternions.
            if (Quaternion.Angle(Model.transform.localRotation, Quaternion.Euler(rotation)) < 0.1f)
            {
                canRotate = false;
            }
        }
    }
}
