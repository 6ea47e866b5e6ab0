/*
 * Keeps SingleWin the same apparent size while MainCam zooms: each frame it scales the window's
 * starting localScale by how much the camera's view has widened relative to FieldOfView.
 */
using UnityEngine;

public class AssWuLiNew_SingMaskCtr : MonoBehaviour
{
    public Camera MainCam;

    private float fieldView;

    public GameObject SingleWin;

    private Vector3 ScaleWin;

    float ratio;

    private float tanPrivate;

    public float FieldOfView;

    private AssWuLiNew_CameraCtrGai Main;

    void Start()
    {
        ScaleWin = SingleWin.transform.localScale;
        // Degrees times PI over 360 gives half the angle in radians; e.g. FieldOfView 60 gives tan
        // 30° ≈ 0.577, and MainCam at 90 gives tan 45° = 1, a ratio of about 1.73.
        tanPrivate = Mathf.Tan(FieldOfView * Mathf.PI / 360);
    }

    void CaCulate()
    {
        fieldView = MainCam.fieldOfView;
        float curretTan = Mathf.Tan(fieldView * Mathf.PI / 360);
        ratio = curretTan / tanPrivate;
        SingleWin.transform.localScale = new Vector3(ScaleWin.x * ratio, ScaleWin.y * ratio, ScaleWin.z * ratio);
    }

    void Update()
    {
        CaCulate();
    }
}
