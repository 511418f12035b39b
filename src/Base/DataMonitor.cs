using System.Collections.Generic;
using UnityEngine;
namespace Base
{
    /// <summary>
    /// Traffic monitor of the game network: counts the packets and bytes received per message id and logs
    /// them every few seconds.
    /// </summary>
    public class DataMonitor
    {
        private const float kReportSeconds = 5f;
        private Dictionary<short, int[]> m_RecvMsgs = new Dictionary<short, int[]>();
        private float m_FLastReportTime;
        public void RecvMsg(short sMsgId, short sMsgSize)
        {
            int[] countAndBytes;
            if (!this.m_RecvMsgs.TryGetValue(sMsgId, out countAndBytes))
            {
                // Slot 0 counts packets, slot 1 sums their sizes.
                countAndBytes = new int[2];
                this.m_RecvMsgs[sMsgId] = countAndBytes;
            }
            countAndBytes[0]++;
            countAndBytes[1] += sMsgSize;
        }
        public void Update()
        {
            // The last report time starts at zero, so the first report waits until five seconds
            // after startup.
            if (Time.realtimeSinceStartup - this.m_FLastReportTime < kReportSeconds)
            {
                return;
            }
            this.m_FLastReportTime = Time.realtimeSinceStartup;
            foreach (KeyValuePair<short, int[]> pair in this.m_RecvMsgs)
            {
                LogModule.LogDebug("DataMonitor MsgId:{0} Count:{1} Bytes:{2}", new object[]
                {
                    pair.Key,
                    pair.Value[0],
                    pair.Value[1]
                });
            }
            // Counts restart after each report, so each log line covers one window of at least
            // five seconds.
            this.m_RecvMsgs.Clear();
        }
        public void Clear()
        {
            this.m_RecvMsgs.Clear();
        }
    }
}
