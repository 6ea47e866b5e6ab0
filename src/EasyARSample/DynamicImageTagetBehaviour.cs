/*
 * Attaches to each image target created at runtime and reacts to recognition. The first target
 * found while the shared loading flag is set records its GameObject name with the scan scene,
 * passes that name to the data handler and plays the success sound. The flag is static, so one
 * detection clears it for every target until SetLoading(true) is called again.
 */
using UnityEngine;
using EasyAR;

namespace EasyARSample
{
    public class DynamicImageTagetBehaviour : ImageTargetBehaviour
    {
        /// <summary>
        /// Shared by all instances; true means the next found target is handled.
        /// </summary>
        static bool m_IsLoading = true;
        public static void SetLoading(bool m_Is)
        {
            m_IsLoading = m_Is; 
        }
        public static bool GetLoading()
        {
           return m_IsLoading;
        }

        protected override void Awake(){
            base.Awake();
            TargetFound += OnTargetFound;
            TargetLost += OnTargetLost;
            TargetLoad += OnTargetLoad;
            TargetUnload += OnTargetUnload;
        }

        protected override void Start(){
            // Name is taken from the GameObject before base.Start runs.
            Name = gameObject.name.ToString();
            base.Start();
            gameObject.SetActive(true);
        }

        /// <summary>
        /// 发现物品处理逻辑
        /// </summary>
        void FondObjDo()
        {
            if (m_IsLoading)
            {
                m_IsLoading = false;
                ARScanInitScene.SetObjName(gameObject.name);
                InitData();
                ARScanMainScene.ScanSuccessSound();
            }


        }

        void InitData()
        {
            EnterUnityHelper.DataDo(gameObject.name);
        }

        void OnTargetFound(TargetAbstractBehaviour behaviour)
        {
            FondObjDo();
        }

        void OnTargetLost(TargetAbstractBehaviour behaviour)
        {

        }

        void OnTargetLoad(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {

        }

        void OnTargetUnload(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {

        }


    }
}
