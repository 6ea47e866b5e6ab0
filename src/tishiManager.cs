/*
 * Hides a tip panel once other code sets the static m_IsCloseTiShiKuang flag. Each frame, if the
 * panel is active, Update disables this object's Animator and deactivates the panel.
 */
using UnityEngine;

public class TiShiManager : MonoBehaviour {
    //提示牌的物体
    public GameObject m_TiShiLan;
    //实时关闭提示牌

    public static bool m_IsCloseTiShiKuang =false;

	// Use this for initialization
	void Start () {
        // The flag is cleared on Start, so a value set before this object starts is discarded.
        m_IsCloseTiShiKuang = false;
	}
	
	// Update is called once per frame
	void Update () {
        CloseTiShiLan();
    }
    //关闭提示牌
    public void CloseTiShiLan()
    {
       
        
        if (m_IsCloseTiShiKuang )
        {
            if (m_TiShiLan != null)
            {
                if (m_TiShiLan.gameObject.activeSelf)
                {
                    

                    gameObject.GetComponent<Animator>().enabled = false;
                    m_TiShiLan.gameObject.SetActive(false);
                }
            }


        }
        
    }
}
