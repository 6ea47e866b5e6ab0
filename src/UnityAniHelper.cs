/*
 * ObjMove puts a non-null object at its parent-relative origin.
 */
using UnityEngine;

public class UnityAniHelper
{
    public static void ObjMove(GameObject _Obj, float _Force, float _Forword, string _Action)
    {
        if (_Obj)
            _Obj.transform.localPosition = Vector3.zero;
    }
}
