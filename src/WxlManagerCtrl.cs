/*
 * Sets up the global manager references at startup. Each public use flag decides whether its
 * manager is fetched through WxlUtil.ManagerIntance by object name and stored in a static field
 * that other scripts read, such as WxlManagerCtrl.CameraManager. Clean runs before assignment and
 * again on destroy, clearing the statics of enabled managers. BaseState returns the enabled
 * managers to a neutral state.
 */
using UnityEngine;

/// <summary>
/// 管理器总框架
/// </summary>
public class WxlManagerCtrl : MonoBehaviour
{  
    /// <summary>
    /// Each static here is assigned only when its use flag is set in this instance's Awake.
    /// </summary>
    public static WxlManagerCtrl ManagerCtrl;                   //管理器
    public static WxlUIManager UIManager;                       //UI管理器
    public static WxlSoundManager SoundManager;                 //声音管理器 
    public static WxlCameraManager CameraManager;               //摄像机管理器 
    public static WxlJieGouRenZhiManager JieGouRenZhiManager;   //结构认知管理器
    public static WxlBGManager BGManager;                       //背景管理器
    public static WxlModelManager ModelManager;                 //模型管理器
    public static WxlTipManager TipManager;                     //文字管理器
    public static WxlShadeManager ShaderManager;                //Shader管理器 2017/12/13
    public static WxlFxManager FxManager;                       //粒子管理器 2017/12/13
    public static WxlLightManager LightManager;                 //光源管理器 2017/12/13

    /// <summary>
    /// These are inspector flags, and Clean reads them too, so a static is cleared only when its
    /// flag is set.
    /// </summary>
    public bool useUIManager;
    public bool useSoundManager;
    public bool useCameraManager;
    public bool useJieGouRenZhiManager;
    public bool useBGManager;
    public bool useModelManager;
    public bool useClassStateManager;
    public bool useTipManager;
    public bool useShadeManager;
    public bool useFxManager;
    public bool useLightManager;
    public void Awake()
    {
        WxlDebug.Debu.Log("管理器初始化",this);
        DraUtil.AutoLeft();
        DraUtil.ChackLog();
        // Clean runs before ManagerCtrl is set, clearing references an earlier controller left for
        // each enabled manager.
        Clean();
        ManagerCtrl = this;
        if (useUIManager)
        {
            UIManager = WxlUtil.ManagerIntance<WxlUIManager>("UIManager");
        }
        if (useSoundManager)
        {
            SoundManager = WxlUtil.ManagerIntance<WxlSoundManager>("SoundManager");
        }
        if (useCameraManager)
        {
            CameraManager = WxlUtil.ManagerIntance<WxlCameraManager>("CameraManager");
        }
        if (useJieGouRenZhiManager)
        {
            // This and ModelManager are both requested with the name "ModelManager", so with both
            // flags set they are looked up under the same object.
            JieGouRenZhiManager = WxlUtil.ManagerIntance<WxlJieGouRenZhiManager>("ModelManager");
        }
        if (useBGManager)
        {
            BGManager = WxlUtil.ManagerIntance<WxlBGManager>("BGManager");
        }
        if (useModelManager)
        {
            ModelManager = WxlUtil.ManagerIntance<WxlModelManager>("ModelManager");
        }
        if (useClassStateManager)
        {
            // The class state manager keeps its own singleton; Init here only empties its
            // registered states.
            WxlClassStateManager.Instance.Init();
        }
        if (useTipManager)
        {
            TipManager = WxlUtil.ManagerIntance<WxlTipManager>("TipManager");
        }
        if (useShadeManager)
        {
            ShaderManager = WxlUtil.ManagerIntance<WxlShadeManager>("ShaderManager");
        }
        if (useFxManager)
        {
            FxManager = WxlUtil.ManagerIntance<WxlFxManager>("FxManager");
        }
        if (useLightManager)
        {
            LightManager = WxlUtil.ManagerIntance<WxlLightManager>("LightManager");
        }
    }

    /// <summary>
    /// 保持应用走会基本状态
    /// </summary>
    public void BaseState()
    {
        // The steps run in this order: restore the model's materials and show all parts, reset the
        // camera, stop the sound, leave the running state without entering another, then close the
        // running tip.
        if (useJieGouRenZhiManager)
        {
            JieGouRenZhiManager.ModelShow();//模型展示
            JieGouRenZhiManager.BuJianShow();//模型展示
        }
        if (useCameraManager)
        {
            CameraManager.ReshGuiWei();//镜头复位
        }
        if (useSoundManager)
        {
            SoundManager.Stop();//声音停止
        }
        if (useClassStateManager)
        {
            WxlClassStateManager.Instance.ChangeState();//状态撤销
        }
        if (useTipManager)
        {
            TipManager.CloseRuningTip();
        }
    }

    private void Clean()
    {
        ManagerCtrl = null;
        if (useUIManager)
        {
            UIManager = null;
        }
        if (useSoundManager)
        {
            SoundManager = null;
        }
        if (useCameraManager)
        {
            CameraManager = null;
        }
        if (useJieGouRenZhiManager)
        {
            JieGouRenZhiManager = null;
        }
        if (useBGManager)
        {
            BGManager = null;
        }
        if (useModelManager)
        {
            ModelManager = null;
        }
        if (useClassStateManager)
        {
            // After CleanInstance, the next Instance access builds a new, empty manager.
            WxlClassStateManager.CleanInstance();
        }
        if (useTipManager)
        {
            TipManager = null;
        }
        if (useShadeManager)
        {
            ShaderManager = null;
        }
        if (useFxManager)
        {
            FxManager = null;
        }
        if (useLightManager)
        {
            LightManager = null;
        }
    }
    /// <summary>
    /// 清理组件
    /// </summary>
    public void OnDestroy()
    {
        // Once the controller is destroyed, other scripts that read these statics for enabled
        // managers find null.
        Clean();
        WxlDebug.Debu.Log("管理器清理完成");
    }
}
