using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PhysicalButtonManager : MonoBehaviour {
	public event Action<GameObject> toDo;
	private List<string> allBtnName;

	public PhysicalButtonManager () {
		allBtnName = new List<string>();
	}

	public void AddBtn (List<GameObject> allBtn) {
		foreach (var item in allBtn) {
			AddBtn(item.gameObject);
		}
	}

	public void AddBtn (GameObject[] allBtn) {
		for (int i = 0; i < allBtn.Length; i++) {
			AddBtn(allBtn[i]);
		}
	}

	public void AddBtn (GameObject btn) {
		// Names must be unique: a repeat is logged and skipped. Names are never removed, and an
		// object that already has a ButtonItem keeps its existing parent.
		if (allBtnName.Contains(btn.name)) {
			Debug.Log("有重名按钮" + btn.name);
			return;
		} else {
			allBtnName.Add(btn.name);
			if (btn.GetComponent<ButtonItem>() == null) {
				btn.gameObject.AddComponent<ButtonItem>();
				btn.GetComponent<ButtonItem>().parent = this;
			}
		}
	}

	private class ButtonItem : MonoBehaviour {
		public PhysicalButtonManager parent;
		private Button btn;

		void Start() {
			btn = GetComponent<Button>();
			if (btn == null) {
				btn = GetComponentInChildren<Button>();
			}
			if (btn != null) {
				btn.onClick.AddListener(() => {
					if (parent.toDo != null) {
						parent.toDo(this.gameObject);
					}
				});
			}
		}
	}
}
