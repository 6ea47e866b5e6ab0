/*
 * A MonoBehaviour that declares no members.
 */
using UnityEngine;

public class ThreadHelper : MonoBehaviour
{

}
