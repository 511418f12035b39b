/*
 * Declares the syndicate-info message layout: a nested MsgStruct holds the syndicate's query type,
 * ids, fund, counts, rank bytes and two fixed-size name buffers, and an enum lists the query
 * kinds. The handler reads none of the fields and only writes a debug log tag.
 */
using System;
using System.Runtime.InteropServices;
using Protocol;
using Network.StructMsg;

namespace Network
{
    /// <summary>
    /// 说明：游戏服更新的顶部队名
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class MsgSyndicateInfo
    {
        public class MsgStruct : StructMsgBase
        {
            public UInt16 usQueryType;       // 查询类型 
            public UInt32 idSyn;                             // 帮派id
            public UInt32 idFealty;                          // 效忠对象 
            public Int64 n64SyndicateFund;                // 帮派资金
            public UInt32 dwSynEmony;                        // 帮派绑定银币数
            public UInt32 dwSyndicatePopulation;           // 帮派人口修健 
            public byte ucRank;                              // 等级 
            public byte ucSaint;                             // 神圣帮派 
            public byte ucMemberTitle; // 职位
            public UInt32 dwGodFieldCrystal;				// 帮派神域水晶数量
            public UInt16 usAltarUnlockMask;   // 龙神庙界面解锁标记mask
            public byte ucAltarLev;            // 龙神庙等级
            /// <summary>
            /// The name is kept as raw bytes rather than a string; marshaled as ByValArray it takes
            /// exactly 32 inline bytes, and the leader name below takes 16.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szName;                            // 帮派名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] szLeader;                          // 族长名
        }

        public enum SYN_INFO_QUERY_TYPE
        {
            SYN_QUERY_SELF = 0,                              // 查询自己 
            SYN_QUERY_OTHER = 1,                             // 查询其他队伍信息 
            SYN_QUERY_SNOOP = 2,                             // 查询群 
        };

        /// <summary>
        /// 注册消息处理器
        /// </summary>
        public static void RegisterHandler()
        {
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="pStructMsg"></param>
        private static void HandleStructMsg(MsgStruct msg)
        {
            // Logs a fixed tag only; msg itself is never inspected.
            LogModule.LogDebug("_MSG_SYNINFO");
        }
    }
}
