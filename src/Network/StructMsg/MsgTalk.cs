/*
 * Builds and parses the game server's talk message (CppMsgTalk) for chat between client and
 * server. SendMsg checks outgoing text, packs four GB-encoded strings (sender, receiver, an empty
 * slot, content) and sends them. RegisterHandler must run before any talk message arrives, so that
 * HandleStructMsg receives incoming messages. HandleStructMsg reads the same four slots and
 * branches on unTxtAttribute. Depending on the channel it reports a login failure, stores a chat
 * history item and refreshes the chat UI, or broadcasts a notice.
 */
using System;
using System.Text;
using CppMsg;
using Network.StructMsg;
using Network.Tcp;
using CppInterface;
using Macros;
using ProtoBuf;
using DataCenter;
using UnityEngine;
using Game.UI;
using USocketToy;
using Network;
using Base.RemoteLog;
using Base;

namespace Network.StructMsg
{
    class MsgTalk
    {
        /// <summary>
        /// Channel value for private chat, shared by the send checks and the receive branch.
        /// </summary>
        private const ushort PrivateChannel = 2001;

        public static void RegisterHandler()
        {
            // Until this runs, incoming talk messages never reach HandleStructMsg.
            MySingleton<CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsgTalk>((int)CppMsgId._CppMsg_GameServer_TALK, HandleStructMsg);
        }
        /// <summary>
        /// Result codes returned by SendMsg; only Sucess means the message was sent.
        /// </summary>
        public enum SendMsgError
        {
            Sucess = 0,
            MsgLenError,
            invalidCharError,
            MsgNone,
            PrivateChannelNoRecvName,
            TalkToOneself,
        }
        public static SendMsgError SendMsg(ushort channel, string sendName, string recName, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return SendMsgError.MsgNone;
            }

            // A private message needs a named receiver, and that receiver must not be the local
            // hero.
            if (channel == PrivateChannel && string.IsNullOrEmpty(recName))
            {
                return SendMsgError.PrivateChannelNoRecvName;
            }

            if (channel == PrivateChannel && recName == Singleton<GameManager>.Instance.heroDataPool.HeroName)
            {
                return SendMsgError.TalkToOneself;
            }

            CppMsgTalk struct_msg = new CppMsgTalk();
            struct_msg.unTxtAttribute = channel;
            // OR keeps any style bits already set and adds 0x40.
            struct_msg.unTxtStyle |= 0x40;
            struct_msg.dwTime = (uint)DateTimeEx.GetCreatetime();

            struct_msg.szBufs.Add(StringEncodingConvert.ConvertToGb(sendName));
            if (string.IsNullOrEmpty(recName))
            {
                // Any channel without a receiver sends this fixed name, and a private send stores
                // it as LastTalkTarget.
                recName = "大家";
            }
            struct_msg.szBufs.Add(StringEncodingConvert.ConvertToGb(recName));
            // The empty third slot keeps content at index 3, which HandleStructMsg reads back as
            // chatContent.
            struct_msg.szBufs.Add(StringEncodingConvert.ConvertToGb(""));
            struct_msg.szBufs.Add(StringEncodingConvert.ConvertToGb(content));

            // The limit counts GB2312 bytes, not characters, so a Chinese character costs two
            // bytes: 50 of them (100 bytes) pass, 51 fail.
            byte[] gbbuf = Encoding.GetEncoding("GB2312").GetBytes(content);
            int msgLen = gbbuf.Length;
            if (msgLen > 100)
            {
                LogModule.LogDebug("sendMsg length than 100 byte");
                return SendMsgError.MsgLenError;
            }
            // Square brackets are rejected, and the message is built before these two checks, so a
            // rejected message is dropped unsent.
            if (content.IndexOf("[") != -1 || content.IndexOf("]") != -1)
            {
                LogModule.LogDebug("sendMsg contain invalid string");
                return SendMsgError.invalidCharError;
            }

            MySingleton<CppMsgSender>.Instance.Send(struct_msg, CppMsgId._CppMsg_GameServer_TALK);
            // LastTalkTarget and LastTalkMsg are updated only after a private message has
            // actually been sent.
            if (channel == PrivateChannel)
            {
                ChatLogic.Instance.LastTalkTarget = recName;
                ChatLogic.Instance.LastTalkMsg = content;
            }

