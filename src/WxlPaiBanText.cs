/*
 * Rewrites the attached UI Text once, at Start, with what FxManager.Text returns for the original
 * string and textCount. Later changes to the text are not passed through again.
 */
using UnityEngine;

public class WxlPaiBanText : MonoBehaviour {

    UnityEngine.UI.Text text;

    /// <summary>
    /// 文字个数
    /// </summary>
    public int textCount = 10;

    void Start() {
        text = this.GetComponent<UnityEngine.UI.Text>();
        if (text != null) {
            string t = text.text;
            text.text = FxManager.Text(t, textCount);
        }
    }
}
