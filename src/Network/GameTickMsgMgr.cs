/*
 * Classifies link health from the time since the last tick message. RecvTick stamps each arrival,
 * and CheckNetWork compares the gap with two thresholds. RecvTick must be called for every tick
 * for the state to stay NORMAL.
 */
using UnityEngine;
namespace Network
{
    /// <summary>
    /// Watches the game server's tick message (1012): the longer since the last one, the worse the network.
    /// </summary>
    public class GameTickMsgMgr
    {
        public enum GameNetWorkState
        {
            NORMAL,
            JAM,
            LOST
        }
        private const float kJamSeconds = 10f;
        private const float kLostSeconds = 30f;
        /// <summary>
        /// Stays negative until the first tick, and CheckNetWork reports NORMAL while it is;
        /// Time.realtimeSinceStartup is not affected by Time.timeScale.
        /// </summary>
        private float m_FLastTickTime = -1f;
        public void RecvTick()
        {
            this.m_FLastTickTime = Time.realtimeSinceStartup;
        }
        public GameTickMsgMgr.GameNetWorkState CheckNetWork()
        {
            if (this.m_FLastTickTime < 0f)
            {
                return GameTickMsgMgr.GameNetWorkState.NORMAL;
            }
            float fSinceTick = Time.realtimeSinceStartup - this.m_FLastTickTime;
            // LOST is tested first because any gap of 30 s also passes the JAM test; e.g. last
            // tick at 100 s and now 115 s gives 15, so JAM; now 131 s gives LOST.
            if (fSinceTick >= kLostSeconds)
            {
                return GameTickMsgMgr.GameNetWorkState.LOST;
            }
            if (fSinceTick >= kJamSeconds)
            {
                return GameTickMsgMgr.GameNetWorkState.JAM;
            }
            return GameTickMsgMgr.GameNetWorkState.NORMAL;
        }
    }
}
