/*
 * Looks up a syndicate member by name and stores the returned member record in GameManager's
 * synMemberData. The query goes out on the game-server member-info id, and the reply handler,
 * registered on the same id, converts the byte strings and narrows the numeric fields.
 */
using GameLogic.LogicObj;
using CppMsg;

namespace Network.StructMsg
{
    /// <summary>
    /// 帮派队员属性
    /// </summary>
    public class MsgSynMemberInfo
    {
        /// <summary>
        /// 注册消息处理器
        /// </summary>
        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsg.CppMsgSynMemberInfo>((ushort)CppInterface.CppMsgId._CppMsg_GameServer_SYNMEMBERINFO, HandleStructMsg);
        }

        public static void SendQuery(string name)
        {
            // Names of 16 or more characters are dropped without sending. The count is of C#
            // characters before ConvertToGb, so 15 is the longest name sent.
            if (name.Length >= 16)
                return;

            CppMsgSynMemberInfo protomsg = new CppMsgSynMemberInfo();
            protomsg.szName = StringEncodingConvert.ConvertToGb(name);

            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_SYNMEMBERINFO);
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="pStructMsg"></param>
        private static void HandleStructMsg(CppMsg.CppMsgSynMemberInfo protomsg)
        {
            // In an unchecked context the explicit byte and ushort casts keep only the low bits,
            // so a level of 300 would be stored as 44.
            SynMemberInfo data = new SynMemberInfo()
            {
                dwLookFace = protomsg.dwLookFace,
                nEudProfferSort = (byte)protomsg.nEudProfferSort,
                nStatus = protomsg.nStatus,
                nTotalProfferSort = (byte)protomsg.nTotalProfferSort,
                sPk = protomsg.sPk,
                szMate = StringEncodingConvert.GetUniStr(protomsg.szMate),
                szName = StringEncodingConvert.GetUniStr(protomsg.szName),
                ucLevel = (byte)protomsg.ucLevel,
                ucNobilityRank = (byte)protomsg.ucNobilityRank,
                ucProfession = (byte)protomsg.ucProfession,
                usChallengePos = (ushort)protomsg.usChallengePos,
                usRank = (ushort)protomsg.usRank,
            };
            // The new record is handed over as a whole; no field of the previous one is merged in
            // here.
            Singleton<GameManager>.Instance.synMemberData.SetSynMemberInfoTo(data);
        }
    }
}
