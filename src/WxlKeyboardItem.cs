/*
 * Reads the typed number from the first InputField on this object or its children, which is found
 * once and cached.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 数字输入项：本物体或子物体上的 InputField，Value 是输入的数（空或不是数时为 0）
/// </summary>
public class WxlKeyboardItem : MonoBehaviour
{
    private InputField mInput;

    private InputField Input
    {
        get
        {
            if (mInput == null)
            {
                mInput = GetComponentInChildren<InputField>(true);
            }
            return mInput;
        }
    }

    public double Value
    {
        get
        {
            double value;
            // The invariant culture makes 3.5 parse on any device locale; 3,5, text, or empty
            // input falls through to 0.
            if (Input != null && double.TryParse(Input.text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return 0;
        }
    }

    /// <summary>
    /// 重置输入（null 为空）
    /// </summary>
    public void ReshInput(string data)
    {
        if (Input != null)
        {
            Input.text = data ?? string.Empty;
        }
    }
}
