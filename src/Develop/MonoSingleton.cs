/*
 * Gives each subclass T one shared static instance of itself. The getter resolves it lazily: it
 * reuses the stored reference, otherwise finds an existing T in the scene, otherwise creates a new
 * GameObject carrying T and calls Init on it. Awake registers the first T to wake, and quitting
 * clears the reference.
 */
using UnityEngine;

namespace Develop{
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T m_Instance = null;
        public static T instance
        {
            get
            {
                // 第一次实例化
                if (m_Instance == null)
                {
                    // 查找场景中是否存在实例
                    m_Instance = FindObjectOfType(typeof(T)) as T;
                    // 如果该类型的Component不存在
                    if (m_Instance == null)
                    {
                        // 生成GameObject并设置type为T的Component
                        m_Instance = new GameObject("Singleton of " + typeof(T).ToString(),typeof(T)).GetComponent<T>();
                        // 初始化
                        m_Instance.Init();
                    }
                }
                return m_Instance;
            }
        }

        // 场景搭载时已经设置的Intance
        // 当Awake执行时
        void Awake()
        {
            // 如果还不存在静态实例
            if(m_Instance == null)
            {
                // 将自身类型转换并设定为实例
                m_Instance = this as T;
            }
        }

        /// <summary>
        /// Runs only for an instance the getter creates, not for one found in the scene or set in
        /// Awake.
        /// </summary>
        public virtual void Init(){ }
        void OnApplicationQuit()
        {
            m_Instance = null;
        }
    }
}
