using UnityEngine;

/// <summary>
/// Shared root object that stays alive across scene changes.
/// </summary>
public class GameManager : MonoBehaviour {

    // Use this for initialization
    void Start () {

       

        // Keeps this object alive across scene loads so its children persist.
        DontDestroyOnLoad(this);
    }
}
