/*
 * A serializable name and GameObject pair that can be edited in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class InjectionCommon
{
    public string name;
    public GameObject value;
}
