/*
 * Shows a loading percentage while scene build index 2 loads asynchronously with activation held
 * back. The coroutine counts 1 to 8 over eight frames and then starts the load. In phase 1 it
 * shows 8 plus load progress times 80. Once progress reaches 0.9, phase 2 adds 1 per frame until
 * 100 and then lets the scene activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AsyEnterSceneHelper : MonoBehaviour
{
    private AsyncOperation asy;
    private int inprograss;
    private bool flag;
    public Text m_Text;
    private int m_ShunXu;

    void Start()
    {
        // The field asy is passed by value, so the operation the coroutine creates stays in its
        // local copy.
        StartCoroutine(StartJiaProgress(asy, m_Text, "ARScanMainScene"));
    }

    public static IEnumerator StartJiaProgress(AsyncOperation asy, Text m_Number, string m_SceneName)
    {
        int m_Progress = 0;
        int m_ShunXu = 0;
        float m_NowProgress = 0f;
        if (m_ShunXu == 0)
        {
            for (int i = 0; i < 8; i++)
            {
                // Any non-special yield value, 30 included, waits a single frame.
                yield return 30;
                m_Progress += 1;
                m_Number.text = m_Progress.ToString();
            }
            m_ShunXu = 1;
            asy = Application.LoadLevelAsync(2);
            // With activation disabled, Unity halts progress at 0.9, which is why phase 1 switches
            // at that value.
            asy.allowSceneActivation = false;
            yield return null;
        }
        while (true)
        {
            if (asy != null)
            {
                if (m_ShunXu == 1)
                {
                    // Example: progress 0.5 shows 8 + 40 = 48, and 0.9 shows 80, where phase 2
                    // carries on.
                    m_NowProgress = m_Progress + asy.progress * 80;
                    m_Number.text = m_NowProgress.ToString();
                    if (asy.progress >= 0.9f)
                    {
                        m_ShunXu = 2;
                    }
                }
                if (m_ShunXu == 2)
                {
                    // Counting up from about 80 takes around 20 frames to reach 100. The value is
                    // a float, so a phase 1 figure such as 8 + 0.37 * 80 = 37.6 shows decimals.
                    m_NowProgress += 1f;
                    m_Number.text = m_NowProgress.ToString();
                    if (m_NowProgress >= 100)
                    {
                        asy.allowSceneActivation = true;
                        break;
                    }
                }
            }
            yield return null;
        }
    }
    private void ShunXu()
    {
        if (m_ShunXu == 0)
        {
        }
 
        else if (m_ShunXu == 1)
        {

        }
        else if (m_ShunXu == 2)
        {
        }
    }
}
