/*
 * Holds a static Decompress method taking a source file path and a target path.
 */
using UnityEngine;
using WXLLibs;

public class ZipHelper : MonoBehaviour
{
    public static void Decompress( string GzipFile, string targetPath)
    {
    
    }
}
