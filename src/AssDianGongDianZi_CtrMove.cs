/*
 * Turns touch input into a draggable dial with a needle and fill curve, orbits one of two cameras,
 * zooms by pinch, and opens and closes the curve and coil windows. A press on the object named
 * xuanzhuan sets isImage, and while that holds Update aims the mark, needles and fill at the touch
 * instead of orbiting. Otherwise a single moving finger orbits the main camera through CamCtr or,
 * while CanRotateCamTwo is set, the second camera through CamCtrTwo. Pinches change size, which
 * goes to whichever camera is active. The public window methods reset these flags before switching
 * views, and several finish through delayed Invoke calls.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AssDianGongDianZi_CtrMove : MonoBehaviour,IEventSystemHandler, IPointerDownHandler, IPointerUpHandler {
    public GameObject CurveWindows;
    public GameObject DianYaZhiZhen;
    public Image xuanzhuan;

    public Camera m_MainCamera;
    public float sizeTime = 0.03f;
    public  float size = 1.5f;
    public float maxSize=1.3f;
    public float minSize=2;
    public float m_Left=5,m_Right=5,m_UpMax=6,m_DownMax=4;
    public GameObject RotateObj;
    private float x, y;
    public float normalSize = 49.1f;
    public float movespeed=1f;
    private Vector2 oldPosition1=new Vector2();
    private Vector2 oldPosition2=new Vector2();
    public float JiaoZhun=2;
    public float float_pg=1;
    public float float_pg2=1;
    public float distance = 5.0f;
    public float distanceTwo = 5.0f;
    public float xSpeed = 5.0f;
    public float ySpeed = 5.0f;
    public float yMinLimit = -20f;
    public float yMaxLimit = 20f;
    public float smoothTime = 2f;
    public float yMinLimit2 = -20f;
    public float yMaxLimit2 = 20f;
    public float xSpeed2 = 5.0f;
    public float ySpeed2 = 5.0f;
    private bool isImage=false;
    public Image Caozuo;
    public Text mytext;
    public Text mytext1,mytext2,mytext3,mytext4,mytext5;
    private Image canvas;
    private RectTransform rectTransform;
    private Vector2 myIma;
    private Vector2 deltapos;
    public Image mark,zhizhen,Curve,CurveNomove;
    private float fillAmountValue;
    private void Awake()
    {
        // GameObject.Find only returns active objects, so the object named xuanzhuan must be
        // active at Awake; Width keeps the larger screen side whatever the orientation.
        canvas=GameObject.Find("xuanzhuan").GetComponent<Image>();

        Width= Screen.width > Screen.height ? Screen.width : Screen.height;
    }

    private void Start() {
   print("Screen.width"+ Screen.width);
        print("Screen.height" + Screen.height);
        print(Width);
        CanRotateCamTwo=false;

        CurveInt=0;
	// The orbit starts from the main camera's current angles, so the first drag continues from
	// where it was placed.
	var angles = m_MainCamera.transform.eulerAngles;
	rotationYAxis = angles.y;
     rotationXAxis = angles.x;
        var angles2 = transform.eulerAngles;
        x = angles2.y;
        y = angles2.x;
        deltapos = new Vector2();

        // myIma is the screen point the dial direction is measured from: x 1920 on the bottom
        // edge, or the larger screen side when isScreenPitch is set.
        if (!isScreenPitch)
        {
             myIma = new Vector2(1920, 0);
        }
        else
        {
             myIma= new Vector2(Width,0);}
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }
 
        if(GetComponent<Rigidbody> ())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
        xuanzhuan.gameObject.SetActive(false);
        rectTransform = canvas.GetComponent<RectTransform>();
    }

    /// <summary>
    /// OnEnable runs before Start, so the orthographicSize set in Start uses normalSize;
    /// fillAmountValue 0 makes the first needle move map to 0 in GetValue.
    /// </summary>
    private void OnEnable()
    {
        size = normalSize;
        fillAmountValue = 0;
    }


    /// <summary>
    /// Rises by 2.5 per unit up to 0.4, where it reaches 1, then falls by 1.33 per unit to 0.2 at
    /// 1; for example 0.2 gives 0.5 and 0.7 gives about 0.6. Values above 1 give results below 0.2.
    /// </summary>
    public void GetValue(float num)
    {
        
        
        if (num < 0.4f)
        {

            dianyazhizhenValue = num*2.5f;
        }
        else
        {
            dianyazhizhenValue = 0.2f + (1 - num) * 1.33f;
        }
    }

    private float dianyazhizhenValue;
    void Update ()
    {
        if (Input.GetMouseButton(0))
        {
           
            mytext2.text = zhizhen.rectTransform.localEulerAngles.ToString();
            mytext3.text = Input.GetTouch(0).position.ToString();
            mytext4.text =myIma.ToString();
            mytext5.text = deltapos.ToString();
            // While the dial is held the mark sits 300 units from its parent's origin, in the
            // direction from myIma to the touch.
            if (isImage)
            {
                GetDeltaPos(myIma, Input.GetTouch(0).position);
                
                mark.rectTransform.localPosition = deltapos;
                // A zero y is skipped because both angle formulas divide x by y; it happens when
                // the touch is level with myIma or on it.
                if (deltapos.y != 0 && Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                       // GetValue reads the fill from the previous moving frame, since
                       // fillAmountValue is only updated below.
                       GetValue(fillAmountValue);
                       // The meter needle turns 150 degrees per unit, so 0.5 from GetValue gives
                       // 75 degrees.
                       DianYaZhiZhen.transform.localEulerAngles = new Vector3(0, 0, dianyazhizhenValue*150);
                    
                        // The angle in degrees: with x equal to y the needle sits at
                        // (-45-90)*float_pg-JiaoZhun.
                        zhizhen.rectTransform.localEulerAngles = new Vector3(0, 0, (-Mathf.Atan(deltapos.x / deltapos.y) * Mathf.Rad2Deg - 90) *float_pg- JiaoZhun);
                        // With float_pg2 at 1 and float_pg3 at 0, the 45° case gives 1+45/90 = 1.5.
                        // fillAmount itself is clamped to 0..1 by Unity, but fillAmountValue is not.
                        fillAmountValue = 1+ Mathf.Atan(deltapos.x / deltapos.y) * Mathf.Rad2Deg / 90 *float_pg2+float_pg3;
                        
                        // Atan spans -90..90 degrees, so with float_pg2 1 and float_pg3 0 the fill
                        // runs from 0 to 2. A touch 300 left of and 300 above myIma gives deltapos
                        // (-212, 212) and atan -45, so the fill is 0.5 and, with float_pg 1 and
                        // JiaoZhun 2, the needle sits at (45-90)-2 = -47.
                        Curve.fillAmount = fillAmountValue;
                    }
                }
            }
             
        }
        // Orbiting is skipped while the dial is held, so one drag never does both.
        if (Input.touchCount == 1&&!isImage)
        {
           
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // Within this class CanRotateCamTwo is set true only by OpenXianQuanWindows and
                // cleared by the other window and pointer methods.
                if (!CanRotateCamTwo)
                
                {
                      CamCtr();
                }
                else
                {
                       CamCtrTwo();
                }
              
            }
        }

        //双指操作 
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
             
                Vector2 p1 = Input.GetTouch(0).position;
                Vector2 p2 = Input.GetTouch(1).position;

              
                int idf = isEnlarge(oldPosition1, oldPosition2, p1, p2);
         
                // Pinching in widens the view and spreading narrows it; size rises only while
                // below minSize and falls only while above maxSize, so each bound can be crossed
                // by one sizeTime step.
                if (idf == -1)
                {
                    if (size < minSize)
                    {
                        size += sizeTime;
                    }


                }
                else if (idf == 1)
                {
                    if (size > maxSize)
                    {
                        size -= sizeTime;
                    }

                }

                oldPosition1 = p1;
                oldPosition2 = p2;
            }
        }
        // Only one camera receives size at a time, and the second camera gets 5 degrees less.
        if (m_MainCamera != null&& !CanRotateCamTwo)
        {
            m_MainCamera.fieldOfView = size;
        }
        if (MyCamTwo != null && CanRotateCamTwo)
        {
            MyCamTwo.fieldOfView = size - 5;
        }
    }

    public Camera MyCamTwo;
    public GameObject RotateObjTwo;
    public bool CanRotateCamTwo=false;
    public float float_pg3;

   

    /// <summary>
    /// Mouse deltas feed velocities that turn yaw and pitch, pitch is clamped to
    /// yMinLimit..yMaxLimit, and the camera is placed distance units behind target with no height
    /// offset. It only runs from the single-finger branch, so velocities decay only while a finger
    /// moves.
    /// </summary>
    public void CamCtr()
    {
        if (target)
        {
            if (Input.GetMouseButton(0))
            {
                velocityX += xSpeed * Input.GetAxis("Mouse X") * distance * 0.02f;
                velocityY += ySpeed * Input.GetAxis("Mouse Y") * 0.02f;
            }
            
			rotationYAxis += velocityX;
            rotationXAxis -= velocityY;
            rotationXAxis = ClampAngle (rotationXAxis, yMinLimit, yMaxLimit);
            var fromRotation = Quaternion.Euler(rotationXAxis, rotationYAxis, 0);
            var toRotation = fromRotation;
            var negDistance = new Vector3(0.0f, 0.0f, -distance);
            var position = toRotation * negDistance + target.position;
            
            m_MainCamera.transform.rotation = toRotation;
            m_MainCamera.transform.position = position;
            velocityX = Mathf.Lerp(velocityX, 0, Time.deltaTime * smoothTime);
            velocityY = Mathf.Lerp(velocityY, 0, Time.deltaTime * smoothTime);
        }
    }


    public bool isScreenPitch = false;
    public Transform target;

    private float rotationYAxis;
    private float rotationXAxis;
    private float velocityX;
    private float velocityY;

    /// <summary>
    /// Orbits MyCamTwo around RotateObjTwo with its own angles, velocities, speeds and pitch limits
    /// but the shared smoothTime; its angles start at 0 because Start reads only the main camera.
    /// </summary>
    public void CamCtrTwo()
    {
        if (RotateObjTwo)
        {
            if (Input.GetMouseButton(0))
            {
                velocityX2 += xSpeed2 * Input.GetAxis("Mouse X") * distanceTwo * 0.02f;
                velocityY2 += ySpeed2 * Input.GetAxis("Mouse Y") * 0.02f;
            }

            rotationYAxis2 += velocityX2;
            rotationXAxis2 -= velocityY2;
            rotationXAxis2 = ClampAngle(rotationXAxis2, yMinLimit2, yMaxLimit2);
            var fromRotation = Quaternion.Euler(rotationXAxis2, rotationYAxis2, 0);
            var toRotation = fromRotation;
            var negDistance = new Vector3(0.0f, 0.0f, -distanceTwo);
            var position = toRotation * negDistance + RotateObjTwo.transform.position;

            MyCamTwo.transform.rotation = toRotation;
            MyCamTwo.transform.position = position;
            velocityX2 = Mathf.Lerp(velocityX2, 0, Time.deltaTime * smoothTime);
            velocityY2 = Mathf.Lerp(velocityY2, 0, Time.deltaTime * smoothTime);
        }
    }
    private float rotationYAxis2;
    private float rotationXAxis2;
    private float velocityX2;
    private float velocityY2;
        
    public static float ClampAngle (float angle, float min, float max) {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp (angle, min, max);
    }
    public GameObject XianQuanWindows;
    private Vector2 vecnor;
    private int CurveInt;
    public GameObject handAni;
    /// <summary>
    /// Turns the vector from vec to the touch into an offset of length 300; a touch exactly at vec
    /// gives a zero vector, because normalized returns zero for it.
    /// </summary>
    void GetDeltaPos(Vector2 vec, Vector3 vec2)
    {
        vecnor = new Vector2(-vec.x + vec2.x, -vec.y + vec2.y);
        deltapos = new Vector2(vecnor.normalized.x * 300, vecnor.normalized.y * 300);
    }
  

    /// <summary>
    /// Returns 1 when the gap between the fingers grew since the stored points, -1 when it shrank
    /// and 0 when equal; the stored points start at zero, so the first pinch compares against a gap
    /// of 0.
    /// </summary>
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));

       
        if (leng1 < leng2)
        {           
            return 1;
        }
        else if (leng1 > leng2)
        {            
            return -1;

        }
        else
            return 0;
    }
    private string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x < 0)
            {
                return "left";
            }
            else if (x > 0)
            {
                return "right";
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            if (y < 0)
            {
                return "down";
            }
            else if (y > 0)
            {
                return "up";
            }
        }
        return null;
    }

    /// <summary>
    /// pointerEnter tells which child was pressed: the dial object starts dial dragging and opens
    /// the curve window, and the hand hint hides itself and shows the dial. Every press hides
    /// CurveNomove by zeroing its alpha.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.pointerEnter != null)
        {

            if (eventData.pointerEnter.name == "xuanzhuan")
            {
                isImage = true;
                CanRotateCamTwo = false;
                CurveWindows.SetActive(true);
            }
            else if (eventData.pointerEnter.name == "handani" || eventData.pointerEnter.name == "hand")
            {
                if (handAni)
                {
                    handAni.SetActive(false);
                }
                xuanzhuan.gameObject.SetActive(true);
            }

        }
        mytext1.text =Screen.width.ToString();
        mytext.text = Screen.height.ToString();

        CurveNomove.color = new Color(1, 1, 1, 0);

    }
    public void OnPointerUp(PointerEventData eventData)
    {
        // Any release ends dial dragging, wherever the pointer is.
        isImage = false;
        if (eventData.pointerEnter != null)
        {
            if (eventData.pointerEnter.name == "xuanzhuan")
            {

                CanRotateCamTwo = false;
            }
        }
        mytext1.text = Screen.width.ToString();
        mytext.text = Screen.height.ToString();

    }

    public void CloseCurveWindows()
    {
        CurveWindows.GetComponent<Animator>().Play("CurveCloseAnimation");
        // The window is hidden 1.3 seconds after its close animation starts; Invoke finds the
        // method by name, so renaming CloseCurvewindowsImiditate breaks the delayed hide.
        Invoke("CloseCurvewindowsImiditate", 1.3f);
        isImage = false;
        CanRotateCamTwo= false;
        mytext1.text = Screen.width.ToString();
        mytext.text = Screen.height.ToString();
        print("CurveWindows.SetActive(false);");
        GetComponent<AudioSource>().Play();
    }

    void CloseCurvewindowsImiditate()
    {
        CurveWindows.SetActive(false);
    }



    private float Width;
    public void ScaleCurveWindows()
    {
        print("ScaleCurveWindows");
        CurveInt++;
        CanRotateCamTwo = false;
  // Odd call counts enlarge the curve window to 1.3 and shift it 50 left, and even counts restore
  // it, so the first call enlarges and the next undoes it.
  if (CurveInt %2==1)
        {
            CurveWindows.GetComponent<RectTransform>().localPosition = new Vector3(-50,0,0);
            CurveWindows.GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
        }
        else
        {
            CurveWindows.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
            CurveWindows.GetComponent<RectTransform>().localScale =new Vector3(1, 1, 1);
        }

        
    }

    public void CloseCurveCtrWhenClick()
    {
        xuanzhuan.gameObject.SetActive(false);
       
        isImage = false;
        CanRotateCamTwo = false;
    }
    public void CloseXianQuanWindows()
    {

        CurveNomove.color = new Color(1,1,1,0);
        // The window is deactivated 1 second after its close animation starts, while the second
        // camera is switched off at once.
        Invoke("CloseQuxianWindowImidately", 1f);
        XianQuanWindows.GetComponent<Animator>().Play("xianquanCloseAnimation");
        CanRotateCamTwo = false;
        isImage = false;
        MyCamTwo.gameObject.SetActive(false);
        GetComponent<AudioSource>().Play();
    }
    void CloseQuxianWindowImidately()
    {
        XianQuanWindows.SetActive(false);
    }
    void OpenMyCamTwoImidately()
    {
        MyCamTwo.gameObject.SetActive(true);
    }
  public  void OpenXianQuanWindows()
    {
        CurveNomove.color = new Color(1, 1, 1, 0);
        // From here single-finger drags orbit MyCamTwo and pinches zoom it; size 45 gives it a 40
        // degree view, and the camera appears 0.5 seconds later.
        CanRotateCamTwo = true;
        isImage = false;
        size = 45;
        xuanzhuan.gameObject.SetActive(false);
        Invoke("OpenMyCamTwoImidately",0.5f);
        XianQuanWindows.SetActive(true);
    }

    public void DianYaBiao()
    {
        CurveWindows.SetActive(true);
        isImage = false;
        CanRotateCamTwo = false;
        // Of the window methods, only this one makes CurveNomove fully opaque.
        CurveNomove.color = new Color(1, 1, 1, 1);
       
    }
    int indexDianji = 0;
    public void DianYuanBiao()
    {
        // The first call only shows the hand hint; later calls toggle the dial, and showing it
        // sets the fill to 1, which GetValue maps to 0.2, so the next needle move puts the meter
        // needle at 30 degrees.
        indexDianji += 1;
        CurveNomove.color = new Color(1, 1, 1, 0);
        isImage = false;
        CanRotateCamTwo = false;
        if (indexDianji == 1)
        {
            handAni.SetActive(true);

        }
        else
        {
            if (xuanzhuan.gameObject.activeInHierarchy)
            {
                xuanzhuan.gameObject.SetActive(false);
            }
            else
            {
                xuanzhuan.gameObject.SetActive(true);
                fillAmountValue = 1;
            }
        }
    }
}
