/*
 * Shows the device camera's live image full-screen on a UI Image found under this object. Instance
 * finds or creates a "GameManager" root and an "ARCameraManager" child, attaches the component if
 * it is missing, and keeps the root across scene loads. Start collects the child Image,
 * CanvasScaler and Camera and sizes them to the screen. It then flips the Image in ImageDo and
 * starts CallCamera, which asks for webcam permission and streams the first listed device into the
 * Image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Junfine.Debuger;

public class ARCameraManager : MonoBehaviour {

	private static ARCameraManager m_Instance;

    private WebCamTexture camTexture;
    private Image img;
    private CanvasScaler CanScaler;
    private Camera ca;
    /// <summary>
    /// Built on first access and cached in m_Instance. The object is re-parented under GameManager,
    /// so the DontDestroyOnLoad on that root also keeps this object alive.
    /// </summary>
    public static ARCameraManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject GameManager = GameObject.Find("GameManager");
                if(GameManager == null)
                {
                    GameManager = new GameObject("GameManager");
                    DontDestroyOnLoad(GameManager);
                }
                GameObject Instance = GameObject.Find("ARCameraManager");
                if (Instance == null)
                {
                    Instance = new GameObject("ARCameraManager");
                }
                Instance.transform.parent = GameManager.transform;
                m_Instance = Instance.GetComponent<ARCameraManager>();
                if (m_Instance == null)
                {
                    m_Instance = Instance.AddComponent<ARCameraManager>();
                }

                DontDestroyOnLoad(GameManager);
            }
            return m_Instance;
        }
    }
    public void Init()
    {

    }
    public void OpenCamera()
    {
      
    }
    public void CloseCamera()
    {
      
    }
	void Start () {
        img = GetComponentInChildren<Image>();
        CanScaler = GetComponentInChildren<CanvasScaler>();
        CanScaler.referenceResolution = new Vector2(Screen.width,Screen.height);
        ca = GetComponentInChildren<Camera>();
        // Half the screen width in units of 100 pixels; for example, a 1080-pixel-wide screen
        // gives 5.4.
        ca.orthographicSize = (Screen.width / 100f) / 2f;
        ImageDo();
        StartCoroutine(CallCamera());

    }
    void ImageDo()
    {
        // Negative scale on all three axes mirrors the Image, and the 180° turn about z at the end
        // is applied on top of this mirror.
        img.transform.localScale = new Vector3(-1, -1, -1);
        img.rectTransform.anchorMin = new Vector2(0.5f,0.5f);
        img.rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
        img.rectTransform.pivot = new Vector2(0.5f, 0.5f);
        img.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width);
        img.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.height);

        img.transform.Rotate(new Vector3(0,0, 180));
    }
    IEnumerator CallCamera()
    {
        //应用启动后需要请求用户授权
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        //判断用户是否允许使用摄像头
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            if (camTexture != null)
            {
                // Stops a feed left from an earlier run before a new texture replaces it.
                camTexture.Stop();
            }
            WebCamDevice[] cameraDevices = WebCamTexture.devices;
            string deviceName = cameraDevices[0].name;
            // The requested width is the screen height and the requested height is the screen
            // width, so a 1080×1920 screen asks for 1920×1080 at 60 fps; the device may settle on
            // other values.
            camTexture = new WebCamTexture(deviceName, Screen.height, Screen.width, 60);
            img.canvasRenderer.SetTexture(camTexture);//将图片赋值到Iamge组件上
            camTexture.Play(); //摄像头装备
        }
    }
}
