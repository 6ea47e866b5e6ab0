/*
 * Keeps one live copy of each shared UI prefab and moves the copies under whatever parent needs
 * them. Init runs once: it loads each path in m_CommonUIPaths from Resources into m_BaseCommonUIs
 * and puts an instantiated copy in m_AttachCommonUIs. AttachCommonUIAll moves every copy under a
 * given parent, copies local position, scale and layer from its prefab, and hides it. ClearRoot
 * detaches the copies again. Here m_CommonUIObjNames supplies only the count, so index i must mean
 * the same UI in both name arrays and in both object arrays, and m_CommonUIPaths needs at least as
 * many entries.
 */
using UnityEngine;

namespace Whales.Game.Manager
{
    public static class UIManager
    {
        public static GameObject m_RushBtn = null;
        public static GameObject m_ComboUI = null;
        public static GameObject m_AutoPlayBtn = null;
        public static GameObject m_HpPotionBtn = null;
        public static GameObject m_MpPotionBtn = null;

        public static string[] m_CommonUIObjNames = new string[]
        {
            "PF_GameStateNoticeT",
            "PF_GameStateNoticeB",
            "PF_ServerLoading",
            "PF_PopUpSmallOkUI",
            "PF_PopUpSmallSelUI",
            "PF_PopUpSmallSelEXUI",
            "PF_PopUpSmallSelEX2UI",
            "PF_ChatUI",
            "PF_MissionComplete",
            "PF_GameStateNoticeT2",
            "PF_GameStateNoticeB2",
            "PF_GameStateNoticeC",
            "PF_Button_InviteUI",
            "PF_Disconnection",
            "PF_PopUpPurchaseUI"
        };

        public static string[] m_CommonUIPaths = new string[]
        {
            "UIs/PF_GameStateNoticeT",
            "UIs/PF_GameStateNoticeB",
            "UIs/PF_ServerLoading",
            "UIs/PF_PopUpSmallOkUI",
            "UIs/PF_PopUpSmallSelUI",
            "UIs/PF_PopUpSmallSelEXUI",
            "UIs/PF_PopUpSmallSelEX2UI",
            "UIs/PF_ChatUI",
            "UIs/PF_MissionComplete",
            "UIs/PF_GameStateNoticeT2",
            "UIs/PF_GameStateNoticeB2",
            "UIs/PF_GameStateNoticeC",
            "UIs/PF_Button_InviteUI",
            "UIs/PF_Disconnection",
            "UIs/PF_PopUpPurchaseUI"
        };

        /// <summary>
        /// Guards against a second load; AttachCommonUIAll and ClearRoot do nothing until Init has
        /// run.
        /// </summary>
        private static bool m_bInit = false;
        public static bool m_bBtnBlock = false;

        private static GameObject[] m_BaseCommonUIs = null;

        private static GameObject[] m_AttachCommonUIs = null;
	    //设置公共按钮显示
        public static void AttachCommonUIAll(GameObject parent)
        {

            // Returns unchanged before Init or when no parent is given.
            if (m_bInit == false || parent == null)
            {
                return;
            }
            int UINum = m_CommonUIObjNames.Length;
            for (int i = 0; i < UINum; ++i)
            {
                // Slots whose prefab failed to load stay null and are skipped here.
                if(m_AttachCommonUIs[i]== null)
                {
                    continue;
                }

                // Setting transform.parent keeps the world position, so the next line overwrites
                // it to put the copy at its prefab's local offset under the new parent.
                m_AttachCommonUIs[i].transform.parent = parent.transform;
                m_AttachCommonUIs[i].transform.localPosition = m_BaseCommonUIs[i].transform.localPosition;
                m_AttachCommonUIs[i].transform.localScale = m_BaseCommonUIs[i].transform.localScale;
                // Each copy ends up inactive after attaching, although Init left it active.
                m_AttachCommonUIs[i].SetActive(false);
                m_AttachCommonUIs[i].layer = m_BaseCommonUIs[i].layer;
            }
        }

        public static void Init()
        {
            if (m_bInit == false)
            {
                int UINum = m_CommonUIObjNames.Length;
                m_BaseCommonUIs = new GameObject[UINum];
                m_AttachCommonUIs = new GameObject[UINum];

                for (int i = 0; i < UINum; ++i)
                {
                    m_BaseCommonUIs[i] = Resources.Load(m_CommonUIPaths[i], typeof(GameObject)) as GameObject;
                    // A failed load logs an error and leaves both slots for that index null. Init
                    // still marks itself done afterwards, so the load is not retried.
                    if(m_BaseCommonUIs[i]==null)
                    {
                        Debug.LogError("Load Fail CommonUI:" + m_CommonUIPaths[i]);
                        continue;
                    }
                    // The copy starts at the world origin with no rotation and no parent until
                    // AttachCommonUIAll moves it.
                    m_AttachCommonUIs[i] = Object.Instantiate(m_BaseCommonUIs[i], Vector3.zero, Quaternion.identity) as GameObject;
                    m_AttachCommonUIs[i].SetActive(true);
                    if (m_AttachCommonUIs[i] == null)
                    {
                        Debug.LogError("Null m_AttachCommonUIs:" + i);
                    }
                }
                m_bInit = true;
            }
        }

        /// <summary>
        /// Moves each copy to the scene root without destroying or hiding it, so a later
        /// AttachCommonUIAll can reuse it.
        /// </summary>
        public static void ClearRoot()
        {
            if (m_bInit == true)
            {
                for (int i = 0; i < m_CommonUIObjNames.Length; ++i)
                {
                    if (m_AttachCommonUIs[i] != null)
                    {
                        m_AttachCommonUIs[i].transform.parent = null;
                    }
                }
            }
        }
    }
}
