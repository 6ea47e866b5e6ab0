/*
 * Measures real time between calls. The first Update only records Time.realtimeSinceStartup, and
 * each later call computes the elapsed real seconds since the previous call.
 */
using UnityEngine;


namespace Whales.Game.Manager
{
    // 時間統一管理
    public static class TimeManager
    {
        private static float m_AcumFloatTimeForInt;
        private static float m_PrevRealTimeSinceStartup;
        
        private static bool m_StartCheck;
        public static void Update()
        {
            if (m_StartCheck == false)
            {
                m_StartCheck = true;
                m_PrevRealTimeSinceStartup = Time.realtimeSinceStartup;
                return;
            }

            float curRealTimeSinceStartup = Time.realtimeSinceStartup;
            // Uses real time, so timeScale has no effect; readings of 10.0 and then 10.25 give
            // 0.25.
            float deltaRealTime = curRealTimeSinceStartup - m_PrevRealTimeSinceStartup;
            m_PrevRealTimeSinceStartup = curRealTimeSinceStartup;

   
        }
    }
}
