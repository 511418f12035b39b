/*
 * Handles syndicate messages and sends syndicate requests by action code and target id. Only the
 * syndicate-name action is processed. The name goes to the hero's data when the target is the
 * hero's syndicate, and to PlayerDummy when it is the inspected player's syndicate; each case is
 * followed by a player window refresh.
 */
using Network.StructMsg;
using LG.ProtobufInterface;
using CppMsg;

namespace Network.StructMsg
{
    /// <summary>
    /// 帮派消息
    /// </summary>
    public class MsgSyndicate
    {
        /// <summary>
        /// 注册消息处理器
        /// </summary>
        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate <CppMsg.CppMsgSyndicate>((ushort)CppInterface.CppMsgId._CppMsg_SYNDICATE, HandleStructMsg);
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="pStructMsg"></param>
        private static void HandleStructMsg(CppMsg.CppMsgSyndicate protomsg)
        {
            switch ((Msgsyndicate.Syndicateaction)protomsg.usAction)
            {
                case Msgsyndicate.Syndicateaction.syndicate:
                    {
                        // The name comes from the first buffer; with no buffers, null is passed to
                        // GetUniStr.
                        string szSynName = StringEncodingConvert.GetUniStr(protomsg.szBufs.Count > 0 ? protomsg.szBufs[0] : null);
                        if (Singleton<GameManager>.Instance.syndicateData.synAttrInfo.idSyndicate == protomsg.idTarget)
                        {
                            MessageHelper.Broadcast<string>(MessageName.SyndicateNameReceived, szSynName);
                            Singleton<GameManager>.Instance.heroDataPool.m_strSysName = szSynName;
                            MessageHelper.Broadcast<int>(MessageName.WndPlayer, 1);
                        }

                        // This check is independent of the hero case, so when both match, the name
                        // is stored twice and the player window is refreshed twice.
                        if (Singleton<GameManager>.Instance.heroDataPool.PlayerDummy.m_idSyn == protomsg.idTarget)
                        {
                            Singleton<GameManager>.Instance.heroDataPool.PlayerDummy.m_strSysName = szSynName;
                            MessageHelper.Broadcast<int>(MessageName.WndPlayer, 1);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Requests go out on _CppMsg_GameServer_SYNDICATE, a different id from the
        /// _CppMsg_SYNDICATE id the handler is registered on.
        /// </summary>
        public static void SendMsg(ushort usAction, uint idTarget)
        {
            CppMsgSyndicate protomsg = new CppMsgSyndicate();
            protomsg.usAction = usAction;
            protomsg.idTarget = idTarget;
            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_SYNDICATE);
        }

    }

}
