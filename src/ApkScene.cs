using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using System;

/// <summary>
/// 安卓包用这  妈的
/// </summary>
public class ApkScene : MonoBehaviour {


    public Button m_BackBtn;






    private GameObject data;
    private List<DataItem> allDataItem;

    private static ApkScene m_Instance;

    /// <summary>
    /// 实例
    /// </summary>
    public static ApkScene Instance
    {
        // Looks the object up by name on every access, so "_ApkScene" must exist in the loaded
        // scene or this throws.
        get
        {
            m_Instance = GameObject.Find("_ApkScene").GetComponent<ApkScene>();
            return ApkScene.m_Instance;
        }

    }

    private void Start()
    {
        AutoRotationHelper.Up();
        DraUtil.ChackLog();
        ArPcApkCtrl.State = 1;


        m_BackBtn.onClick.AddListener(() =>
        {
            WxlDebug.Debu.Log("点击了退出按钮");
            Application.Quit();
        });

        #region 数据

        data = GameObject.Find("Canvas/BG/ShowWindow/Data");

        allDataItem = new List<DataItem>();
        // Items follow child order under Data; that order decides which item sits above which.
        foreach (Transform temp in data.transform)
        {
            allDataItem.Add(temp.gameObject.AddComponent<DataItem>());
        }

        //1.加载一遍
        for (int i = 0; i < allDataItem.Count; i++)
        {
            allDataItem[i].Open();
        }

        //2.设置它所有的相对位置
        for (int i = 0; i < allDataItem.Count - 1; i++)
        {
            allDataItem[i].SetTagetRectTransform(allDataItem[i + 1].GetComponent<RectTransform>());
        }

        //3.加载 默认关闭
        for (int i = 0; i < allDataItem.Count; i++)
        {
            if (!i.Equals(0))
            {
                allDataItem[i].Close();
            }

        }

        #endregion

    }


    public void SetShowWindowSize()
    {
        // Content height is the last item's distance below the top plus 400, never less than 1096.
        // For example, a last item at y = -1500 gives 1900.
        float size = Mathf.Abs(allDataItem[allDataItem.Count - 1].GetRectY()) + 400;
        if (size < 1096)
        {
            size = 1096;
        }
        data.GetComponent<RectTransform>().sizeDelta = new Vector2(720, size);

        

    }

    public void ReshState()
    {
        // Positions are set top to bottom, so each item places the next one after its own position
        // is final.
        for (int i = 0; i < allDataItem.Count; i++)
        {
            allDataItem[i].ReshState();
        }
        SetShowWindowSize();
    }



    /// <summary>
    /// 单个小游戏
    /// </summary>
    private class DataItem : MonoBehaviour
    {

        /// <summary>
        /// 是否被初始化
        /// </summary>
        private bool isInit = false;

        /// <summary>
        /// 两者距离
        /// </summary>
        private float mixDistance = -115;

        /// <summary>
        /// 与下一个的距离
        /// </summary>
        private float maxDistance = 0;
        private GameObject date;
        private Image jianTouUI;
        private Image shou;
        private Image fang;
        //基础UI 自己
        private RectTransform baseRect;
        //目标UI  下一个
        private RectTransform tagetRect;
        private bool isOpen;
        private Button btn;

        /// <summary>
        /// 打开
        /// </summary>
        public void Open()
        {
            // Lookups and the click listener are set up only once, so repeated Open calls do not
            // stack listeners.
            if (!isInit)
            {
                isInit = true;
                // The "Fang" image goes into shou and "Shou" goes into fang, so the arrow sprites
                // come from the other names.
                shou = GameObject.Find("Canvas/BG/Jiantou/Fang").GetComponent<Image>();
                fang = GameObject.Find("Canvas/BG/Jiantou/Shou").GetComponent<Image>();
                date = transform.Find("Data").gameObject;
                jianTouUI = transform.Find("Image/Up").GetComponent<Image>();
                baseRect = transform.GetComponent<RectTransform>();
                btn = transform.Find("Image/Up/Btn").GetComponent<Button>();
                btn.onClick.AddListener(() =>
                {
                    if (!isOpen)
                    {
                        Open();
                    }
                    else
                    {
                        Close();
                    }
                });
                WxlDebug.Debu.Log(name, baseRect.anchoredPosition3D.y);

            }

            date.SetActive(true);

            this.jianTouUI.sprite = fang.sprite;

            isOpen = true;
            ApkScene.Instance.ReshState();
        }

        public void Close()
        {
            date.SetActive(false);
            this.jianTouUI.sprite = shou.sprite;
            isOpen = false;
            ApkScene.Instance.ReshState();
        }

        public void ReshState()
        {
            if (isOpen)
            {
                SetTargetRectPosition(maxDistance);
            }
            else
            {
                SetTargetRectPosition(mixDistance);
            }
        }

        private void SetTargetRectPosition(float value)
        {
            if (tagetRect != null)
            {
                // The next item always gets x = -218 and is placed relative to this item's current
                // y.
                tagetRect.anchoredPosition3D = new Vector3(-218, baseRect.anchoredPosition3D.y + value, 0);
            }

        }

        /// <summary>
        /// 获取下一个
        /// </summary>
        /// <param name="taget"></param>
        public void SetTagetRectTransform(RectTransform taget)
        {
            tagetRect = taget;
            maxDistance = (taget.anchoredPosition3D.y - baseRect.anchoredPosition3D.y);
            WxlDebug.Debu.Log(name, "距离", maxDistance);
        }

        /// <summary>
        /// 获取Y坐标
        /// </summary>
        /// <returns></returns>
        public float GetRectY()
        {
            if(baseRect != null)
            {
                return baseRect.anchoredPosition3D.y;
            }
            return 0;
        }


    }
}
