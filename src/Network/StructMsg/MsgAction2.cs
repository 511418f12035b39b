/*
 * Asks the game server for the hero's best battle level and stores the answer. QueryBestBattle
 * sends the action with the hero's user id; the handler added by RegisterHandler writes dwData
 * into the hero data and notifies the player window.
 */
using CppMsg;

namespace Network.StructMsg
{
    /// <summary>The second action message (CppMsgAction2): the hero's best battle level, asked and answered.</summary>
    class MsgAction2
    {
        public enum actionType
        {
            actionQueryBestBattle = 1,  // 最佳战斗等级 (answer: dwData)
        }

        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsgAction2>((ushort)CppInterface.CppMsgId._CppMsg_GameServer_ACTION2, HandleStructMsg);
        }

        public static void QueryBestBattle()
        {
            CppMsgAction2 protomsg = new CppMsgAction2();
            protomsg.idUser = (uint)Singleton<GameManager>.Instance.heroDataPool.HeroUserId;
            protomsg.usAction = (uint)actionType.actionQueryBestBattle;
            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_ACTION2);
        }

        private static void HandleStructMsg(CppMsgAction2 msg)
        {
            // Answers with any other usAction are ignored.
            if (msg.usAction == (uint)actionType.actionQueryBestBattle)
            {
                Singleton<GameManager>.Instance.heroDataPool.m_nBestBattleLev = msg.dwData;
                // The same WndPlayer message carries 5 here, 2 from MsgItemInfo and 0 or 1 from
                // MsgPlayer, so listeners tell the cases apart by this value.
                MessageHelper.Broadcast<int>(MessageName.WndPlayer, 5);
            }
        }
    }
}
