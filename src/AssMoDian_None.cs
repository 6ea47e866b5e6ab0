/*
 * An empty marker: AssMoDian_RmSort collects these under parentzhenghao to get slot positions.
 */
using UnityEngine;

public class AssMoDian_None : MonoBehaviour
{
}
