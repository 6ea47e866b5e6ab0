/*
 * Labels this button with its GameObject's name and, on click, stores that name as the picture to
 * match, sets the AR-only load state and allows entering the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssbundleInitSceneTestItem : MonoBehaviour
{
    void Start()
    {
        //Text
        transform.Find("Text").gameObject.GetComponent<Text>().text = gameObject.name;
        gameObject.GetComponent<Button>().onClick.AddListener(() => 
        {
            TheGlobalDataManager.matchPicName = gameObject.name;
            EnumDefine.SetSceneState(EnumDefine.SceneState.OnlyLoadARScene);
            ARScanInitScene.SetCanEnterScene(true);
        });
    }
}
