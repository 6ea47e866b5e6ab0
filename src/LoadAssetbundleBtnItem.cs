/*
 * A button that, when marked usable and given a name, builds a bundle path from ArPcApkCtrl.State.
 * It hands that path, with the bundle name used as the scene name, to
 * LoadingAssetbundleScene.LoadAssetbundle.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadAssetbundleBtnItem : MonoBehaviour
{
    public bool m_IsCanUse = false;
    private Button m_Btn = null;
    public string m_AssetbundleName;
    private Text m_Text;
    private string m_Suffix = ".assetbundle";

    private GameObject m_ShowObj;

    // Use this for initialization
    void Start()
    {
        // TextSet reads m_IsCanUse only once, here, so a later change affects clicks but not the
        // label colour or the JianSheZhong marker.
        TextSet();
        m_Btn = this.GetComponent<Button>();
        m_Btn.onClick.AddListener(() =>
        {
            if (!string.IsNullOrEmpty(m_AssetbundleName))
            {
                if (m_IsCanUse)
                {
                    // On a device with State 1 and the name Room, the path is the StreamingAssets
                    // path plus /AN/Room.assetbundle.
                    string localPath = BasePath(ArPcApkCtrl.State) + m_AssetbundleName + m_Suffix;
                    WxlDebug.Debu.Log(localPath);
                    LoadingAssetbundleScene.LoadAssetbundle(localPath,m_AssetbundleName);
                }
            }
        });
    }

    private void TextSet()
    {
        m_Text = transform.Find("Text").GetComponent<Text>();

        if (transform.Find("JianSheZhong") != null)
        {
            m_ShowObj = transform.Find("JianSheZhong").gameObject;
            // The marker shows only for buttons that are not usable.
            m_ShowObj.SetActive(!m_IsCanUse);
        }



        if (m_IsCanUse)
        {
            m_Text.color = new Color(0.2f, 0.3f, 0.9f, 1);
        }
        else
        {
            m_Text.color = new Color(0.6f, 0.6f, 0.6f, 1);
        }

    }

    string BasePath(int state)
    {
        string basePath = string.Empty;
        switch (state)
        {
            case 1:
                if (Application.isEditor)
                {
                    basePath = "file://" + Application.streamingAssetsPath + "/AN/";
                }
                else
                {
                    basePath = Application.streamingAssetsPath + "/AN/";
                }
                break;
            case 2:
                if (Application.isEditor)
                {
                    basePath = "file://" + Application.streamingAssetsPath + "/IOS/";
                }
                else
                {
                    basePath = Application.streamingAssetsPath + "/IOS/";
                }
                break;
            case 3:
                if (Application.isEditor)
                {
                    basePath = "file://" + Application.streamingAssetsPath + "/WIN/";
                }
                else
                {
                    basePath = "file://" + Application.streamingAssetsPath + "/WIN/";
                }
                break;
        }
        return basePath;
    }


}
