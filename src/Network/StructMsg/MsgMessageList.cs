/*
 * Receives pages of unread pigeon messages and rebuilds the unread entries of the shared chat
 * history from them. An amount of 0 clears the entries and stops. A page whose usIndex is 0 clears
 * them before adding, so later pages append. Each message becomes a world-channel ChatHistoryItem
 * marked as unposted, and the page number is broadcast once the page is stored.
 */
using System;
using GameLogic;
using GameLogic.LogicObj;
using Network.StructMsg;

namespace Network.StructMsg
{
    /// <summary>
    /// 请求未读留言列表  C->S
    /// </summary>
    class MsgMessageList
    {
        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate <CppMsg.CppMsgMessageList>((ushort)CppInterface.CppMsgId._CppMsg_MESSAGELIST, HandleStructMsg);
        }

        private static void HandleStructMsg(CppMsg.CppMsgMessageList pProtobufMsg)
        {
            UnityEngine.Debug.Log("MsgMessageList");
            if (pProtobufMsg.usAmount == 0)
            {
                GameDataPool.Instance.chatHistory.ClearUnPostPigeonMsg();
                return;
            }
            //确保保存的都是最新的未读留言,所以最新的数据要覆盖之前的
            if (pProtobufMsg.usIndex == 0)
                GameDataPool.Instance.chatHistory.ClearUnPostPigeonMsg();//清除之前的,重新从第0位开始获取

            for (int i = 0; i < pProtobufMsg.tMessages.Count; ++i)
            {
                CppMsg.CppMsgMessageList_Message_t msit = pProtobufMsg.tMessages[i];
                string strMsg = StringEncodingConvert.GetUniStr(msit.szWords);
                ChatHistoryItem chatHistoryItem = new ChatHistoryItem();
                chatHistoryItem.AccountPlayerName = Singleton<GameManager>.Instance.heroDataPool.HeroName;
                chatHistoryItem.ChannelType = ChatLogic.ChannelType.World;
                chatHistoryItem.SenderName = StringEncodingConvert.GetUniStr(msit.szName);
                chatHistoryItem.SenderGuid = msit.idUser;
                chatHistoryItem.IsUnPost = true;
                chatHistoryItem.Cost = msit.nAddition;
                //Convert Back To ]>xxxxx
                int gtPos = strMsg.IndexOf("]>");
                // The sender id is read again from the text, overriding idUser. For
                // "[m1010001]>Hi", "]>" is at index 9, Substring(2, 7) gives 1010001, and "Hi" is
                // parsed as the text. Text without "]>" makes gtPos -1 and the Substring call
                // throws; a non-numeric id makes ToUInt64 throw.
                chatHistoryItem.SenderGuid = Convert.ToUInt64(strMsg.Substring(2, gtPos - 2));//Skip [m].Then,Find position of ],1010001]>Hello~~  Sail with me! D:1006  Cost:58  {m}
                chatHistoryItem.ParseText(strMsg.Substring(gtPos + 2));
                GameDataPool.Instance.chatHistory.AddChatHistoryItem(chatHistoryItem);
            }
            MessageHelper.Broadcast<ushort>(MessageName.UI_RecvUnPostPigeonMsg, (ushort)pProtobufMsg.nPageNo);
        }

    }
}
