/*
 * Sends the talent bonus query and writes each id and value pair of the reply into the hero data,
 * then notifies the player window. RegisterHandler must run before a reply can reach
 * HandleStructMsg.
 */
using CppMsg;

namespace Network.StructMsg
{
    /// <summary>
    /// Arrays of values asked of the game server (CppMsgDataArray): the hero's talent attribute bonuses,
    /// answered as ucAmout attribute ids (usShort, GameLogic.Define.ATTR_ID_ADD_*) with their values (nLong).
    /// </summary>
    class MsgDataArray
    {
        public enum actionType
        {
            actionQueryTalentAddAttr = 1,   // 天赋属性加成
        }

        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsgDataArray>((ushort)CppInterface.CppMsgId._CppMsg_GameServer_DATAARRAY, HandleStructMsg);
        }

        public static void SendQueryTalentAddAttr()
        {
            CppMsgDataArray protomsg = new CppMsgDataArray();
            protomsg.ucAction = (uint)actionType.actionQueryTalentAddAttr;
            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_DATAARRAY);
        }

        private static void HandleStructMsg(CppMsgDataArray msg)
        {
            // Replies for any other action are dropped without touching hero data or broadcasting.
            if (msg.ucAction != (uint)actionType.actionQueryTalentAddAttr)
            {
                return;
            }
            HeroData hero = Singleton<GameManager>.Instance.heroDataPool;
            // The loop stops at the shortest of ucAmout and the two lists, so ucAmout 5 with 3
            // values writes only 3 pairs.
            for (int i = 0; i < msg.ucAmout && i < msg.usShort.Count && i < msg.nLong.Count; ++i)
            {
                hero.SetTalenAddattr((int)msg.usShort[i], (int)msg.nLong[i]);
            }
            // The broadcast goes out even when no pair was written.
            MessageHelper.Broadcast<int>(MessageName.WndPlayer, 4);
        }
    }
}
