/*
 * Static helpers that locate named objects under a Transform and read UI components from them,
 * plus one rotation step. The Find* methods share FindChild's recursive depth-first search and
 * return the requested component of the match, or null when the match lacks it.
 */
using UnityEngine;
using UnityEngine.UI;

internal class TransformHelper {
    /// <summary>
    /// Moves the rotation toward facing targetDirection with world up, by the fraction
    /// rotationSpeed. Lerp clamps that fraction to 0..1, so 0.1 per call covers a tenth of the
    /// remaining angle and 1 snaps. A zero direction is skipped because it has no defined look
    /// rotation.
    /// </summary>
    public static void LookAtTarget(Vector3 targetDirection, Transform transform, float rotationSpeed)
    {
        if (targetDirection != Vector3.zero)
        {
            Quaternion q = Quaternion.LookRotation(targetDirection, Vector3.up);
            transform.rotation = Quaternion.Lerp(transform.rotation, q, rotationSpeed);
        }
    }
    /// <summary>
    /// Tries trans's own direct lookup first, then recurses into each child in index order and
    /// returns the first hit. A match directly under trans wins over a deeper one; null means no
    /// descendant matched.
    /// </summary>
    public static Transform FindChild(Transform trans, string goName)
    {
        Transform childTrans = trans.FindChild(goName);
        if (childTrans != null)
        {
            return childTrans;
        }
        Transform go = null;
        for (int i = 0; i < trans.childCount; i++)
        {
            childTrans = trans.GetChild(i);
            go = FindChild(childTrans, goName);
            if(go !=null)
            {
                return go;
            }
        }
        return null;
    }
    public static InputField FindInputField(Transform trans, string goName)
    {
        InputField inputComponent = null;
        inputComponent = FindChild(trans, goName).GetComponent<InputField>();
        if (inputComponent != null)
        {
            return inputComponent;
        }
        return null;
    }

    public static Text FindText(Transform trans, string goName)
    {
        Text textComponent = null;
        textComponent = FindChild(trans, goName).GetComponent<Text>();
        if (textComponent != null)
        {
            return textComponent;
        }
        return null;
    }

    public static Image FindImage(Transform trans, string goName)
    {
        Image imageComponent = null;
        imageComponent = FindChild(trans, goName).GetComponent<Image>();
        if (imageComponent != null)
        {
            return imageComponent;
        }
        return null;
    }

    public static Button FindButton(Transform trans, string goName)
    {
        Button buttonComponent = null;
        buttonComponent = FindChild(trans, goName).GetComponent<Button>();
        if (buttonComponent != null)
        {
            return buttonComponent;
        }
        return null;
    }

    /// <summary>
    /// Unlike the Find* helpers, this uses only the direct lookup on trans, with no recursive
    /// search.
    /// </summary>
    public static Text GetChild(Transform trans, string goName)
    {
        Text child = null;
        child = trans.FindChild(goName).GetComponent<Text>();
        if (child != null)
        {
            return child;
        }
        return null;
    }
}
