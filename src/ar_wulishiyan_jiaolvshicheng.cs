/*
 * Runs a spring-stretch measurement scene. The scene singleton adds helper components to the
 * spring, the weights, the collision object and the input fields, then subscribes to the collision
 * object's two events. Dragging the spring onto the collision object hangs it and animates the
 * reading panel. Each weight dropped afterwards raises a hit count, which sets the spring length,
 * the weight's slot and the alignment marker. Six input fields check the typed readings against
 * per-field ranges, and CheckData turns the readings into an average stretch and a stiffness
 * value. Entering and leaving the "CeLiang" state swaps the model and resets inputs, spring and
 * weights.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using EventTriggerListener = WxlHelper.EventTriggerListener;
using MouseMoveObj = WxlHelper.MouseMoveObj;
using static WxlManagerCtrl;

public class ar_wulishiyan_jiaolvshicheng : MonoBehaviour
{
	/// <summary>
	/// State object registered as "CeLiang". Entering switches to model 1 and prepares the scene
	/// through the singleton; exiting restores model 0 and puts weights and spring back.
	/// </summary>
	private class CeLiang : MonoBehaviour, IWxlStateBase
	{
		public void Init()
		{
		}

		public void OnEnter()
		{
			WxlManagerCtrl.ModelManager.ChangeModel(1);
			ar_wulishiyan_jiaolvshicheng.Instance.OnEnter();
		}

		public void OnExit()
		{
			WxlManagerCtrl.ModelManager.ChangeModel(0);
			ar_wulishiyan_jiaolvshicheng.Instance.OnExit();
		}
	}

	/// <summary>
	/// Clicking this object re-runs DuiZhunCanShu on the singleton. IniBack and boxStop use the
	/// objects found by name in Start, so they fail if called before Start has run.
	/// </summary>
	private class dianjianniu : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
	{
		public GameObject[] hah;

		public GameObject beicewuObj;

		public GameObject Mo1veObjs;

		private void IniBox()
		{
		}

		private void Start()
		{
			beicewuObj = GameObject.Find("beicewu");
			Mo1veObjs = GameObject.Find("MoveObj");
		}

		public void IniBack()
		{
			beicewuObj.GetComponent<BoxCollider>().enabled = true;
			// The EventTriggerListener is toggled only when the object also carries a
			// MouseMoveObj; the collider is toggled regardless.
			if (beicewuObj.GetComponent<MouseMoveObj>())
			{
				beicewuObj.GetComponent<EventTriggerListener>().enabled = true;
			}
			Mo1veObjs.GetComponent<BoxCollider>().enabled = true;
			if (Mo1veObjs.GetComponent<MouseMoveObj>())
			{
				Mo1veObjs.GetComponent<EventTriggerListener>().enabled = true;
			}
		}

		public void boxStop()
		{
			beicewuObj.GetComponent<BoxCollider>().enabled = false;
			if (beicewuObj.GetComponent<MouseMoveObj>())
			{
				beicewuObj.GetComponent<EventTriggerListener>().enabled = false;
			}
			Mo1veObjs.GetComponent<BoxCollider>().enabled = false;
			if (Mo1veObjs.GetComponent<MouseMoveObj>())
			{
				Mo1veObjs.GetComponent<EventTriggerListener>().enabled = false;
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			Instance.DuiZhunCanShu();
			UnityEngine.Debug.Log("点击到了");
		}
	}

	/// <summary>
	/// Draggable spring whose stretch is shown by scaling local z while x and y stay at 1. Setting
	/// Mass starts the overshoot animation in ToAni.
	/// </summary>
	private class wodetanhuang : MonoBehaviour
	{
		private float _mass;

		private float tempZ;

		private float tempZAdd;

		private BoxCollider baseBox;

		private Tween t;

		private Vector3 basePos;

		public float Mass
		{
			get
			{
				return _mass;
			}
			set
			{
				_mass = value;
				ToAni();
			}
		}

		private void Awake()
		{
			// 0.78 is the unloaded z scale; ini resets to the same value.
			_mass = 0.78f;
			tempZ = base.transform.localScale.z;
			tempZAdd = 0f;
			baseBox = base.GetComponent<BoxCollider>();
			// World position captured once, used by ini to send the spring home.
			basePos = base.transform.position;
			if (baseBox != null)
			{
				WxlHelper.AddMouseMove(baseBox.gameObject);
			}
		}

		/// <summary>
		/// Overshoots and settles. Rewind first returns the previous head tween's target to its
		/// start scale, so tempZ reads that value. Example: z 0.78 and mass 0.9 give tempZAdd 0.12,
		/// a 1 s tween to 1.02, then aniShen goes to 0.9 and anihui holds 0.9.
		/// </summary>
		public void ToAni()
		{
			if (t != null)
			{
				t.Rewind();
			}
			tempZ = base.transform.localScale.z;
			tempZAdd = _mass - tempZ;
			t = base.transform.DOScale(new Vector3(1f, 1f, tempZAdd * 2f + tempZ), 1f).OnComplete(aniShen);
		}

		/// <summary>
		/// Damped wobble around mass over 2.5 s. With mass 0.9 the z scale runs 0.92, 0.88, 0.91,
		/// 0.89, then 0.90. Only the first tween is kept in t, so Rewind or Kill on t does not
		/// reach the later ones in the chain.
		/// </summary>
		public void AddT(float mass)
		{
			if (t != null)
			{
				t.Rewind();
			}
			tempZ = base.transform.localScale.z;
			tempZAdd = _mass - tempZ;
			t = base.transform.DOScale(new Vector3(1f, 1f, 0.02f + mass), 0.5f).OnComplete(delegate
			{
				base.transform.DOScale(new Vector3(1f, 1f, -0.02f + mass), 0.5f).OnComplete(delegate
				{
					base.transform.DOScale(new Vector3(1f, 1f, 0.01f + mass), 0.7f).OnComplete(delegate
					{
						base.transform.DOScale(new Vector3(1f, 1f, -0.01f + mass), 0.3f).OnComplete(delegate
						{
							base.transform.DOScale(new Vector3(1f, 1f, mass), 0.5f);
						});
					});
				});
			});
		}

		private void aniShen()
		{
			base.transform.DOScale(new Vector3(1f, 1f, tempZAdd + tempZ), 0.3f).OnComplete(anihui);
		}

		private void anihui()
		{
			base.transform.DOScale(new Vector3(1f, 1f, _mass), 0.2f);
		}

		public void ini(bool isNeedAni)
		{
			// t is assigned only by ToAni or AddT; before the spring is hung there is none.
			if (t != null)
			{
				t.Kill();
			}
			_mass = 0.78f;
			tempZ = 0f;
			tempZAdd = 0f;
			if (!isNeedAni)
			{
				base.transform.position = basePos;
			}
			else
			{
				// The integer Range excludes 60, so the return takes 0.40 to 0.59 s.
				float delay = UnityEngine.Random.Range(40, 60) * 0.01f;
				base.transform.DOMove(basePos, delay);
			}
			// Hanging turns off dragging through SetMove(false), so resetting turns the collider
			// and dragging back on.
			baseBox.enabled = true;
			SetMove(true);
		}

		public void ToPos(Transform posTo)
		{
			base.transform.position = posTo.position;
		}

		/// <summary>
		/// Sets the same fixed local hang position as ToPos().
		/// </summary>
		public void ToPos(Vector3 posTo)
		{
			base.transform.transform.localPosition = new Vector3(0f, 0f, 2.108f);
		}

		public void ToPos()
		{
			base.transform.transform.localPosition = new Vector3(0f, 0f, 2.108f);
		}

		public void SetMove(bool isMove)
		{
			base.GetComponent<MouseMoveObj>().SetIsCanDo(isMove);
		}
	}

	/// <summary>
	/// Draggable weight. Child 0 holds its TextMesh label and child 1 the tweezers shown while it
	/// is pressed, so the object needs at least two children.
	/// </summary>
	private class wodefama : MonoBehaviour
	{
		private float _mass;

		private TextMesh _name;

		private string mname;

		private GameObject nieZi;

		private GameObject basePosition;

		private BoxCollider baseBox;

		private bool isCanMove;

		private Vector3 basePos;

		private Transform parent;

		public event Action<Collider> onEnter;

		private string Name
		{
			get
			{
				return mname;
			}
			set
			{
				mname = value;
				_name.text = mname;
			}
		}

		public float Mass
		{
			get
			{
				return _mass;
			}
			set
			{
				_mass = value;
			}
		}

		private void Awake()
		{
			basePos = base.transform.position;
			_name = base.transform.GetChild(0).GetComponent<TextMesh>();
			nieZi = base.transform.GetChild(1).gameObject;
			if ((bool)nieZi)
			{
				nieZi.SetActive(false);
			}
			isCanMove = false;
			baseBox = base.GetComponent<BoxCollider>();
			if (baseBox != null)
			{
				WxlHelper.AddMouseMove(baseBox.gameObject);
			}
		}

		private void IniParent()
		{
			base.transform.SetParent(parent);
		}

		public void ToPos(Transform posTo)
		{
			base.transform.position = posTo.position;
		}

		/// <summary>
		/// Reparents to "modelw" first, because a hung weight ends up parented under a Pos6 slot.
		/// basePos is a world position, so the move lands the same under either parent.
		/// </summary>
		public void Ini(bool isNeedAni = false)
		{
			IniParent();
			if (!isNeedAni)
			{
				base.transform.position = basePos;
			}
			else
			{
				base.transform.DOMove(basePos, 0.5f);
			}
			SetMove(true);
			baseBox.enabled = true;
			IniParent();
		}

		private void Start()
		{
			// Start runs after Awake, so parent stays null until then. An Ini call before Start
			// would detach the weight from its parent.
			parent = GameObject.Find("modelw").GetComponent<Transform>();
			basePosition = WxlHelper.BasePosition(base.gameObject);
			// While the weight is held, camera control is off and the tweezers are shown.
			// Releasing it restores both.
			EventTriggerListener.Get(base.gameObject).onDown = delegate
			{
				WxlManagerCtrl.CameraManager.SetCanDo(false);
				if ((bool)nieZi)
				{
					nieZi.SetActive(true);
				}
			};
			EventTriggerListener.Get(base.gameObject).onUp = delegate
			{
				WxlManagerCtrl.CameraManager.SetCanDo(true);
				if ((bool)nieZi)
				{
					nieZi.SetActive(false);
				}
				if (isCanMove)
				{
				}
			};
		}

		public void SetMove(bool isMove)
		{
			base.GetComponent<MouseMoveObj>().SetIsCanDo(isMove);
		}
	}

	/// <summary>
	/// Trigger on the collision object. Touching the spring raises HintOverT and sets isTanhuang;
	/// weights are counted only after that.
	/// </summary>
	private class ToHintObj : MonoBehaviour
	{
		private Transform TangHuangGua;

		public bool isTanhuang;

		public int index;

		public event Action HintOverT;

		public event Action<Collider> HintOverF;

		private void Start()
		{
			TangHuangGua = GameObject.Find("TangHuangGua").GetComponent<Transform>();
			isTanhuang = false;
			index = 0;
		}

		public void toPos(GameObject myT)
		{
			myT.transform.position = TangHuangGua.position;
		}

		public void Ini()
		{
			index = 0;
			isTanhuang = false;
		}

		private void HintOverTEvs()
		{
			if (this.HintOverT != null)
			{
				this.HintOverT();
			}
			isTanhuang = true;
		}

		private void HintOverFEvs(Collider other)
		{
			if (this.HintOverF != null)
			{
				this.HintOverF(other);
			}
		}

		private void OnTriggerEnter(Collider other)
		{
			// Matches by exact GameObject name, so renaming "tanghuang" or "fama" in the scene
			// stops the events.
			if (other.name == "tanghuang")
			{
				HintOverTEvs();
				UnityEngine.Debug.Log("碰撞了弹簧");
			}
			if (other.name == "fama" && isTanhuang)
			{
				// The count cycles 1, 2, 3, 4, 5, 0, so the sixth weight wraps back to 0.
				index++;
				index %= 6;
				HintOverFEvs(other);
				UnityEngine.Debug.Log("碰撞了玛法:" + index);
			}
		}
	}

	/// <summary>
	/// One numeric entry field. Children 2 and 3 must be the error and right mark images.
	/// </summary>
	public class inputClass : MonoBehaviour
	{
		public InputField result;

		private float resultNum;

		public Image errorMark;

		public Image rightMark;

		public float rightDataMax;

		public float rightDataMin;

		public float RightDatMin
		{
			get
			{
				return rightDataMin;
			}
			set
			{
				rightDataMin = value;
			}
		}

		public float RightDatMax
		{
			get
			{
				return rightDataMax;
			}
			set
			{
				rightDataMax = value;
			}
		}

		private void Awake()
		{
			errorMark = base.transform.GetChild(2).GetComponent<Image>();
			rightMark = base.transform.GetChild(3).GetComponent<Image>();
			result = base.transform.GetComponent<InputField>();
			IniData();
		}

		public void IniData()
		{
			errorMark.gameObject.SetActive(false);
			rightMark.gameObject.SetActive(false);
			result.text = string.Empty;
			IniAni();
		}

		private void IniAni()
		{
			errorMark.transform.localScale = new Vector3(1f, 1f, 1f);
			rightMark.transform.localScale = new Vector3(1f, 1f, 1f);
		}

		public bool CheckData()
		{
			try
			{
				// Convert.ToSingle reads the text with the current culture, so the decimal
				// separator depends on the device settings. Empty or non-numeric text lands in the
				// catch, which shows the error mark and fails the check.
				resultNum = Convert.ToSingle(result.text);
			}
			catch (Exception)
			{
				UnityEngine.Debug.Log("数据错误");
				errorMark.gameObject.SetActive(true);
				rightMark.gameObject.SetActive(false);
				errorMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(IniAni);
				return false;
			}
			// A value of exactly 0 counts as no entry: it returns false and shows neither mark.
			// Both range bounds are exclusive.
			if (resultNum != 0f)
			{
				UnityEngine.Debug.Log("sdasbdjabsid=" + resultNum);
				// Example: with min 5 and max 10, the value 7.5 passes, and 5 or 10 fails.
				if (resultNum > rightDataMin && resultNum < rightDataMax)
				{
					UnityEngine.Debug.Log("数据合法");
					errorMark.gameObject.SetActive(false);
					rightMark.gameObject.SetActive(true);
					rightMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(IniAni);
					return true;
				}
				UnityEngine.Debug.Log("数据错误" + resultNum + "-" + rightDataMin + "-" + rightDataMax);
				errorMark.gameObject.SetActive(true);
				rightMark.gameObject.SetActive(false);
				errorMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(IniAni);
				return false;
			}
			return false;
		}
	}

	private static ar_wulishiyan_jiaolvshicheng m_Instance;

	private GameObject mainBtnParent;

	private CeLiang celiang;

	public GameObject tanhuang;

	public GameObject[] fama;

	public GameObject beiPengZhuangWu;

	private wodetanhuang tanhuangh;

	private wodefama[] mafas;

	private ToHintObj beipeng;

	public GameObject xuanniu;

	public Transform[] Pos6;

	public int HintCounts;

	public Transform moveToBack;

	private Collider otherTemp;

	private int indexHit;

	public GameObject gongnengBtn;

	public GameObject diSanXian;

	public GameObject moveObj;

	public Transform[] movePos;

	public bool can3Xian;

	public GameObject kedu;

	public Transform[] keduDuizhun;

	public GameObject renderCam;

	public Text t2;

	public GameObject ShowData;

	public GameObject AniWindows;

	public Transform duibiao;

	public Text[] myText;

	public GameObject[] myObjs;

	public GameObject[] input;

	public inputClass[] allClass;

	public float[] MaxArray;

	public float[] MinArray;

	private float[] ToyValue = new float[6]
	{
		194.5f,
		194.5f,
		139f,
		223f,
		139f,
		168f
	};

	private float[] ToyValue2 = new float[6]
	{
		3185f,
		1618f,
		154f,
		-1306f,
		-2717f,
		-4337f
	};

	public float[] sixResults = new float[6];

	private float deltaX;

	private float Kvalue;

	private float temp;

	private int checkid;

	private string base2DPath = "UIManager/UI/CanvasMenuCtr/";

	private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

	private static Dictionary<string, int> ada;

	/// <summary>
	/// Looked up lazily from the "GameLoop" object the first time it is needed, then cached.
	/// </summary>
	public static ar_wulishiyan_jiaolvshicheng Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_jiaolvshicheng>();
				if (m_Instance == null)
				{
					WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
				}
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// IniAll must come before Init, because AddEvets subscribes to beipeng, which IniAddCompoment
	/// assigns.
	/// </summary>
	private void Start()
	{
		WxlDebug.Debu.Log("动画开始");
		mainBtnParent = base.transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
		WxlManagerCtrl.CameraManager.SetGuiWei(34f, 45f, 42f);
		celiang = WxlUtil.ManagerIntance<CeLiang>(null);
		WxlClassStateManager.Instance.AddState("CeLiang", celiang);
		DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
		WxlManagerCtrl.CameraManager.SetCanDo(true);
		IniAll();
		Init();
	}

	private void OnDestroy()
	{
		WxlDebug.Debu.Log("动画退出");
		Ondetroy();
	}

	/// <summary>
	/// Resets the manager's base state, then dispatches on the button's name. Only "btn_3" enters
	/// the measuring state; the other buttons clear the state.
	/// </summary>
	public void BtnDo(GameObject obj)
	{
		WxlManagerCtrl.ManagerCtrl.BaseState();
		switch (obj.name)
		{
		case "btn_1":
			WxlManagerCtrl.SoundManager.Play("Main (1)");
			WxlClassStateManager.Instance.ChangeState(null);
			WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
			break;
		case "btn_2":
			WxlManagerCtrl.SoundManager.Play("Main (2)");
			WxlClassStateManager.Instance.ChangeState(null);
			break;
		case "btn_3":
			WxlManagerCtrl.SoundManager.Play("Main (3)");
			WxlClassStateManager.Instance.ChangeState("CeLiang");
			WxlManagerCtrl.TipManager.ShowTip("安装好实验仪器，调节三脚架上的三个水平调节螺丝，是支架呈垂直状态,把弹簧移动到制定位置上。");
			break;
		case "btn_4":
			WxlManagerCtrl.SoundManager.Play("Main (4)");
			WxlClassStateManager.Instance.ChangeState(null);
			break;
		}
	}

	private void Init()
	{
		AddEvets();
	}

	public void Ondetroy()
	{
		DisEvents();
	}

	public void OnEnter()
	{
		IniActive();
		IniInputData();
		gongnengBtn.SetActive(true);
	}

	public void OnExit()
	{
		IniBallAndtangHuang(false);
		IniBackAvtive();
		gongnengBtn.SetActive(false);
	}

	private void IniAll()
	{
		IniAddCompoment();
		test();
		IniInput();
		// The first two result objects stay hidden until CheckData has six non-zero readings.
		for (int i = 0; i < 2; i++)
		{
			myObjs[i].SetActive(false);
		}
	}

	private void IniAddCompoment()
	{
		// One slot per weight in fama.
		mafas = new wodefama[fama.Length];
		tanhuang.AddComponent<wodetanhuang>();
		beiPengZhuangWu.AddComponent<ToHintObj>();
		tanhuangh = tanhuang.GetComponent<wodetanhuang>();
		for (int i = 0; i < fama.Length; i++)
		{
			fama[i].AddComponent<wodefama>();
			mafas[i] = fama[i].GetComponent<wodefama>();
		}
		beipeng = beiPengZhuangWu.GetComponent<ToHintObj>();
	}

	/// <summary>
	/// While weights are being hung, the third line's visibility is rechecked every frame.
	/// </summary>
	private void Update()
	{
		if (can3Xian)
		{
			test();
		}
	}

	/// <summary>
	/// KillAll also stops chained tweens that are not stored in any field, before new return tweens
	/// start.
	/// </summary>
	public void ResetAni()
	{
		DOTween.KillAll(false);
		beipeng.Ini();
		tanhuangh.ini(true);
		for (int i = 0; i < mafas.Length; i++)
		{
			mafas[i].Ini(true);
		}
		can3Xian = false;
	}

	private void AddEvets()
	{
		beipeng.HintOverT += THuangEventsThen;
		beipeng.HintOverF += FMaEventsThen;
	}

	private void DisEvents()
	{
		beipeng.HintOverT -= THuangEventsThen;
		beipeng.HintOverF -= FMaEventsThen;
	}

	/// <summary>
	/// Spring hung: AddT(0.9) stretches it from the unloaded 0.78. The marker moves to moveToBack,
	/// and the reading panel animates to entry 0.
	/// </summary>
	private void THuangEventsThen()
	{
		WxlManagerCtrl.TipManager.ShowTip("把砝码托盘挂到弹簧上面，等到3线重合后，再打开表格填入数字");
		tanhuangh.ToPos();
		tanhuangh.AddT(0.9f);
		tanhuangh.SetMove(false);
		moveObj.transform.position = moveToBack.position;
		OpenRederCam();
		OpenKeDuPan();
		DoAniHahh(0);
	}

	/// <summary>
	/// Example: count 3 gives mass 0.9 + 3 × 0.02 = 0.96. The sixth weight wraps to count 0 and
	/// gives 0.9 again. The weight's collider and dragging are turned off so it stays on the
	/// spring.
	/// </summary>
	private void FMaEventsThen(Collider other)
	{
		tanhuangh.ToPos();
		HintCounts = beipeng.index;
		HintCounts %= 6;
		other.GetComponent<BoxCollider>().enabled = false;
		other.GetComponent<MouseMoveObj>().SetIsCanDo(false);
		float mass = 0.9f + (float)HintCounts * 0.02f;
		tanhuangh.AddT(mass);
		DoMoveSmoth(other, HintCounts);
		DuiZhunCanShu();
		OpenRederCam();
		OpenKeDuPan();
		can3Xian = true;
		DoAniHahh(HintCounts);
	}

	/// <summary>
	/// otherTemp and indexHit hold the data for the completion callback. A second hit within 0.5 s
	/// overwrites them before the first move finishes.
	/// </summary>
	private void DoMoveSmoth(Collider other, int indexhit)
	{
		otherTemp = other;
		indexHit = indexhit;
		other.transform.DOMove(Pos6[indexhit].position, 0.5f).OnComplete(DoMoveSmothComplete);
	}

	private void DoMoveSmothComplete()
	{
		otherTemp.transform.SetParent(Pos6[indexHit]);
	}

	/// <summary>
	/// Count 0 puts the marker at its local origin, and count n (1 to 5) puts it at movePos[n-1],
	/// so movePos needs at least five entries.
	/// </summary>
	public void DuiZhunCanShu()
	{
		tanhuangh.ToPos();
		if (HintCounts == 0)
		{
			moveObj.transform.localPosition = Vector3.zero;
		}
		else if (HintCounts == 1)
		{
			moveObj.transform.position = movePos[0].position;
		}
		else if (HintCounts == 2)
		{
			moveObj.transform.position = movePos[1].position;
		}
		else if (HintCounts == 3)
		{
			moveObj.transform.position = movePos[2].position;
		}
		else if (HintCounts == 4)
		{
			moveObj.transform.position = movePos[3].position;
		}
		else if (HintCounts == 5)
		{
			moveObj.transform.position = movePos[4].position;
		}
		print(HintCounts);
	}

	public void IniBallAndtangHuang(bool isNeedAni)
	{
		for (int i = 0; i < mafas.Length; i++)
		{
			mafas[i].Ini(isNeedAni);
		}
		tanhuangh.ini(isNeedAni);
		beipeng.Ini();
	}

	private void IniActive()
	{
		gongnengBtn.SetActive(true);
		can3Xian = false;
	}

	private void IniBackAvtive()
	{
		iniWindows();
		can3Xian = false;
	}

	private void iniWindows()
	{
		gongnengBtn.SetActive(false);
		ShowData.SetActive(false);
		ShowData.SetActive(false);
		t2.text = "打开窗口";
		renderCam.SetActive(false);
		AniWindows.SetActive(false);
	}

	/// <summary>
	/// The third line is shown only while its world y lies between -0.28 and -0.035, bounds
	/// included.
	/// </summary>
	public void test()
	{
		if (diSanXian.transform.position.y > -0.035f || diSanXian.transform.position.y < -0.28f)
		{
			diSanXian.SetActive(false);
		}
		else
		{
			diSanXian.SetActive(true);
		}
	}

	/// <summary>
	/// Puts the whole experiment back to its start: tweens, objects, windows, inputs and the hit
	/// count.
	/// </summary>
	public void reSetAll()
	{
		ResetAni();
		iniWindows();
		gongnengBtn.SetActive(true);
		IniInputData();
		HintCounts = 0;
	}

	/// <summary>
	/// Toggles the camera, the animation window and the data window together, keyed on whether the
	/// render camera is active.
	/// </summary>
	public void CloseData()
	{
		if (renderCam.activeInHierarchy)
		{
			t2.text = "打开窗口";
			renderCam.SetActive(false);
			AniWindows.SetActive(false);
			ShowData.SetActive(false);
		}
		else
		{
			t2.text = "关闭窗口";
			renderCam.SetActive(true);
			AniWindows.SetActive(true);
			ShowData.SetActive(true);
		}
	}

	/// <summary>
	/// Entry 0 starts from a fixed 5550; any other index starts from the previous entry. The panel
	/// therefore slides from the last reading to the new one and opens the data window at the end.
	/// The index must be 0 to 5.
	/// </summary>
	private void DoAniHahh(int index)
	{
		if (index == 0)
		{
			duibiao.localPosition = new Vector3(0f, 5550f, 0f);
		}
		else
		{
			duibiao.localPosition = new Vector3(0f, ToyValue2[index - 1], 0f);
		}
		duibiao.DOLocalMoveY(ToyValue2[index], 2.5f).OnComplete(OpenWindows);
	}

	public void CloseWindows()
	{
		if (ShowData.activeInHierarchy)
		{
			ShowData.SetActive(false);
		}
		else
		{
			ShowData.SetActive(true);
		}
	}

	private void OpenWindows()
	{
		ShowData.SetActive(true);
	}

	private void OpenRederCam()
	{
		t2.text = "关闭窗口";
		renderCam.SetActive(true);
		AniWindows.SetActive(true);
	}

	private void OpenKeDuPan()
	{
	}

	/// <summary>
	/// allClass always has six slots, and the loop fills one for each input entry. MaxArray and
	/// MinArray need at least as many entries as input.
	/// </summary>
	public void IniInput()
	{
		allClass = new inputClass[6];
		for (int i = 0; i < input.Length; i++)
		{
			input[i].AddComponent<inputClass>();
			allClass[i] = input[i].GetComponent<inputClass>();
			allClass[i].RightDatMax = MaxArray[i];
			allClass[i].RightDatMin = MinArray[i];
		}
	}

	public void IniInputData()
	{
		for (int i = 0; i < allClass.Length; i++)
		{
			allClass[i].IniData();
		}
	}

	/// <summary>
	/// A failed check leaves any earlier value in sixResults. checkid ends at 1 only when all six
	/// stored readings are non-zero.
	/// </summary>
	public void CheckData()
	{
		for (int i = 0; i < allClass.Length; i++)
		{
			// CheckData runs twice for each entry, so its mark animation happens on the first
			// call.
			allClass[i].CheckData();
			if (allClass[i].CheckData())
			{
				sixResults[i] = float.Parse(allClass[i].result.text);
			}
		}
		for (int j = 0; j < 6; j++)
		{
			if (sixResults[j] == 0f)
			{
				checkid = 0;
				break;
			}
			checkid = 1;
		}
		if (checkid == 1)
		{
			for (int k = 0; k < 2; k++)
			{
				myObjs[k].SetActive(true);
			}
			// Average stretch over three pairs: (r3 + r4 + r5 − r0 − r1 − r2) / 3. Readings 10,
			// 12, 14, 28, 30, 32 give 54 × 0.33333 ≈ 18.00.
			deltaX = (sixResults[3] + sixResults[4] + sixResults[5] - sixResults[0] - sixResults[1] - sixResults[2]) * 0.33333f;
			temp = 1f / deltaX;
			// deltaX is in millimetres, so dividing by 0.001 turns it into metres. With deltaX =
			// 6.0 this gives 0.00588 / 6 / 0.001 = 0.98 (N/m).
			Kvalue = 0.0058800005f * temp / 0.001f;
			// The first field gets "mm" appended, the second shows the same value without a unit,
			// and K uses the default float format.
			myText[0].text = deltaX.ToString("f2") + "mm";
			myText[1].text = deltaX.ToString("f2");
			myText[2].text = Kvalue.ToString();
			print("最终的值是=" + Kvalue);
		}
	}
}
