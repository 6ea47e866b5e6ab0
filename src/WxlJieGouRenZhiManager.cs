/*
 * Runs the structure-viewing flow for the model under BaseModel/MoveObj/Model. Each button under a
 * UI path is registered through DraButtonManager.AddButton and calls ErJiErJijieGouRenZh with its
 * own name. Awake first records the MeshRenderer materials of the model's descendants in
 * depth-first order, and MaterialRe later puts them back in the same order. Repeated clicks on the
 * same button go through three stages: highlight the named part and move the camera rig to it;
 * show only that part with its original materials; then reset the camera and show every part.
 * Clicking a different button starts again at the first stage.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class WxlJieGouRenZhiManager : MonoBehaviour
{
    private Material materialBase;              //模型材质透明
    private Material materialShow;              //模型材质
    private List<Material> allMaterial;         //模型的材质库
    private GameObject model;                   //模型主体
    private GameObject allBtnParent;            //所有按钮组成的父物体
    private List<GameObject> allBtn;            //所有按钮
    private int erJiState;                      //记录当前二级状态
    /// <summary>
    /// Holds the last clicked button name; comparing against it tells a repeat click from a new
    /// one.
    /// </summary>
    private StringBuilder tempBtnName;          //按钮名字临时库
    private int index;
    public void Awake()
    {
        WxlDebug.Debu.Log("结构认知管理器初始化");
        model = gameObject.transform.Find("BaseModel/MoveObj/Model").gameObject;
        // The two swap materials come from helper renderers under Shader, and the same two
        // instances are then assigned to every part that changes.
        materialBase = gameObject.transform.Find("Shader/TouMing").GetComponent<MeshRenderer>().material;
        materialShow = gameObject.transform.Find("Shader/Base").GetComponent<MeshRenderer>().material;
        allBtnParent = GameObject.Find("GameLoop/UIManager/UI/CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn").gameObject;
        allBtn = new List<GameObject>();
        foreach (Transform tran in allBtnParent.transform)
        {
            allBtn.Add(tran.gameObject);
        }
        DraButtonManager.AddButton(allBtn,
            (m)=>
            {
                ErJiErJijieGouRenZh(m.name);
            });
        erJiState = 0;
        tempBtnName = new StringBuilder();
        tempBtnName.Length = 0;
        ObjMaterialRember();
    }

    #region 材质显示
    /// <summary>
    /// 获取模型子物体材质，存起来
    /// </summary>
    private void ObjMaterialRember()
    {
        if (allMaterial == null)
        {
            allMaterial = new List<Material>();
        }
        // Cleared first, so a repeat call does not append a second copy of the list.
        allMaterial.Clear();
        MaterialRember(model);  
    }
    private void MaterialRember(GameObject objMaterial)
    {
        foreach (Transform model in objMaterial.transform)
        {
            // Reading .material returns the renderer's own instance. The order of this list is the
            // order MaterialRe must walk to restore it.
            if (model.GetComponent<MeshRenderer>() != null)
            {
                allMaterial.Add(model.GetComponent<MeshRenderer>().material);
            }
            if (model.childCount != 0)
            {
                MaterialRember(model.gameObject);
            }
        }
    }
    /// <summary>
    /// 调用方法
    /// </summary>
    private void MaterialShow(string name)
    {
        MaterialShow(model, name);
    }
    /// <summary>
    /// 材质改变
    /// </summary>
    private void MaterialShow(GameObject objMaterial, string name)
    {
        // Children of a non-matching object are searched further, so the named part can sit at any
        // depth. Once a match is found, its whole subtree gets materialShow, and every object with
        // that name is handled the same way.
        foreach (Transform model in objMaterial.transform)
        {
            //回复到透明材质
            if (!name.Equals(model.name))
            {
                if (model.GetComponent<MeshRenderer>() != null)
                {
                    model.GetComponent<MeshRenderer>().material = materialBase;
                }
                if (model.childCount != 0)
                {
                    MaterialShow(model.gameObject, name);
                }
            }
            else
            {
                //改变材质
                if (model.GetComponent<MeshRenderer>() != null)
                {
                    model.GetComponent<MeshRenderer>().material = materialShow;
                }
                if (model.childCount != 0)
                {
                    MaterialShowChild(model.gameObject, true);
                }
                // The WxlHelper.ObjectShan coroutine runs on the matched part, and
                // StopAllCoroutines in the click handler ends it on the next click.
                StartCoroutine(WxlHelper.ObjectShan(model.gameObject));
            }
        }
    }
    /// <summary>
    /// 材质改变（仅供父物体是自身调用）
    /// </summary>
    private void MaterialShowChild(GameObject objMaterial, bool isShow)
    {
        foreach (Transform model in objMaterial.transform)
        {
            //材质显示的底层调用
            if (!isShow)
            {
                if (model.GetComponent<MeshRenderer>() != null)
                {
                    model.GetComponent<MeshRenderer>().material = materialBase;
                }
            }
            else//材质透明
            {
                if (model.GetComponent<MeshRenderer>() != null)
                {
                    model.GetComponent<MeshRenderer>().material = materialShow;
                }
            }
            if (model.childCount != 0)
            {
                MaterialShowChild(model.gameObject, isShow);
            }
        }
    }
    /// <summary>
    /// 恢复成起始材质
    /// </summary>
    private void MaterialRe()
    {
        // index is a cursor into allMaterial that the recursion shares; it is reset here so each
        // restore starts from the first stored material.
        index = 0;
        MaterialRe(model);
    }
    private void MaterialRe(GameObject objMaterial)
    {
        if (objMaterial != null)
        {
            foreach (Transform model in objMaterial.transform)
            {
                if (model.GetComponent<MeshRenderer>() != null&&allMaterial!=null)
                {
                    // This relies on the hierarchy still having the same renderers, in the same
                    // order, as when ObjMaterialRember ran.
                    model.GetComponent<MeshRenderer>().material = allMaterial[index];
                    index++;
                }
                if (model.childCount != 0)
                {
                    MaterialRe(model.gameObject);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 二级菜单结构认知
    /// </summary>
    /// <param name="name">二级菜单按钮名</param>
    private void ErJiErJijieGouRenZh(string name)
    {
        //播放语音
        WxlManagerCtrl.SoundManager.Play(name);
        //停止协程
        StopAllCoroutines();
        //如果两次点击的按钮不一样，停止所有，重置状态
        if (!name.Equals(tempBtnName.ToString()))
        {
            //相机恢复
            WxlManagerCtrl.CameraManager.ReshGuiWei();
            // Store the new name, set the stage back to 0, and show all parts with their original
            // materials before the new flow starts.
            tempBtnName.Length = 0;
            tempBtnName.Append(name);
            erJiState = 0;
            //全部部件显示
            BuJianShow();
            //材质恢复
            ModelShow();
        }
        //流程步骤
        switch (erJiState)
        {
            // Stage 0 highlights the part, and the rig is moved to the world position of the first
            // direct child of model that has this name.
            case 0:
                ModelShow(name);
                //相机移动
                foreach (Transform child in model.transform)
                {
                    if (name.Equals(child.name))
                    {
                        WxlHelper.MoveTo(WxlManagerCtrl.CameraManager.GetCamera(), 0.5f, child.transform.position);
                        break;
                    }
                }
                break;
            // Stage 1 restores the original materials and then hides every direct child except
            // those with this name.
            case 1:
                ModelShow();
                //部件显示
                BuJianShow(name);
                break;
            // Stage 2 resets the camera and shows every part again.
            case 2:
                WxlManagerCtrl.CameraManager.ReshGuiWei();
                //部件恢复全部显示
                BuJianShow();
                break;
        }
        // Clicks on A, A, A, A run stages 0, 1, 2, 0; clicking B after the first A runs stage 0
        // for B.
        erJiState++;
        if (erJiState >= 3)
        {
            erJiState = 0;
        }
    }

    /// <summary>
    /// 模型材质展示
    /// </summary>
    /// <param name="name">需要重点展示的标签</param>
    public void ModelShow(string name = null)
    {
        if (name != null)
        {
            MaterialShow(name);
        }
        else
        {
            MaterialRe();
        }
    }
    
    /// <summary>
    /// 特定部位显示
    /// </summary>
    /// <param name="name">标签</param>
    /// <param name="todo">第一个显示的部件执行的方法</param>
    public void BuJianShow(string name = null, System.Action<GameObject> todo = null)
    {
        bool isFirst = true;
        if (name != null)
        {
            foreach (Transform child in model.transform)
            {
                if (!name.Equals(child.name))
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(true);
                    if (todo != null && isFirst)
                    {
                        isFirst = false;
                        todo(child.gameObject);
                    }
                }
            }
        }
        else if (model != null)
        {
            // With no name, every direct child is shown again; deeper children keep their own
            // active state.
            foreach (Transform child in model.transform)
            {
                child.gameObject.SetActive(true);
            }
        }
    }
}
