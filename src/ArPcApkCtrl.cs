/*
 * Static values shared across scenes: State (1 from ApkScene, 3 from PcScene) picks the bundle
 * folder and loading panel, and AssetbundleVorson is the bundle cache version.
 */
using UnityEngine;


public class ArPcApkCtrl : MonoBehaviour
{

    private static int state = 1;
    private static int assetbundleVorson = 21;

    public static int State
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
        }
    }

    public static int AssetbundleVorson
    {
        get
        {
            return assetbundleVorson;
        }

        set
        {
            assetbundleVorson = value;
        }
    }

}
