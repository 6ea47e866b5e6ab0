/*
 * Makes the attached Button load the scene named m_SceneName asynchronously on each click. The
 * click starts two coroutines: ARLoadingScene only waits one frame, and LoadingScene starts the
 * load without keeping the returned operation, so nothing tracks its progress.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class ChangeScenesInAsy : MonoBehaviour
{
    public AudioSource audio;
    public string m_SceneName;      //场景的名字
    private Button m_ThisButton;
    // Use this for initialization
    void Start()
    {

        m_ThisButton = GetComponent<Button>();
        m_ThisButton.onClick.AddListener(() =>
        {
            StartCoroutine(ARLoadingScene(m_SceneName));
            StartCoroutine(LoadingScene(m_SceneName));
        });
    }

    IEnumerator ARLoadingScene(string sceneName)
    {
        yield return null;
      
    }
    IEnumerator LoadingScene(string sceneName)
    {
        Application.LoadLevelAsync(sceneName);
        yield return null;
    }
}
