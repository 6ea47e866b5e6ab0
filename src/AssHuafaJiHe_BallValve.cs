/*
 * When its toggle turns on, switches the parts under the scene object named BallValve to a
 * transparent material, leaving only the part named like this object opaque.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 发生器底盘的材质透明控制脚本
/// </summary>
public class AssHuafaJiHe_BallValve : MonoBehaviour {
    MeshRenderer[] GQ_MD_AllMeshRendeders;
    //设置球阀为透明材质
    public Material GQ_MD_Transparent;
    //设置球阀为不透明材质
    public Material GQ_MD_Mental;
    Toggle tog;
    public string MatName= "BYMD/TransparentBalllvalue";
    // Use this for initialization
    void Start()
    {
        // The inspector value of GQ_MD_Transparent is replaced by the material loaded from
        // Resources at MatName.
        GQ_MD_Transparent = Resources.Load<Material>(MatName);
        GQ_MD_AllMeshRendeders = GameObject.Find("BallValve").GetComponentsInChildren<MeshRenderer>();
        tog = transform.GetComponent<Toggle>();
        tog.onValueChanged.AddListener(SetTransparent);
        

    }
    /// <summary>
    /// 设置球阀的部分部件透明
    /// </summary>
	void SetTransparent(bool isChange)
    {
        print("SetTransparent");
        if (isChange)
        {
            for (int i = 0; i < GQ_MD_AllMeshRendeders.Length; i++)
            {
                GQ_MD_AllMeshRendeders[i].material = GQ_MD_Transparent;
                // The renderer whose object name matches this object's trimmed name gets the
                // opaque material, and every other renderer turns transparent. Turning the toggle
                // off changes nothing.
                if (this.name.Trim().Equals(GQ_MD_AllMeshRendeders[i].gameObject.name.Trim()))
                {
                    GQ_MD_AllMeshRendeders[i].material = GQ_MD_Mental;
                }
            }
        }
    }
}