            return SendMsgError.Sucess;
        }

        static void HandleStructMsg(CppMsgTalk msg)
        {
            // 说话者的名字.
            string talkerName = StringEncodingConvert.GetUniStr(msg.szBufs.Count > 0 ? msg.szBufs[0] : null);
            string txtByName = StringEncodingConvert.GetUniStr(msg.szBufs.Count > 1 ? msg.szBufs[1] : null);
            string gmContent = StringEncodingConvert.GetUniStr(msg.szBufs.Count > 2 ? msg.szBufs[2] : null);
            string chatContent = StringEncodingConvert.GetUniStr(msg.szBufs.Count > 3 ? msg.szBufs[3] : null);

            // While the login is in progress, every talk message is also written to the login log.
            if (Singleton<GameManager>.Instance.IsDoingLoginGame)
            {
                Singleton<GameLoginLog>.Instance.AddLogInfo("/MsgTalk " + msg.unTxtAttribute + " " + chatContent + "/");	
            }

            // Login replies: ANSWER_OK and LOGIN_ROLE_SELECT are ignored, and any other content is
            // broadcast as the failure reason.
            if (msg.unTxtAttribute == 2101u)
            {
                if (chatContent == "ANSWER_OK" || chatContent == "LOGIN_ROLE_SELECT")
                {
                    return;
                }

                MessageHelper.Broadcast(MessageName.LoginGameServerFail, chatContent, "");    
            }
            else if (msg.unTxtAttribute == 2115u)
            {
                // Only these four codes are broadcast; for "ip", dwWordsColor is read as an IP
                // number and turned into a region name.
                if (chatContent == "ip" || chatContent == "chgpwd" || chatContent == "freeze" || chatContent == "susKickOut")
                {
                    string additionalParam = "";
                    if (chatContent == "ip")
                    {
                        additionalParam = IpTranslate.GetIpRegion(IpTranslate.TranUintToIp(msg.dwWordsColor));
                    }

                    MessageHelper.Broadcast(MessageName.LoginGameServerFail, chatContent, additionalParam);
                }
            }
            else if (msg.unTxtAttribute == 2017u)
            {
                ChatHistoryItem item = new ChatHistoryItem();
                item.AccountPlayerName = Singleton<GameManager>.Instance.heroDataPool.HeroName;

                // Messages on this channel go into history as World items and fire the pigeon UI
                // refresh broadcasts, not ChatLogic.RecChatMsg.
                item.ChannelType = ChatLogic.ChannelType.World;
                item.SenderName = talkerName;

                item.TimeTick = msg.dwTime;
                // A time below 10000 is treated as unset and replaced with the local time.
                if (item.TimeTick < 10000)
                {
                    item.TimeTick = (uint)DateTimeEx.GetCreatetime();
                }

                try
                {
                    // chatContent holds two leading characters, the sender id and "]>", then the
                    // text. For example, "<[12345]>hi" gives SenderGuid 12345 and text "hi". If
                    // "]>" is missing, Substring throws; the error is logged and the item is still
                    // stored without guid or text.
                    int senderGuidFlag = chatContent.IndexOf("]>");
                    item.SenderGuid = Convert.ToUInt64(chatContent.Substring(2, senderGuidFlag - 2));
                    string msgContent = chatContent.Substring(senderGuidFlag + 2);
                    item.ParseText(msgContent.Trim());
                }
                catch (Exception ex)
                {
                    LogModule.Error("HandleStructMsg MsgTalk, 1 Except:{0}", ex.Message);
                }

                GameDataPool.Instance.chatHistory.AddChatHistoryItem(item);
                MessageHelper.Broadcast(MessageName.UI_RecvPigeonMsg); 
                MessageHelper.Broadcast(MessageName.RefreshPegionPanelAtMainPanel);
                
            }
            else if (msg.unTxtAttribute == PrivateChannel
                || msg.unTxtAttribute == (uint)ServerChatChannelType.Friend
                || msg.unTxtAttribute == (uint)ServerChatChannelType.Syndicate
                || msg.unTxtAttribute == (uint)ServerChatChannelType.System
                || msg.unTxtAttribute == (uint)ServerChatChannelType.LeaveWord
                )
            {
                ChatHistoryItem item = new ChatHistoryItem();

                item.AccountPlayerName = Singleton<GameManager>.Instance.heroDataPool.HeroName;

                if (msg.unTxtAttribute == (uint)ServerChatChannelType.LeaveWord)
                {
                    // For offline messages, gmContent carries the send time, and this parsed time
                    // is kept instead of dwTime.
                    item.TimeTick = (uint) DateTimeEx.GetCreatTime_Format1(gmContent);
                    item.IsOffLineMsg = true;
                    DateTimeEx.GetTime(item.TimeTick);
                    try
                    {
                        // Characters 4-5, 6-7, 8-9 and 10-11 of gmContent are month, day, hour and
                        // minute. They are appended to the text two digits each, so month 3, day 7
                        // shows as 03-07. A short or non-numeric gmContent throws, so the suffix
                        // and the query below are both skipped.
                        int month = Convert.ToInt32(gmContent.Substring(4, 2));
                        int day = Convert.ToInt32(gmContent.Substring(6, 2));
                        int hour = Convert.ToInt32(gmContent.Substring(8, 2));
                        int minute = Convert.ToInt32(gmContent.Substring(10, 2));
                        chatContent += string.Format("【留言信息{0:00}-{1:00}　{2:00}:{3:00}】", month, day, hour, minute);

                        // Each parsed offline message triggers a query for more leave words, keyed
                        // by the hero's user id.
                        MsgAction.SendMsg((uint)Singleton<GameManager>.Instance.heroDataPool.HeroUserId, MsgAction.actionType.actionQueryLeaveWord, 0, 0, 0);
                    }
                    catch (Exception ex)
                    {
                        LogModule.Error("HandleStructMsg MsgTalk, 2 Except:{0}", ex.Message);
                    }

                }

                item.ChannelType = ChatLogic.GetClientChannelBySvrChannel((ServerChatChannelType) msg.unTxtAttribute);
                item.SenderName = talkerName;
                // The stored face adds 10000 to dwLookFace; the UpdateLookFace broadcast below
                // sends the raw value.
                item.LookFace = msg.dwLookFace + 10000u;
                item.ReceiverName = txtByName;
                
                if (!item.IsOffLineMsg)
                {
                    item.TimeTick = msg.dwTime;
                }
                if (item.TimeTick < 10000)
                {
                    item.TimeTick = (uint) DateTimeEx.GetCreatetime();
                }

                // Parsing fills ContentText, which the System tip below reads.
                item.ParseText(chatContent);
                GameDataPool.Instance.chatHistory.AddChatHistoryItem(item);

                if (item.ChannelType == ChatLogic.ChannelType.System)
                {
                    GameManager.Instance.SysTalkShowTip(item.ContentText);
                }

                ChatLogic.Instance.RecChatMsg(item);
                MessageHelper.Broadcast(MessageName.RefreshChatPanelAtMainPanel);

                // The sender's look face is refreshed only for messages from other players.
                if (!GameManager.Instance.heroDataPool.HeroName.Equals(item.SenderName))
                {
                    MessageHelper.Broadcast(MessageName.UpdateLookFace, item.SenderName, msg.dwLookFace);
                }
            }
            else if (msg.unTxtAttribute == 2114u ||
                     msg.unTxtAttribute == 2111u)
            {
                // Both of these attribute values are forwarded as a syndicate announcement with
                // the raw content.
                MessageHelper.Broadcast(MessageName.SyndicateAnnounceMessageReceived, chatContent);
            }
            else if (msg.unTxtAttribute == 2112u ||
                     msg.unTxtAttribute == 2024u)
            {
                // Clears the market booth wait state, then shows the content through ND.ADD_MSG.
                MessageHelper.Broadcast(MessageName.MarketBoothRemoveWait);
                ND.ADD_MSG(chatContent);
            }
        }
    }
}
