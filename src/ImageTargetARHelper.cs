/*
 * Gives lazy access to one ImageTargetARHelper. The first read of Instance looks for a scene
 * object by that name, creates one if none exists, adds the component if needed and marks the
 * object to survive scene loads. Later reads return the cached component.
 */
using UnityEngine;
public class ImageTargetARHelper : MonoBehaviour {
    private static ImageTargetARHelper m_Instance;

    public static ImageTargetARHelper Instance
    {
        get
        {
            if (null == m_Instance)
            {
                GameObject TheOneANDOnly = GameObject.Find("ImageTargetARHelper");

                if (null == TheOneANDOnly)
                {
                    TheOneANDOnly = new GameObject("ImageTargetARHelper");

                }
                m_Instance = TheOneANDOnly.GetComponent<ImageTargetARHelper>();
                if (null == m_Instance)
                {
                    m_Instance = TheOneANDOnly.AddComponent<ImageTargetARHelper>();
                }
                DontDestroyOnLoad(m_Instance.gameObject);
            }
            return ImageTargetARHelper.m_Instance;
        }
    }

    public void Init ()
    {
       
    }

	public void TheStart () {
		
	}

    public  void Close()
    {
    }
    
}
