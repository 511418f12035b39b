/*
 * Turns each item message into an Item and files it by owner. The hero's items go to an equipment
 * slot or a package container, the inspected player's to its equipment, and each placement
 * broadcasts a refresh. Items of any other owner are built and then dropped.
 */
using CppMsg;

namespace Network.StructMsg
{
    /// <summary>
    /// An item from the game server (CppMsgItemInfo): the hero's, into its package or equipment slot by
    /// position, or the equipment of the player asked for (PlayerDummy).
    /// </summary>
    class MsgItemInfo
    {
        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsgItemInfo>((int)CppInterface.CppMsgId._CppMsg_ITEMINFO, HandleStructMsg);
        }

        private static void HandleStructMsg(CppMsgItemInfo msg)
        {
            HeroData hero = Singleton<GameManager>.Instance.heroDataPool;
            Item item = new Item();
            item.Create(msg.id, msg.dwType);
            item.Amount = msg.usAmount;
            item.AmountLimit = msg.usAmountLimit;
            item.Data = (uint)msg.nData;
            item.SetStatus(msg.ucStatus);
            item.SetGem1(msg.ucGem1);
            item.SetGem2(msg.ucGem2);
            item.SetGem3Info(msg.ucGem3, msg.dwProgress);
            item.InitDeadLineInfo((int)msg.unActiveTime);
            // The hero's id is checked first, so the dummy is only matched for other players.
            if (msg.idOwner == (uint)hero.HeroUserId)
            {
                // Position 0 means not worn: the item goes to the container of its own package
                // type, and the broadcast carries that type.
                if (msg.ucPosition != 0)
                {
                    hero.m_Equipment.SetEquipment(msg.ucPosition, item);
                    MessageHelper.Broadcast<int>(MessageName.WndPlayer, 2);
                }
                else
                {
                    hero.GetItemContainer(item.GetPackageType()).AddItem(item);
                    MessageHelper.Broadcast<int>(MessageName.BGPACKAGEEx, (int)item.GetPackageType());
                }
            }
            else if (msg.idOwner == hero.PlayerDummy.m_id)
            {
                // The dummy's items are always placed by position, even position 0.
                hero.PlayerDummy.m_Equipment.SetEquipment(msg.ucPosition, item);
                MessageHelper.Broadcast<int>(MessageName.WndPlayer, 2);
            }
        }
    }
}
