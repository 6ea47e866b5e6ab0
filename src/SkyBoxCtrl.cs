using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each button click swaps the scene skybox to the next material in m_Material, wrapping to the
/// first.
/// </summary>
public class SkyBoxCtrl : MonoBehaviour {
    private Button m_ChoiceSkyBox;
    public int m_CurrentMaterial;
    public Material[] m_Material;

	// Use this for initialization
	void Start () {
        // Start resets the index to 0 over any value set earlier, so three materials cycle 0, 1,
        // 2, 0.
        m_CurrentMaterial = 0;

        RenderSettings.skybox = m_Material[m_CurrentMaterial];

        m_ChoiceSkyBox = gameObject.GetComponent<Button>();
        m_ChoiceSkyBox.onClick.AddListener(delegate ()
        {
            ChangeSkyBox();
        }
           );
    }
    
    private void ChangeSkyBox()
    {
        m_CurrentMaterial++;
        if(m_CurrentMaterial==m_Material.Length)
        {
            m_CurrentMaterial = 0;
        }
        RenderSettings.skybox = m_Material[m_CurrentMaterial];
    }
}
