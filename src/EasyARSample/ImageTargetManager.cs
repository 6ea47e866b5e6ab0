/*
 * Builds and tears down the AR objects at runtime. AddARScan creates a persistent AllData root
 * holding the EasyAR_Startup prefab and an AllDataPicture parent. AddImageTarget then clears
 * earlier targets and, through a coroutine, creates one GameObject with a
 * DynamicImageTagetBehaviour under that parent for each name in JsonDataManager.m_ImageTargetName,
 * tracking each one in imageTargetDic. AddARScan must run first, since both the target parent and
 * m_AllData come from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EasyAR;

namespace EasyARSample
{
    public class ImageTargetManager : MonoBehaviour
    {
        /// <summary>
        /// Unity的一个空物体，目的为了实时更换图片
        /// </summary>
        public GameObject m_ImageTarget;
        /// <summary>
        /// 图片Target，存储的AddComponent后的
        /// </summary>
        Dictionary<string, DynamicImageTagetBehaviour> imageTargetDic = new Dictionary<string, DynamicImageTagetBehaviour>();
        /// <summary>
        /// 所有数据的父类
        /// </summary>
        public static GameObject m_AllData = null;


        /// <summary>
        /// 添加ImageTarget
        /// </summary>
        public void AddImageTarget()
        {
            this.ClearAllTarget();
            StartCoroutine(StratAdd());
        }

        IEnumerator StratAdd()
        {
            foreach (var m_Target in JsonDataManager.m_ImageTargetName)
            {
                GameObject Obj = new GameObject(m_Target);
                Obj.gameObject.transform.parent = m_ImageTarget.transform;
                DynamicImageTagetBehaviour imageTarget = Obj.AddComponent<DynamicImageTagetBehaviour>();
                // Add throws if a name repeats in the list.
                imageTargetDic.Add(m_Target, imageTarget);
                // Yields after each target, so creation is spread over frames at one target per
                // frame.
                yield return null;
            }
        }

        /// <summary>
        /// 加载扫描器
        /// </summary>
        public void AddARScan()
        {
            m_AllData = new GameObject("AllData");
            // Keeps the root and its children alive across scene loads.
            GameObject.DontDestroyOnLoad(m_AllData);
            //EasyAR扫描组件
            GameObject EasyAr_Test = (GameObject)Instantiate(Resources.Load("EasyAR_Startup")) as GameObject;
            EasyAr_Test.gameObject.transform.parent = m_AllData.transform;
            //AREA扫描插件所在位置父类
            m_ImageTarget = new GameObject("AllDataPicture");
            m_ImageTarget.gameObject.transform.parent = m_AllData.transform;
        }

        /// <summary>
        ///  清理迅速过程中的图片
        /// </summary>
        public void ClearAllTarget()
        {
            foreach (KeyValuePair<string, DynamicImageTagetBehaviour> kvp in imageTargetDic)
            {
                Destroy(kvp.Value.gameObject);
            }
            // Destroy is deferred to the end of the frame, so the objects still exist briefly; the
            // dictionary is replaced rather than cleared.
            imageTargetDic = new Dictionary<string, DynamicImageTagetBehaviour>();
        }

        /// <summary>
        /// 显示或者关闭
        /// </summary>
        public void AllDataShowOrClose(bool m_IsDo)
        {
			m_AllData.gameObject.SetActive(m_IsDo);
        }

    }
}
