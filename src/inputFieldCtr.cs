using UnityEngine;
using UnityEngine.UI;
using System;
using Develop;

/// <summary>
/// Checks every frame whether both entered numbers are within range; mybool is read by
/// theOperationOfOneInstruction.
/// </summary>
public class inputFieldCtr : MonoSingleton<inputFieldCtr>
{

    [HideInInspector] public bool mybool;

    Text inputone;
    Text inputtwo;

    #region MonoBehaviour Functions
    void Start()
    {
      mybool = false;
    }

    void Update()
    {
        inputone = TransformHelper.FindText(this.transform, "inputField1");
        inputtwo = TransformHelper.FindText(this.transform, "inputField2");
        isNumOverStep();
    }
    #endregion

    void isNumOverStep()
    {
       
        // Values must be below 32768 so that the sum of two of them stays below 65536 and fits in
        // the 16-bit display. For example, 32767 + 32767 = 65534. Text that is not a valid
        // integer counts as out of range.
        int one, two;
        if (inputone.text != string.Empty && int.TryParse(inputone.text, out one) && one < 32768 && inputtwo.text != string.Empty && int.TryParse(inputtwo.text, out two) && two < 32768)
        {
            mybool = true;
        }
        else
        {
            mybool = false;
        }
    }
}
