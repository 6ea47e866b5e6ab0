/*
 * A MonoBehaviour that lists Unity's lifecycle callbacks, Awake through OnDestroy, each with an
 * empty body.
 */
using UnityEngine;
using WXLLibs;

public class ZhouQiHelper : MonoBehaviour
{
    void Awake()
    {

    }

    void Start()
    {

    }

    void FixedUpdate()
    {

    }

    void Update()
    {

    }

    void LateUpdate()
    {

    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void OnDestroy()
    {

    }
}
