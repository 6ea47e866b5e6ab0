/*
 * Loads a named scene asynchronously when the Button on the same GameObject is clicked. The load
 * is started without waiting on its operation, and then a nested routine yields one frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class ChangeScenesInAsync : MonoBehaviour
{
    public AudioSource audio;
    public string m_SceneName;
    private Button m_ThisButton;
    // Use this for initialization
    void Start()
    {
        // Needs a Button on this GameObject. m_SceneName is read at click time, so a change made
        // before the click takes effect.
        m_ThisButton = GetComponent<Button>();
        m_ThisButton.onClick.AddListener(
            () =>
            {
                StartCoroutine(LoadingScene(m_SceneName));
            }
        );
    }

    IEnumerator ARLoadingScene(string sceneName)
    {
        yield return null;
    }

    IEnumerator LoadingScene(string sceneName)
    {
        SceneManager.LoadSceneAsync(sceneName);
        yield return StartCoroutine(ARLoadingScene(m_SceneName));
    }
}
