using CppMsg;
using CppInterface;

namespace Network.StructMsg
{
    /// <summary>
    /// Item queries sent to the game server (CppMsgItem, usAction says which): the market's booths. The answers
    /// are a booth's header (CppMsgName: dwData the booth number, 0 for a booth not open, szBufs[0] the owner's
    /// name), then each of its items (CppMsgItemInfoEx, idOwner the booth number), handed on to the booth panel.
    /// </summary>
    class MsgItem
    {
        public enum ItemAction
        {
            QueryRemoteBoothByNum = 1,
            QueryRemoteNextBooth = 2,
            QueryRemotePreBooth = 3,
        }

        public static void RegisterHandler()
        {
            MySingleton<CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsgName>((int)CppMsgId._CppMsg_BOOTHNAME, HandleBoothName);
            MySingleton<CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsgItemInfoEx>((int)CppMsgId._CppMsg_ITEMINFOEX, HandleBoothItem);
        }

        // id: the booth asked for, or the one the next/previous is counted from; dwData: 1 when it is the one shown.
        static void SendMsg(ItemAction action, uint id, uint dwData)
        {
            CppMsgItem protomsg = new CppMsgItem();
            protomsg.usAction = (uint)action;
            protomsg.id = id;
            protomsg.dwData = dwData;
            MySingleton<CppMsgSender>.Instance.Send(protomsg, CppMsgId._CppMsg_GameServer_ITEM);
        }

        // The booth shown: the next and previous booths are those around it.
        static uint CurrentBooth()
        {
            return Singleton<GameManager>.Instance.heroDataPool.boothData.currentBooth.GetID();
        }

        public static void QueryRemoteBoothByNum(uint nBooth, bool bSame)
        {
            SendMsg(ItemAction.QueryRemoteBoothByNum, nBooth, bSame ? 1u : 0u);
        }

        public static void QueryRemotePreBooth()
        {
            SendMsg(ItemAction.QueryRemotePreBooth, CurrentBooth(), 0);
        }

        public static void QueryRemoteNextBooth()
        {
            SendMsg(ItemAction.QueryRemoteNextBooth, CurrentBooth(), 0);
        }

        static void HandleBoothName(CppMsgName msg)
        {
            MessageHelper.Broadcast(MessageName.MarketBoothNameUpdate, msg);
        }

        static void HandleBoothItem(CppMsgItemInfoEx msg)
        {
            MessageHelper.Broadcast(MessageName.MarketBoothItemUpdate, msg);
        }
    }
}
