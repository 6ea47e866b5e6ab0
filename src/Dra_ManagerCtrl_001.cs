/*
 * Forwards each lifecycle call to Dra_SoundManager_001 and Dra_CameraManager_001: Init and End
 * reach sound before camera, UpDate reaches only camera, and Menu reaches only sound.
 */
using UnityEngine;

public class Dra_ManagerCtrl_001 {

    public static void Init(MonoBehaviour mono)
    {
        Dra_SoundManager_001.Init(mono);
        Dra_CameraManager_001.Init(mono);
    }

    public static void UpDate()
    {
        Dra_CameraManager_001.UpDate();
    }

    public static void Menu()
    {
        Dra_SoundManager_001.Menu();
    }

    public static void End()
    {
        Dra_SoundManager_001.End();
        Dra_CameraManager_001.End();
    }
}
