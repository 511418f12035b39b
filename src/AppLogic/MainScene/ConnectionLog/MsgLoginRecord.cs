/*
 * Sends login-record queries to the server and passes the matching replies into the app's login
 * record data. RegisterHandler has to run before replies arrive so that message id 108 reaches
 * HandleStructMsg, while SendQuery builds a request and sends it under id 107.
 */
using CppMsg;
using Network;
using Message;
using GameLogic;

namespace AppLogic.MainScene.ConnectionLog
{
    public class MsgLoginRecord
    {
        public enum LogChannel
        {
            LOG_CHANNEL_GAME = 0,   // 游戏端
            LOG_CHANNEL_WEB,        // 主站
        }

        public enum LoginType
        {
            PC = 0,
            Mobile = 1,
            PCQRCode = 2,
            PCLogout = 3,
            MobileLogout = 4,
        }

        static public void RegisterHandler()
        {
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<NetMsg.MsgQueryLoginRecordS2C>(
                108, HandleStructMsg);
        }

        static private void HandleStructMsg(NetMsg.MsgQueryLoginRecordS2C msg)
        {
            // Replies of any other record type are ignored, so only login queries update the
            // stored data.
            if (msg.subType == NetMsg.RecordType.RECORD_TYPE_QUERY_LOGIN)
            {
                AppManager.Get().loginRecordData.SetData(msg);
            }
        }

        static public void SendQuery(string name, NetMsg.RecordType type, int logChannel, uint lastLogTime)
        {
            NetMsg.MsgQueryLoginRecordC2S sendMsg = new NetMsg.MsgQueryLoginRecordC2S();
            sendMsg.passportName = name;
            sendMsg.subType = type;
            sendMsg.logChannel = logChannel;
            sendMsg.lastLogTime = lastLogTime;
            Singleton<AppManager>.Instance.appNetwork.SendPacket(sendMsg, 107);
        }
    }
}
